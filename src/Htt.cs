/*
 * Moving hazard that plays "SE/jinari" on start and drives along its facing direction at
 * moveSpeed. It stops with "SE/crash" while the front sensor touches. Touching the back sensor
 * flips its facing and, if it was stopped, replays "SE/jinari". Any "EnemyBody" it collides with
 * gets deathFlg set, which that enemy's script polls in order to die.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class Htt : MonoBehaviour
{
    public float moveSpeed;

    public TouchCheck front;
    public TouchCheck back;

    Rigidbody2D rb;
    EnemyInfo enemyInfo;

    bool stopFlg;

    void Start()
    {
        enemyInfo = GetComponent<EnemyInfo>();
        enemyInfo.anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        //ジリリリ
        SEManager.Instance.Play("SE/jinari");
    }

    void FixedUpdate()
    {
        Move();
        Drow();
    }

    void Move()
    {
        float x = rb.velocity.x;
        float y = rb.velocity.y;
        //画像左右判定
        if (front.IsTouch())
        {
            // stopFlg limits the crash sound to the first step of contact instead of every step.
            if (!stopFlg) SEManager.Instance.Play("SE/crash"); //チーン
            x = 0;
            stopFlg = true;
        }
        else
        {
            if (enemyInfo.GetRight()) x = moveSpeed;
            else x = -moveSpeed;
            stopFlg = false;
        }

        // Runs after the front check, so a flip here changes direction from the next step on,
        // because x is already chosen. If both sensors touch, x stays 0 but stopFlg ends false.
        if (back.IsTouch())
        {
            if (stopFlg)
            {
                SEManager.Instance.Play("SE/jinari");
            }
            stopFlg = false;
            enemyInfo.SetRight(!enemyInfo.GetRight());
        }

        rb.velocity = new Vector2(x, y);
    }

    void Drow()
    {
        // The animator's "stop" state mirrors stopFlg, as left by Move this step.
        enemyInfo.anim.SetBool("stop", stopFlg);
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
        if (coll.gameObject.tag == "EnemyBody")
        {
            coll.gameObject.GetComponent<EnemyInfo>().deathFlg = true;
        }
    }
}
