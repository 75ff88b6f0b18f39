/*
 * Springy enemy that stomps do not kill. It walks, turning at walls and ledges, at half speed in
 * the air. A stomp plays "SE/bane", shows "stamp" for a short time and clears playerStepOn. Only
 * deathFlg pops its death object, checked after moving. Colliding with the Player copies
 * injectionFrame into that player's injectionFlame.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class Pyy : MonoBehaviour
{
    //移動速度
    public float moveSpeed;
    public int injectionFrame;

    //地面判定
    public TouchCheck ground;
    //落ち判定
    public TouchCheck fall;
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

        // Death is checked last, so the enemy still moves and animates on the step it dies.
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
        // Clearing playerStepOn uses up the stomp so it counts once. On that step stampCount goes
        // from 0 to 1 and then to 2 just below.
        if (enemyInfo.playerStepOn)
        {
            SEManager.Instance.Play("SE/bane");
            stampCount++;
            enemyInfo.anim.SetBool("stamp", true);
            enemyInfo.playerStepOn = false;
        }
        if (stampCount > 0) stampCount++;
        // Counting the stomp step, the count reaches 11 on the 10th step and "stamp" turns off. A
        // new stomp inside that window adds one more and shortens it.
        if (stampCount > 10)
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
            // Overwrites the player's injectionFlame on every new collision.
            coll.gameObject.GetComponent<Player>().injectionFlame = injectionFrame;
        }
    }
}
