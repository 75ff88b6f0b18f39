using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows the name of the selected character, updated only on a change.
/// </summary>
public class CharNamePrint : MonoBehaviour
{
    // ゲームスコア管理用のテキスト
    private Text score_text;

    int select;

    // 開始処理
    private void Start()
    {
        // Textコンポーネントを入れる
        score_text = GetComponent<Text>();

        // テキストにスコア表示
        score_text.text = StCo.charName[StCo.selectChar];
    }

    // 更新処理
    private void Update()
    {
        if (select != StCo.selectChar)
        {
            select = StCo.selectChar;
            score_text.text = StCo.charName[select];
        }
    }
}
