/*
 * Shows the selected character's name in this object's Text. Each frame it polls the shared index
 * and rewrites the text only when the index has changed.
 */
using UnityEngine;
using UnityEngine.UI;


public class CharNamePrint : MonoBehaviour
{
    // キャラクター名表示用のテキスト
    private Text nameText;

    int select;

    // 開始処理
    private void Start()
    {
        // Textコンポーネントを入れる
        nameText = GetComponent<Text>();

        // テキストにキャラクター名表示
        nameText.text = StCo.charName[StCo.selectChar];
    }

    // 更新処理
    private void Update()
    {
        if (select != StCo.selectChar)
        {
            select = StCo.selectChar;
            nameText.text = StCo.charName[select];
        }
    }
}
