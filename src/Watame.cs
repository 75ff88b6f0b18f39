/*
 * An enemy that keeps at most one arrow alive. A new arrow is made only after the last one is gone
 * and the counter passes arrowFrame. Each arrow is parented to this object and given its facing.
 * The animator status adds 1 while an arrow exists and 2 when hit is set, giving values 0 to 3.
 * Camera visibility only decides whether the shot sound plays.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class Watame : MonoBehaviour
{
    // 変数（パブリック）
    public int arrowFrame; // 矢を放つ間隔
    public GameObject arrow; // 矢のプレハブ
    [HideInInspector]
    public bool hit; // プレイヤーの攻撃判定
    
    // 変数（プライベート）
    private EnemyInfo enemyInfo; // 敵共通情報

    private int arrowCount; // 矢を放つ間隔の制御
    private GameObject ar;
    private bool visible;
    private bool rightFlg=true;

    // 開始処理
    private void Start()
    {
        SEManager.Instance.Play("SE/magic1");
        enemyInfo = GetComponent<EnemyInfo>();
        // Preloading the counter to arrowFrame - 1 fires the first arrow on the second physics
        // step: step one reaches arrowFrame, and step two exceeds it.
        arrowCount = arrowFrame-1;
        transform.position = new Vector3(transform.position.x, transform.position.y, 1);
    }

    // 物理演算の度に実行される
    private void FixedUpdate()
    {
        Arrow();
        Drow();
    }

    // 矢を放つ
    private void Arrow()
    {
        // Counting pauses while an arrow exists. ar compares equal to null once that arrow object
        // has been destroyed.
        if (ar == null)
        {
            arrowCount++;
        }
        if (arrowCount > arrowFrame)
        {
            rightFlg = enemyInfo.GetRight();
            // The X offset is -1.4 when rightFlg is true and +1.4 otherwise, placed 0.2 lower at Z
            // 5.
            ar = Instantiate(arrow, new Vector3 (transform.localPosition.x+1.4f*(rightFlg? -1 : 1),transform.localPosition.y-0.2f, 5), Quaternion.identity);
            ar.transform.localScale = new Vector3 (transform.localScale.x/4,transform.localScale.y/2,0);
            // Assigning parent keeps the world position, so the arrow then moves with this object.
            ar.transform.parent = transform;
            // The arrow prefab needs a WatameArrow component; otherwise GetComponent returns null
            // and this line throws.
            ar.GetComponent<WatameArrow> ().rightFlg=rightFlg;
            if(visible) SEManager.Instance.Play("SE/defense1");
            arrowCount = 0;            
        }
    }

    // アニメーションの制御
    private void Drow()
    {
        // With no arrow, status is 2 if hit is set, else 0. With an arrow, status is 3 if hit is
        // set, else 1.
        if (ar == null)
        {
            if (hit)
            {
                enemyInfo.anim.SetInteger("status", 2);
            }
            else
            {
                enemyInfo.anim.SetInteger("status", 0);
            }
        }
        else
        {
            if (hit)
            {
                enemyInfo.anim.SetInteger("status", 3);
            }
            else
            {
                enemyInfo.anim.SetInteger("status", 1);
            }
        }
    }

    // カメラ内にいるときに発生
    private void OnBecameVisible() {
        visible = true;
    }

    // カメラ外にいるときに発生
    private void OnBecameInvisible() {
        visible = false;
    }
}
