/*
 * Polls keys each physics step on the character-select screen. Left and Right step the shared
 * character index, Up and Down step difficulty, number keys 1 to 6 pick a map and load it, and
 * Space loads map 1. Both indices are then wrapped into range. When the character index has
 * changed, the child animation object is replaced with a fresh instance of the prefab.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class CharSelect : MonoBehaviour
{
    // 変数（パブリック）
    public GameObject animeController; // アニメーションを制御

    // 変数（プライベート）
    private int selectChar; // どのキャラクターを利用するか
    private GameObject anime; // アニメーションオブジェクトを一時的に格納
    /// <summary>
    /// Starts at -20, so no key is read for the first 41 physics steps, because the counter must
    /// exceed 20. An arrow-key change resets it to 0, so a held arrow key repeats every 21 steps.
    /// </summary>
    private int frameInterval = -20;

    // 利用時のみ開始処理
    void Start()
    {
        anime = Instantiate(animeController, transform.position, transform.rotation);
        anime.transform.parent = gameObject.transform;
    }

    // 物理演算毎に実行
    private void FixedUpdate()
    {
        frameInterval++;
        if (frameInterval > 20)
        {
            // Space is checked before the selectMap test below, so it loads map 1 even when
            // selectMap is non-zero.
            if (Input.GetKey(KeyCode.Space))
            {
                SEManager.Instance.Play("SE/enter");
                StCo.selectMap = 1;
                StCo.LoadStage();
            }
            else
            {
                if (StCo.selectMap == 0)
                {
                    // The else-if chain handles at most one key per step, in this order of
                    // priority. Number keys load at once, with no sound and no counter reset.
                    if (Input.GetKey(KeyCode.LeftArrow))
                    {
                        StCo.selectRight = false;
                        StCo.selectChar--;
                        SEManager.Instance.Play("SE/button");
                        frameInterval = 0;
                    }
                    else if (Input.GetKey(KeyCode.RightArrow))
                    {
                        StCo.selectRight = true;
                        StCo.selectChar++;
                        SEManager.Instance.Play("SE/button");
                        frameInterval = 0;
                    }
                    else if (Input.GetKey(KeyCode.UpArrow))
                    {
                        StCo.difficulty++;
                        SEManager.Instance.Play("SE/button");
                        frameInterval = 0;
                    }
                    else if (Input.GetKey(KeyCode.DownArrow))
                    {
                        StCo.difficulty--;
                        SEManager.Instance.Play("SE/button");
                        frameInterval = 0;
                    }
                    else if (Input.GetKey(KeyCode.Alpha1))
                    {
                        StCo.selectMap = 1;
                        StCo.LoadStage();
                    }
                    else if (Input.GetKey(KeyCode.Alpha2))
                    {
                        StCo.selectMap = 2;
                        StCo.LoadStage();
                    }
                    else if (Input.GetKey(KeyCode.Alpha3))
                    {
                        StCo.selectMap = 3;
                        StCo.LoadStage();
                    }
                    else if (Input.GetKey(KeyCode.Alpha4))
                    {
                        StCo.selectMap = 4;
                        StCo.LoadStage();
                    }
                    else if (Input.GetKey(KeyCode.Alpha5))
                    {
                        StCo.selectMap = 5;
                        StCo.LoadStage();
                    }
                    else if (Input.GetKey(KeyCode.Alpha6))
                    {
                        StCo.selectMap = 6;
                        StCo.LoadStage();
                    }
                }
            }
        }

        // 端に到達した際の処理
        if (StCo.selectChar < 0)
        {
            // Wraps the character index: -1 becomes charCount - 1, and charCount becomes 0. With 3
            // characters, Right from index 2 gives 3, which is stored as 0. Only the exact value
            // charCount is caught, which matches the single steps made above.
            StCo.selectChar = StCo.charCount - 1;
        }
        else if (StCo.selectChar == StCo.charCount)
        {
            StCo.selectChar = 0;
        }
        // Wraps difficulty against difficultyCount in the same way.
        if (StCo.difficulty < 0)
        {
            StCo.difficulty = StCo.difficultyCount - 1;
        }
        else if (StCo.difficulty == StCo.difficultyCount)
        {
            StCo.difficulty = 0;
        }

        // 選択対象に変更があった場合
        if (selectChar != StCo.selectChar)
        {
            // The private copy starts at 0, so a non-zero index at start also rebuilds the child
            // on the first step.
            Destroy(anime);
            anime = Instantiate(animeController, transform.position, transform.rotation); // アニメーションを収納
            anime.transform.parent = gameObject.transform;
            selectChar = StCo.selectChar;
        }
        // Forces the child's X and Y scale back to 1 every step and takes Z from this object.
        anime.transform.localScale = new Vector3(1, 1, transform.localScale.z);
    }
}
