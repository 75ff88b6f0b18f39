/*
 * Once openFlg is set, the next frame spawns a replacement block in place and a coin 1.6 units
 * higher and one unit further in Z. It also adds a coin to the count and destroys itself.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class HatenaBlock : MonoBehaviour
{
    // オブジェクト（外部から参照）
    public GameObject hatenaBlock;
    public GameObject hatenaCoin;

    // 変数（その他）
    [HideInInspector]
    public bool openFlg; // 作動状況

    // 開始処理
    private void Start()
    {
    }

    // フレーム毎に実行される
    private void Update()
    {
        if (openFlg)
        {
            Instantiate(hatenaBlock, transform.position, transform.rotation);
            Instantiate(hatenaCoin, new Vector3(transform.position.x, transform.position.y + 1.6f, transform.position.z + 1), transform.rotation);
            StCo.GetCoin();
            Destroy(gameObject);
        }
    }
}
