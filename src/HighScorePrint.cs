/*
 * Shows the stored high score. Each frame, if the game score beats it, the new value is written to
 * StCo, saved to PlayerPrefs under HIGH_SCORE, and redrawn.
 */
using UnityEngine;
using UnityEngine.UI;


public class HighScorePrint : MonoBehaviour
{
    // 獲得した数
    private int score;

    // ゲームスコア管理用のテキスト
    private Text scoreText;

    // 開始処理
    private void Start()
    {
        // 獲得した金貨を取得
        score = StCo.highScore;

        // Textコンポーネントを入れる
        scoreText = GetComponent<Text>();

        // テキストにスコア表示
        scoreText.text = "HIGHSCORE:" + score;
    }

    // 更新処理
    private void Update()
    {
        // Uses strictly greater than, so a tied score is neither saved nor redrawn.
        if(StCo.gameScore > StCo.highScore)
        {
            StCo.highScore = StCo.gameScore;
            PlayerPrefs.SetInt("HIGH_SCORE", StCo.gameScore);
            PlayerPrefs.Save();

            // 獲得した金貨を取得
            score = StCo.highScore;

            // テキストにスコア表示
            scoreText.text = "HIGHSCORE:" + score;

        }
    }
}
