/*
 * Hopping enemy. It walks at moveSpeed in its facing direction and reverses when the front sensor
 * touches. It counts physics steps spent on the ground and, once the count exceeds
 * jumpIntervalFlame, sets its upward velocity to jumpSpeed and restarts the count. The "jump"
 * animator bool is true while airborne. A stomp or deathFlg pops the death object, and touching an
 * object named "Abyss" destroys it.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class Ory : MonoBehaviour
{
    //移動速度
    public float moveSpeed;

    //ジャンプ力
    public float jumpSpeed;

    //何フレームで跳ねるか
    public float jumpIntervalFlame;

    //地面判定
    public TouchCheck ground;

    //前方判定
    public TouchCheck front;


    Rigidbody2D rb;
    EnemyInfo enemyInfo;

    //歩く時間
    float walkFlame;

    bool isGround;

    // Start is called before the first frame update
    void Start()
    {
        //コンポーネント取得
        rb = GetComponent<Rigidbody2D>();
        enemyInfo = GetComponent<EnemyInfo>();
    }

    void FixedUpdate()
    {
        // When Death returns true the enemy is already replaced, so the rest of the step is
        // skipped.
        if (Death()) return;
        isGround = ground.IsTouch();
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

        //地面にいたら
        if (isGround)  walkFlame++;
    
        //ジャンプ
        if(walkFlame > jumpIntervalFlame)
        {
            y = jumpSpeed;
            walkFlame = 0;
        }

        // y keeps the current vertical velocity except on jump steps, so gravity stays in control.
        rb.velocity = new Vector2(x,y);
    }

    //画像変更
    void Drow()
    {
        if (isGround) enemyInfo.anim.SetBool("jump", false);
        else enemyInfo.anim.SetBool("jump", true);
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
        // Matches by object name, while the other enemies match "Abyss" by tag.
        if(coll.gameObject.name == "Abyss")
        {
            Destroy(gameObject);
        }
    }
}
