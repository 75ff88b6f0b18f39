/*
 * Runs the option/pause menu on a Text showing a ▶ cursor over four rows. Up and down move the
 * cursor with wrap-around. Left and right change BGM volume, SE volume or the Windows window size
 * in StCo and apply them at once. Space on the last row leaves for the title or the gallery. Input
 * is polled only after a 16-frame delay since the last accepted key, so held keys repeat slowly.
 * The settings are written to PlayerPrefs when this component is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using KanKikuchi.AudioManager;

public class PauseSelect : MonoBehaviour
{
    Text selectText;
    /// <summary>
    /// Cursor row, 0..3: 0 is BGM volume, 1 is SE volume, 2 is resolution, 3 is title/gallery.
    /// </summary>
    int select;
    /// <summary>
    /// Counts Update calls since the last accepted key. Keys are read only once it passes 15, so a
    /// held key acts every 16th frame.
    /// </summary>
    int frame;

    // Start is called before the first frame update
    void Start()
    {
        selectText = GetComponent<Text>();
        // Puts the cursor on row 0, which matches select's default of 0 before Drow has run.
        selectText.text = "▶\n\n\n";
    }

    void Update()
    {
        frame++;
        if(frame > 15)
        {
            //上下キー
            if(Input.GetKey(KeyCode.UpArrow))
            {
                select--;
                // Wrap-around: pressing up on row 0 moves the cursor to row 3.
                if(select < 0) select = 3;
                frame = 0;
                Drow();
                SEManager.Instance.Play("SE/pause");
            }
            else if(Input.GetKey(KeyCode.DownArrow))
            {
                select++;
                if(select > 3) select =0;
                frame = 0;
                Drow();
                SEManager.Instance.Play("SE/pause");
            }
            //左右キー
            if(select < 3)
            {
                if(Input.GetKey(KeyCode.RightArrow))
                {
                    // This is reset before the row checks, so left or right on row 2 still starts
                    // the key delay outside the Windows player, where nothing changes.
                    frame = 0;
                    if(select == 0)//BGMVolume
                    {
                        // Steps are 0.1 floats and drift: stepping down from 0.5 lands just above
                        // 0 rather than on it, so the lower checks stop half a step above 0 to keep
                        // the volume within 0..1.
                        if(StCo.bgmVol < 1) {
                            StCo.bgmVol += 0.1f;
                            BGMManager.Instance.ChangeBaseVolume(StCo.bgmVol);
                            SEManager.Instance.Play("SE/pause");
                        }
                    }
                    else if(select == 1)//SEVolume
                    {
                        if(StCo.seVol < 1) {
                            StCo.seVol += 0.1f;
                            SEManager.Instance.ChangeBaseVolume(StCo.seVol);
                            SEManager.Instance.Play("SE/pause");
                        }
                    } else if(select == 2 && Application.platform == RuntimePlatform.WindowsPlayer) //Monitor
                    {
                        // Keeps the index within 0..Length-1. With nine entries it stops at 8
                        // (1920×1080). monitorWide is read at the same index, so both arrays need
                        // the same length.
                        if(StCo.monitor < StCo.monitorHight.Length - 1) {
                            StCo.monitor += 1;
                            // Windowed mode (false) at a 60 Hz refresh rate, using the width and
                            // height at the new index.
                            Screen.SetResolution(StCo.monitorWide[StCo.monitor], StCo.monitorHight[StCo.monitor], false, 60);
                            SEManager.Instance.Play("SE/pause");
                        }
                    }
                }
                else if(Input.GetKey(KeyCode.LeftArrow))
                {
                    frame = 0;
                    if(select == 0)//BGMVolume
                    {
                        if(StCo.bgmVol > 0.05f) {
                            StCo.bgmVol -= 0.1f;
                            BGMManager.Instance.ChangeBaseVolume(StCo.bgmVol);
                            SEManager.Instance.Play("SE/pause");
                        }
                    } else if(select == 1)//SEVolume
                    {
                        if(StCo.seVol > 0.05f) {
                            StCo.seVol -= 0.1f;
                            SEManager.Instance.ChangeBaseVolume(StCo.seVol);
                            SEManager.Instance.Play("SE/pause");
                        }
                    } else if(select == 2 && Application.platform == RuntimePlatform.WindowsPlayer) //Monitor
                    {
                        if(StCo.monitor > 0) {
                            StCo.monitor -= 1;
                            Screen.SetResolution(StCo.monitorWide[StCo.monitor], StCo.monitorHight[StCo.monitor], false, 60);
                            SEManager.Instance.Play("SE/pause");
                        }
                    }
                }
            }     
            //BackTitle or Garally
            if(select == 3) {
                if(Input.GetKey(KeyCode.Space)) {
                    SEManager.Instance.Play("SE/pause");
                    frame = 0;
                    if(SceneManager.GetActiveScene().name !=  "Title") {
                        // LoadTitle also resets the run's progress in StCo before it loads the
                        // Title scene.
                        StCo.LoadTitle();
                    } else {
                        StCo.LoadGarally();
                    }
                    // Removing the menu object runs OnDestroy, which persists the settings changed
                    // here.
                    Destroy(gameObject);
                }
            }
        }
    }

    void OnDestroy()
    {
        // Runs on any destruction of this component, including a scene unload. Save flushes all
        // three keys to disk together.
        PlayerPrefs.SetFloat("BGM", StCo.bgmVol);
        PlayerPrefs.SetFloat("SE", StCo.seVol);
        PlayerPrefs.SetInt("MONITOR", StCo.monitor);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Rebuilds four rows joined by three newlines, with ▶ on the row equal to select. For example,
    /// select 2 gives "\n\n▶\n".
    /// </summary>
    void Drow()
    {
        string makeText = "";
        for(int i = 0; i < 4; i++)
            if(i == select) {
                makeText += "▶";
                if(i < 3)
                    makeText += "\n";
            } else {
                if(i < 3)
                    makeText += "\n";
            }
        selectText.text = makeText;
    }
}
