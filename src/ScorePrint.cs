using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current score and records a new high score as soon as it is passed.
/// </summary>
public class ScorePrint : MonoBehaviour
{
    int score;
    Text scoreText;

    // Start is called before the first frame update
    void Start()
    {
        //初期化
        score = StCo.gameScore;
        scoreText = GetComponent<Text>();
        scoreText.text = "SCORE:" + score;
    }

    // Update is called once per frame
    void Update()
    {
        if(score != StCo.gameScore) {
            score = StCo.gameScore;
            scoreText.text = "SCORE:" + score;
            // Saving on each new high means the record survives even if the run is quit midway.
            if(StCo.gameScore > StCo.highScore) {
                StCo.highScore = StCo.gameScore;
                PlayerPrefs.SetInt("HIGH_SCORE",StCo.gameScore);
                PlayerPrefs.Save();
            }
        }
    }
}
