/*
 * Shows the chosen character's ending picture at its own scale and plays the ending music. It
 * records the clear for that character in PlayerPrefs, then moves to the credits when Space is
 * pressed after a short delay.
 */
using System.Collections.Generic;
using UnityEngine;
using KanKikuchi.AudioManager;

public class EndingSceneController : MonoBehaviour
{
    public List<Sprite> pictures;//使うキャラの画像を登録しておくためのリスト
    public List<float> size;//使う画像のサイズを登録しておくためのリスト
    private int count;//F数
    private SpriteRenderer charSprite;//画像を渡すための変数



    // Use this for initialization
    void Start()
    {
        //画像割り当て
        charSprite = this.gameObject.GetComponent<SpriteRenderer>();
        // Both pictures and size are indexed by StCo.selectChar, so each list needs an entry for
        // every selectable character index.
        charSprite.sprite = pictures[StCo.selectChar];
        //スケール調整
        transform.localScale = new Vector3(size[StCo.selectChar], size[StCo.selectChar], 0);
        //BGM再生開始
        BGMManager.Instance.Play("BGM/acoustic44",1,0,1,true);
        //最初にクリアした際のセーブ
        if (StCo.selectChar == 0)
        {
            // The title scene reads these keys back into StCo.clearFlg. An index other than 0, 1
            // or 2 saves no flag.
            PlayerPrefs.SetInt("FBK", 1);
        }
        else if (StCo.selectChar == 1)
        {
            PlayerPrefs.SetInt("ATN", 1);
        }
        else if (StCo.selectChar == 2)
        {
            PlayerPrefs.SetInt("TKS", 1);
        }

        PlayerPrefs.Save();

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        count++;
        //スペースを押したら
        if (Input.GetKey(KeyCode.Space) && count > 50)
        {
            SEManager.Instance.Play("SE/enter");
            //ロール画面に移る
            StCo.LoadEndRoll();
        }
    }
}
