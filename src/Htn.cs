/*
 * Stationary enemy whose "stamp" animator bool follows its ground sensor. Each physics step checks
 * the EnemyInfo flags first. A stomp plays "SE/stamp1", calls StCo.StampEnemy and pops the death
 * object, while deathFlg pops it silently. Either case ends the step. Touching an "Abyss" trigger
 * destroys it.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class Htn : MonoBehaviour
{
    //死亡エフェクト
    public GameObject htnDeath;
    //地面判定
    public TouchCheck ground;

    Rigidbody2D rb;
    EnemyInfo enemyInfo;

    void Start()
    {
        //コンポーネント取得
        rb = GetComponent<Rigidbody2D>();
        enemyInfo = GetComponent<EnemyInfo>();
    }
    
    void FixedUpdate()
    {
        if(Death()) return;

        Drow();
    }

    void Drow()
    {
        if (ground.IsTouch()) enemyInfo.anim.SetBool("stamp", true);
        else enemyInfo.anim.SetBool("stamp", false);
    }

    private bool Death()
    {
        if (enemyInfo.playerStepOn)
        {
            SEManager.Instance.Play("SE/stamp1");
            StCo.StampEnemy();
            enemyInfo.DeathPop();
            return true;
        }

        if (enemyInfo.deathFlg)
        {
            enemyInfo.DeathPop();
            return true;
        }
        return false;
    }
    private void OnTriggerStay2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Abyss")
        {
            Destroy(gameObject);
        }
    }
}
