/*
 * Walker that flips only when its front sensor touches and has no ledge check, so it walks off
 * edges and falls at half horizontal speed. A stomp or deathFlg pops the death object, and an
 * "Abyss" trigger destroys it.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class OryWalkFall : MonoBehaviour
{
    //移動速度
    public float moveSpeed;

    //地面判定
    public TouchCheck ground;
    //前方判定
    public TouchCheck front;


    Rigidbody2D rb;
    EnemyInfo enemyInfo;


    bool rightFlg;

    // Start is called before the first frame update
    void Start()
    {
        //コンポーネント取得
        rb = GetComponent<Rigidbody2D>();
        enemyInfo = GetComponent<EnemyInfo>();
        enemyInfo.anim.SetBool("jump", false);
        front.alwaysMove = true;
    }

    void FixedUpdate()
    {
        if (Death()) return;
        Move();
        Drow();
    }

    //移動処理
    void Move()
    {
        float x = rb.velocity.x;
        float y = rb.velocity.y;

        //前方に当たり判定が反応したら向きを反転
        if (front.IsTouch()) enemyInfo.SetRight(!enemyInfo.GetRight());

        //画像左右判定
        if (enemyInfo.GetRight()) x = moveSpeed;
        else x = -moveSpeed;

        //地面にいないときは歩行速度を半分に
        if (!ground.IsTouch()) x /= 2;

        rb.velocity = new Vector2(x, y);
    }

    //画像変更
    void Drow()
    {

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
            enemyInfo.DeathPop();
            return true;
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
