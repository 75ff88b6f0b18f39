using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows the tag line of the selected character.
/// </summary>
public class CatchCopyPrint : MonoBehaviour
{
    // ゲームスコア管理用のテキスト
    private Text score_text;
    int select;

    // 開始処理
    private void Start()
    {
        score_text = GetComponent<Text>();

        // テキストにスコア表示
        score_text.text = StCo.catchCopy[StCo.selectChar];
    }

    // 更新処理
    private void Update()
    {
        // select starts at 0, so the text is refreshed only when selectChar differs from 0.
        if (select != StCo.selectChar)
        {
            select = StCo.selectChar;
            score_text.text = StCo.catchCopy[select];
        }
    }
}
