/*
 * An enemy that walks at moveSpeed in the facing stored in EnemyInfo. It turns at front obstacles,
 * or where it is grounded but the fall sensor touches nothing. Once the head sensor touches, it
 * stops steering for good and shows status 2; until then it shows status 1.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class SbdWalk : MonoBehaviour
{
    // 変数（パブリック）
    public float moveSpeed; // 移動速度
    public TouchCheck head; // 特定条件での動作指示
    public TouchCheck ground; // 地面判定
    public TouchCheck fall; // 落下判定
    public TouchCheck front; // 進行方向の障害物判定

    // 変数（プライベート）
    private Rigidbody2D rb; // 物理運動
    private EnemyInfo enemyInfo; // 敵共通情報

    private bool nearPlayer; // プレイヤーの接近状態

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
        Move();
        Drow();
        if (enemyInfo.deathFlg)
        {
            enemyInfo.DeathPop(); // 自身を消去し、攻撃判定を発生させる
        }
    }

    // 移動
    private void Move()
    {
        if (nearPlayer)
        {
            // Once near, Move leaves velocity untouched, so only physics moves the body from then
            // on.
            return;
        }
        float speedX = rb.velocity.x;
        float speedY = rb.velocity.y;
        // Flips facing on a front contact, or when ground touches while fall does not. It flips
        // again on every step in which the condition still holds.
        if (front.IsTouch() || (ground.IsTouch() && !fall.IsTouch()))
        {
            enemyInfo.SetRight(!enemyInfo.GetRight());
        }
        if (enemyInfo.GetRight())
        {
            speedX = moveSpeed;
        }
        else
        {
            speedX = -moveSpeed;
        }
        // Halves speed in the air: moveSpeed 4 gives ±2 while ground is not touched. Y velocity is
        // kept so that gravity still applies.
        if (!ground.IsTouch())
        {
            speedX /= 2;
        }
        rb.velocity = new Vector2(speedX, speedY);
    }

    // アニメーションの制御
    private void Drow()
    {
        // Status 2 once the player has been near, otherwise the walking status 1.
        if (nearPlayer)
        {
            enemyInfo.anim.SetInteger("status", 2);
        }
        else
        {
            enemyInfo.anim.SetInteger("status", 1);
        }
    }

    // 当たり判定（トリガー）
    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Abyss")
        {
            Destroy(gameObject);
        }
    }
}
