/*
 * Starts to drop after a Player-tagged collision. It then gains a Rigidbody2D with mass 20, fixed
 * rotation and gravity scale 2, and its horizontal velocity is zeroed every step.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class Ship : MonoBehaviour
{
    public bool touch; // プレイヤーとの接触判定

    private int frame;
    

    private Rigidbody2D rb;


    // 物理演算の度に実行される
    private void FixedUpdate()
    {
        if (touch) {
            frame++;
        }
        // frame equals 1 only once, so the body is added once. rb stays null until then, which is
        // why the frame > 0 guard is needed below.
        if (frame == 1) {
            SEManager.Instance.Play("SE/wall-destruction1");
            
            rb = gameObject.AddComponent<Rigidbody2D>();
            rb.mass = 20;
            rb.freezeRotation = true;
            rb.gravityScale = 2;
            
        }

        if (frame > 0) {
            rb.velocity = new Vector2(0, rb.velocity.y);
        }
    }

    // 当たり判定（ソリッド）
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player") // 判定の発生条件
        {
            touch = true;
        }
    }
}
