/*
 * Toggles a pause overlay with Escape. Each new press flips the pause state, sets Time.timeScale
 * to 0 or 1, creates or destroys a darkening layer parented to this object, and plays a sound. In
 * the Title scene Escape is ignored for the first 25 frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using KanKikuchi.AudioManager;

public class PauseController : MonoBehaviour
{
    public GameObject pauseLayer;//ポーズ画面用
    private bool escInput;//escを押された判定
    private bool pauseFlg;//ポーズ判定
    private int frame;
    private GameObject layer;//生成用オブジェクト

    // Use this for initialization
    void Start()
    {
        if(SceneManager.GetActiveScene().name=="Title")
        {
            // frame starts at -25 and counts up only in Title. In other scenes it stays 0, so the
            // Escape check passes at once.
            frame = -25;
        }
        Time.timeScale = 1;//止めていた時間を再開

    }

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "Title")
        {
            frame ++;
        }

        // This runs in Update, which keeps being called while Time.timeScale is 0, so the second
        // press can still unpause.
        if (Input.GetKey(KeyCode.Escape)&&frame>=0)
        {
            // escInput stays true until Escape is released, so holding the key toggles only once.
            if (!escInput)
            {
                //pauseFlgを反転させる
                pauseFlg = !pauseFlg;
                escInput = true;

                if (pauseFlg)
                {
                    Time.timeScale = 0;//時間を止める

                    //画面を暗くするものを生成
                    layer = Instantiate(pauseLayer, this.transform.position, this.transform.rotation);

                    layer.transform.parent = this.transform;

                    SEManager.Instance.Play("SE/pause");
                }
                else
                {
                    Time.timeScale = 1;

                    Destroy(layer.gameObject);

                    SEManager.Instance.Play("SE/pause");
                }
            }
        }
        else
        {
            escInput = false;
        }

    }
}
