/*
 * Lets the mouse wheel raise or lower the global time scale in steps of 0.1. It scales the physics
 * step by the same factor, and shows the rounded value on a TextMeshPro label on the same object
 * if there is one. Quitting resets both values.
 */
using System;
using TMPro;
using UnityEngine;

public class AdjustTimeScale : MonoBehaviour
{
    private TextMeshProUGUI textMesh;

    // Start is called before the first frame update
    void Start()
    {
        textMesh = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("Mouse ScrollWheel") > 0)// スクロールが上の時
        {
            // Capped by this check, so from 0.9 one more scroll up reaches about 1 and further
            // scrolls up stop there.
            if (Time.timeScale < 1) // 1未満の時
            {
                Time.timeScale += 0.1f;
            }
            // Keeps 0.02 × scale so the number of physics steps per real second stays the same at
            // any speed.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            if (textMesh != null)
            {
                textMesh.text = "Time Scale : " + Math.Round(Time.timeScale, 2);
            }

        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0)// スクロールが下の時
        {
            // The lower limit: 0.2 drops to about 0.1, and below 0.2 no further decrease happens.
            if (Time.timeScale >= 0.2f) // 0.2以上の時
            {
                Time.timeScale -= 0.1f;
            }

            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            if (textMesh != null)
            {
                textMesh.text = "Time Scale : " + Math.Round(Time.timeScale, 2);
            }
        }
    }

    /// <summary>
    /// 終了時に直す
    /// </summary>
    void OnApplicationQuit()
    {
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
    }
}
