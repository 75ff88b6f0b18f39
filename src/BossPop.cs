/*
 * Waits 150 physics steps after starting, then spawns popObject offset by (x, y) from its own
 * position, sends it a facing and a scale by message, and destroys itself. Starting also plays a
 * sound and stops the background music.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class BossPop : MonoBehaviour
{
    // 変数（パブリック）
    public bool startRightFlg; // 追加オブジェクトの向き
    public float objScale; // 追加オブジェクトの大きさ
    public float x; // X追加オブジェクトの出現位置
    public float y; // Y追加オブジェクトの出現位置
    public GameObject popObject; // 追加オブジェクト

    // 変数（プライベート）
    private int frame; // 時間経過の取得用

    // 開始処理
    void Start()
    {
        SEManager.Instance.Play("SE/magic1");
        BGMManager.Instance.Stop();
    }

    // 物理演算毎に実行
    void FixedUpdate()
    {
        frame++;
        // Exact equality fires only once, because the object destroys itself in that same step.
        if (frame == 150)
        {
            SEManager.Instance.Play("SE/magic_wave3");
            GameObject obj = Instantiate(popObject, new Vector3(transform.position.x + x, transform.position.y + y, transform.position.z), transform.rotation);
            obj.SendMessage("SetRight", startRightFlg);
            obj.SendMessage("SetScale", objScale);
            Destroy(gameObject);
        }
    }
}
