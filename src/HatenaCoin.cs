using UnityEngine;
using KanKikuchi.AudioManager;

/// <summary>
/// Coin effect that rises at speed 4 and disappears.
/// </summary>
public class HatenaCoin : MonoBehaviour
{
    // 変数（プライベート）
    private int flame; // 経過時間
    private Rigidbody2D rb; // 物理運動

    // 開始処理
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        SEManager.Instance.Play("SE/coinAppear");
    }

    // Update is called once per frame
    void Update()
    {
        flame++;
        // Counted per rendered frame, so its lifetime depends on frame rate.
        if (flame > 25)
        {
            Destroy(gameObject);
        }
        rb.velocity = new Vector2(rb.velocity.x, 4);
    }
}
