/*
 * While an object named exactly "Player" stays in its trigger, adds a coin through StCo, plays a
 * pickup sound and destroys itself. The check compares the object's name, not its tag.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class CoinGet : MonoBehaviour
{
    // 変数（パブリック）
    public bool startRightFlg; // 追加オブジェクトの向き
    public float objScale; // 追加オブジェクトの大きさ
    public float x; // X追加オブジェクトの出現位置
    public float y; // Y追加オブジェクトの出現位置
    public GameObject popObject; // 追加オブジェクト

    // プレイヤーが触れたらコインを獲得し、自身を消去する
    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.name == "Player")
        {
            StCo.GetCoin();
            SEManager.Instance.Play("SE/coinPick");
            Destroy(gameObject);
        }
    }
    private void OnDestroy() {
    }
}
