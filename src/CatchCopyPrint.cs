/*
 * Shows the selected character's catch phrase in this object's Text. Each frame it polls the
 * shared index and rewrites the text only when the index differs from the last one shown.
 */
using UnityEngine;
using UnityEngine.UI;


public class CatchCopyPrint : MonoBehaviour
{
    // キャッチコピー表示用のテキスト
    private Text catchCopyText;
    int select;

    // 開始処理
    private void Start()
    {
        catchCopyText = GetComponent<Text>();

        // テキストにキャッチコピー表示
        catchCopyText.text = StCo.catchCopy[StCo.selectChar];
    }

    // 更新処理
    private void Update()
    {
        if (select != StCo.selectChar)
        {
            select = StCo.selectChar;
            catchCopyText.text = StCo.catchCopy[select];
        }
    }
}
