/*
 * Receives messages from Player on its animation child. PlayAnime sets the Animator's status
 * integer. Death and Clear spawn the matching cutscene object, turned 180 degrees about Y when the
 * player faced right.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class PlayerAnime : MonoBehaviour
{
    private Animator anim;  //アニメーション管理用変数
    public GameObject playerDeath;  //死亡ムービー用オブジェクト
    public GameObject playerClear;  //クリアムービー用オブジェクト

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// アニメーションの管理
    /// </summary>
    /// <param name="status"></param>
    public void PlayAnime(int status)
    {
        // anim is fetched on the first PlayAnime call, which also shrinks this object to a
        // quarter. Walk relies on that call having happened already.
        if (anim == null)
        {
            //読み込みが始まって初めて起動するので初期化する
            transform.localScale = new Vector3(0.25f, 0.25f, 1);
            anim = this.GetComponent<Animator>();
        }

        anim.SetInteger("status", status);//この数値によってアニメーションを変える
    }


    /// <summary>
    /// 死亡時に生成する
    /// </summary>
    /// <param name="right"></param>
    public void Death(bool right)
    {
        Quaternion rotate = transform.rotation;
        if (right)
        {
            rotate *= Quaternion.Euler(0, 180, 0);
        }

        // The death object is placed at z = -1, while the clear object keeps this object's z.
        Instantiate(playerDeath, new Vector3(transform.position.x, transform.position.y, -1), rotate);
    }

    public void Walk()
    {
        anim.SetInteger("status", 1);
    }

    /// <summary>
    /// クリア時に生成
    /// </summary>
    /// <param name="right"></param>
    public void Clear(bool right)
    {
        Quaternion rotate = transform.rotation;
        if (right)
        {
            rotate *= Quaternion.Euler(0, 180, 0);
        }

        Instantiate(playerClear, transform.position, rotate);
    }

    

}
