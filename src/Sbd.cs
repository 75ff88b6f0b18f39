/*
 * A stationary enemy that spawns onpa on a timer and drives its animator through an integer
 * status. Each physics step it latches a proximity flag from the head sensor, runs the timer,
 * picks the animation, and hands off to DeathPop when deathFlg is set. After the first touch the
 * flag stays set, so the timer freezes and status stays at 2.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class Sbd : MonoBehaviour
{
    // 変数（パブリック）
    public int onpaFrame; // 泡を出す頻度
    public TouchCheck head; // 特定条件での動作指示
    public GameObject onpa; // 泡オブジェクト

    // 変数（プライベート）
    private Rigidbody2D rb; // 物理運動
    private EnemyInfo enemyInfo; // 敵共通情報

    private bool nearPlayer; // プレイヤーの接近状態
    private int onpaCount; // 泡を出す頻度
    private int burstCount; // バーストアニメーションの制御

    // 開始処理
    private void Start()
    {
        enemyInfo = GetComponent<EnemyInfo>();
        rb = GetComponent<Rigidbody2D>();
    }

    // 物理演算の度に実行される
    private void FixedUpdate()
    {
        if (head.IsTouch())
        {
            nearPlayer = true;
        }
        Onpa();
        Drow();
        if (enemyInfo.deathFlg)
        {
            enemyInfo.DeathPop(); // 自身を消去し、攻撃判定を発生させる
        }
    }

    // 泡を出す
    private void Onpa()
    {
        if (!nearPlayer)
        {
            onpaCount++;
        }
        // Fires when the count exceeds onpaFrame. With onpaFrame 60, the count runs 1 to 61, fires
        // and resets to 0, so one onpa appears every 61 steps.
        if (onpaCount > onpaFrame)
        {
            GameObject obj = Instantiate(onpa, new Vector3(transform.localPosition.x - 4, transform.localPosition.y + 1, 0), Quaternion.identity);
            obj.transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 0);
            onpaCount = 0;
            burstCount = 1;
        }
    }

    // アニメーションの制御
    private void Drow()
    {
        if (nearPlayer)
        {
            enemyInfo.anim.SetInteger("status", 2);
            burstCount = 0;
        }
        else
        {
            // Status 3 holds for 60 steps after each shot: burstCount is 1 when set, rises by one
            // each step, and is cleared once it passes 60.
            if (burstCount > 0)
            {
                enemyInfo.anim.SetInteger("status", 3);
                burstCount++;
                if (burstCount > 60)
                {
                    burstCount = 0;
                }
            }
            else
            {
                enemyInfo.anim.SetInteger("status", 0);
            }
        }
    }

    // 当たり判定（トリガー）
    private void OnTriggerStay2D(Collider2D coll)
    {
        // Abyss destroys the object directly, while Bom goes through DeathPop, the same as
        // deathFlg.
        if (coll.gameObject.tag == "Abyss")
        {
            Destroy(gameObject);
        }
        else if (coll.gameObject.tag == "Bom")
        {
            enemyInfo.DeathPop(); // 自身を消去し、攻撃判定を発生させる
        }
    }
}
