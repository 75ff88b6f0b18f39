/*
 * Shows the difficulty name in this object's Text. dif starts at 0, so Start shows difName[0], and
 * Update corrects the text on the first frame if the difficulty is non-zero.
 */
using UnityEngine;
using UnityEngine.UI;


public class DifficultyPrint : MonoBehaviour
{
    // 難易度表示用のテキスト
    private Text text;

    int dif;

    // 開始処理
    private void Start()
    {
        // Textコンポーネントを入れる
        text = GetComponent<Text>();

        // テキストに難易度表示
        text.text = StCo.difName[dif];
    }

    // 更新処理
    private void Update()
    {
        if (dif != StCo.difficulty)
        {
            dif = StCo.difficulty;
            text.text = StCo.difName[dif];
        }
    }
}
