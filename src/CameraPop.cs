/*
 * When a camera first renders it, spawns popObject at its own position and rotation, sends it a
 * facing and a scale by message, then destroys itself.
 */
using UnityEngine;

public class CameraPop : MonoBehaviour
{
    // 変数（パブリック）
    public bool startRightFlg; // 追加オブジェクトの向き
    public float objScale; // 追加オブジェクトの大きさ
    public GameObject popObject; // 追加オブジェクト

    // カメラ内にいるときに発生
    void OnBecameVisible()
    {
        GameObject obj = Instantiate(popObject, transform.position, transform.rotation);
        obj.SendMessage("SetRight", startRightFlg);
        obj.SendMessage("SetScale", objScale);
        Destroy(gameObject);
    }
    private void OnDestroy() {
    }
}
