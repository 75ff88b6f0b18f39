/*
 * Springy enemy like the ledge-aware walker, but it flips only when its front sensor touches, so
 * it walks off edges at half speed in the air. A stomp plays "SE/bane", plays the "stamp"
 * animation for a few steps and clears playerStepOn instead of killing it. deathFlg pops its death
 * object after moving. Colliding with the Player copies injectionFrame into the player's
 * injectionFlame.
 */
using KanKikuchi.AudioManager;
using UnityEngine;

public class PyyFall : MonoBehaviour
{
    //移動速度
    public float moveSpeed;
    public int injectionFrame;

    //地面判定
    public TouchCheck ground;
    //前方判定
    public TouchCheck front;


    Rigidbody2D rb;
    EnemyInfo enemyInfo;

    int stampCount;

    // Start is called before the first frame update
    void Start()
    {
        //コンポーネント取得
        rb = GetComponent<Rigidbody2D>();
        enemyInfo = GetComponent<EnemyInfo>();
        enemyInfo.anim.SetBool("stamp", false);
        front.alwaysMove = true;
    }

    void FixedUpdate()
    {
        Move();
        Drow();

        // Runs after Move and Drow, so the enemy still moves on the step it dies.
        if (enemyInfo.deathFlg)
        {
            enemyInfo.DeathPop();
        }
    }

    //移動処理
    void Move()
    {
        float x = rb.velocity.x;
        float y = rb.velocity.y;

        //前に触れたら向きを反転
        if (front.IsTouch()) enemyInfo.SetRight(!enemyInfo.GetRight());

        //画像左右判定
        if (enemyInfo.GetRight()) x = moveSpeed;
        else x = -moveSpeed;

        //地面にいないときは速度を半分にする
        if (!ground.IsTouch()) x /= 2;

        rb.velocity = new Vector2(x, y);
    }

    //状態を見て画像変更
    void Drow()
    {
        // The stomp is used up by clearing the flag, and the count goes 0 to 1 here and to 2 below
        // on the same step.
        if (enemyInfo.playerStepOn)
        {
            SEManager.Instance.Play("SE/bane");
            stampCount++;
            enemyInfo.anim.SetBool("stamp", true);
            enemyInfo.playerStepOn = false;
        }
        if (stampCount > 0) stampCount++;
        // The bool turns off on the 10th step counting the stomp step, when the count reaches 11.
        if(stampCount > 10)
        {
            enemyInfo.anim.SetBool("stamp", false);
            stampCount = 0;
        }
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Abyss")
        {
            Destroy(gameObject);
        }
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            // Each new collision with the Player assigns the value again.
            coll.gameObject.GetComponent<Player>().injectionFlame = injectionFrame;
        }
    }
}
