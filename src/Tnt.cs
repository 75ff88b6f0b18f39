/*
 * A timed bomb that toggles between two sprites every 15 physics steps and, at step 90, spawns an
 * explosion and removes itself. Touching Bom jumps the timer to 80, so it goes off 10 steps later,
 * while Abyss removes it without exploding. Once grounded and no longer falling, it loses gravity
 * and its box collider becomes a trigger.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tnt : MonoBehaviour
{
    // 画像（外部から参照）
    public List<Sprite> pictures;

    // 表示物
    public GameObject explosionPrefab;

    // 変数（パブリック）
    public TouchCheck ground; // 地面判定

    // 変数（プライベート）
    private SpriteRenderer charSprite; // キャラクター表示用の画像

    private int frame; // 時間経過の取得用
    private bool flash; // 点滅状態
    private bool touch; // 接触状態
    private Rigidbody2D rb; // 物理運動

    // 開始処理
    private void Start()
    {
        charSprite = gameObject.GetComponent<SpriteRenderer>();
        charSprite.sprite = pictures[0];
        rb = GetComponent<Rigidbody2D>();
    }

    // 物理演算の度に実行される
    private void FixedUpdate()
    {
        frame++;
        if (frame % 15 == 0)
        {
            flash = !flash;
            charSprite.sprite = pictures[flash?1:0];
        }
        if (frame == 90)
        {
            Instantiate(explosionPrefab, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        // 地面判定後の処理
        if (ground.IsTouch()) {
            // The -0.1 tolerance allows for resting jitter; the bomb settles only when it is not
            // sinking faster than that.
            if(rb.velocity.y > -0.1f){
                rb.gravityScale = 0;
                GetComponent<BoxCollider2D>().isTrigger = true;
            }
        }
    }

    // 当たり判定（トリガー）
    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Abyss")
        {
            Destroy(gameObject);
        }else if(coll.gameObject.tag == "Bom" && !touch){
            // OnTriggerStay2D repeats on every step of contact. Without touch, the timer would be
            // pinned at 80 and the bomb would never reach 90 while touching.
            frame = 80;
            touch = true;
        }
    }
}
