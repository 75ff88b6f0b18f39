/*
 * Walker that turns back at walls and ledges. It flips when the front sensor touches, or when it
 * stands on ground while the fall sensor finds nothing ahead. In the air it moves at half speed.
 * Start uses enemyInfo.anim, which EnemyInfo.Start assigns, and sets front.alwaysMove. A stomp or
 * deathFlg pops the death object.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class OryWalk : MonoBehaviour
{
    //移動速度
    public float moveSpeed;

    //地面判定
    public TouchCheck ground;
    //落ち判定
    public TouchCheck fall;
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

        //前方に当たるか足元の先に地面がなければ向きを反転
        if (front.IsTouch() || (ground.IsTouch() && !fall.IsTouch())) enemyInfo.SetRight(!enemyInfo.GetRight());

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
        if(coll.gameObject.tag == "Abyss")
        {
            Destroy(gameObject);
        }
    }
}
