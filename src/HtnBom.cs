/*
 * Bomb enemy. The fuse starts when the ground sensor first touches and then keeps counting every
 * physics step. When it exceeds BomFrame, the enemy spawns explosionPrefab and pops its death
 * object. A stomp kills it at once without an explosion. deathFlg does not kill it but shortens
 * the fuse, and the step carries on.
 */
using UnityEngine;
using KanKikuchi.AudioManager;


public class HtnBom : MonoBehaviour
{
    //爆発するまでの時間
    public int BomFrame;
    //地面側の当たり判定
    public TouchCheck ground;
    //死亡エフェクト
    public GameObject explosionPrefab;

    //コンポーネント
    Rigidbody2D rb;
    EnemyInfo enemyInfo;

    //画像左右判定
    bool rightFlg;

    //地面判定
    bool isGround;

    //爆発するまでの時間計測
    int bomCount;

    // Start is called before the first frame update
    void Start()
    {
        //コンポーネント取得
        enemyInfo = GetComponent<EnemyInfo>();
        enemyInfo.anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if (Death()) return;
        isGround = ground.IsTouch();
        Bom();
        Drow();
    }

    //爆発処理
    void Bom()
    {
        // Once the fuse is lit, bomCount > 0 keeps it counting even after the enemy leaves the
        // ground.
        if (isGround || bomCount > 0)
        {
            bomCount++;

            if(bomCount > BomFrame)
            {
                Instantiate(explosionPrefab, transform.position, Quaternion.identity);
                enemyInfo.DeathPop();
            }
        }
    }

    void Drow()
    {
        // "Bom" turns on after 30 fuse steps, and this method never sets it back to false.
        if (bomCount > 30) enemyInfo.anim.SetBool("Bom", true);
        else if (isGround) enemyInfo.anim.SetBool("stamp", true);
        else enemyInfo.anim.SetBool("stamp", false);
    }

    //死亡処理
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
            // Jumps the fuse to five steps before BomFrame, so with BomFrame 100 the count goes to
            // 95 and the explosion comes six steps later. A fuse already further along is left as
            // it is. Returning false lets Bom keep counting this step.
            if (bomCount < BomFrame - 5) bomCount = BomFrame - 5;
            return false;
        }
        return false;
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Abyss")
        {
            Destroy(gameObject);
        }
    }
}
