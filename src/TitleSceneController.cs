/*
 * Sets up the title screen. On a saved run it loads volumes, high score, monitor index and
 * per-character clear flags into StCo. On the first run it writes StCo's current values as
 * defaults instead. Then it applies volume, resolution and title music. Each fixed step it counts
 * frames, shows a story roll at step 200 and restarts the counter at 2000. Escape resets the
 * counter and removes the roll, and Space goes to character select.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class TitleSceneController : MonoBehaviour
{
    public GameObject story;//ストーリー画面生成用オブジェクト
    private int frame;//F数
    private GameObject storyRoll;//ストーリー画面の操作用

    // Use this for initialization
    void Start()
    {
        //ポーズ画面から戻ってきた時対策
        Time.timeScale = 1;

        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install, where SAVE was never
        // written, takes the else branch.
        if (PlayerPrefs.GetInt("SAVE") != 0)
        {//SAVEで使っていた変数が初期化されていなかったら
            //初期設定された変数をセーブで代入
            StCo.bgmVol = PlayerPrefs.GetFloat("BGM");
            StCo.seVol = PlayerPrefs.GetFloat("SE");
            StCo.highScore = PlayerPrefs.GetInt("HIGH_SCORE");
            StCo.monitor = PlayerPrefs.GetInt("MONITOR");
            //クリアフラグ
            StCo.clearFlg[0] = PlayerPrefs.GetInt("FBK") == 1;
            StCo.clearFlg[1] = PlayerPrefs.GetInt("ATN") == 1;
            StCo.clearFlg[2] = PlayerPrefs.GetInt("TKS") == 1;
        }
        else
        {//初回のみタイトルに来る時限定で初期化
            PlayerPrefs.SetFloat("BGM", StCo.bgmVol);
            PlayerPrefs.SetFloat("SE", StCo.seVol);
            PlayerPrefs.SetInt("HIGH_SCORE", StCo.highScore);
            PlayerPrefs.SetInt("MONITOR", StCo.monitor);
            PlayerPrefs.SetInt("SAVE", 1);

            PlayerPrefs.SetInt("FBK",0);
            PlayerPrefs.SetInt("TKS",0);
            PlayerPrefs.SetInt("ATN",0);

            PlayerPrefs.Save();
        }

        //音量を設定
        BGMManager.Instance.ChangeBaseVolume(StCo.bgmVol);
        SEManager.Instance.ChangeBaseVolume(StCo.seVol);

        //解像度を指定
        if(Application.platform==RuntimePlatform.WindowsPlayer)
        {
            // StCo.monitor indexes both resolution arrays, so it must be within their bounds. Only
            // the Windows player changes resolution, windowed at 60 Hz.
            Screen.SetResolution(StCo.monitorWide[StCo.monitor], StCo.monitorHight[StCo.monitor], false, 60);
        }
        


        //BGM再生
        BGMManager.Instance.Play("BGM/puzzle",1,0,1,true);

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        frame++;
        if(frame==200)
        {//前回操作から200f後
            // If Escape has not cut the cycle, the counter restarts at 2000 and another roll is
            // created at the next step 200, with storyRoll then pointing to the newest.
            storyRoll = Instantiate(story, new Vector3(this.transform.position.x, this.transform.position.y, -1), this.transform.rotation);
            storyRoll.transform.localScale = new Vector3(7.2f, 7.2f, this.transform.localScale.z);
        }
        else if(frame==2000)
        {//前回操作から2000f後
            frame = 0;
        }

        // While Space is held, the enter sound and CharSelect run on every fixed step until the
        // scene changes.
        if(Input.GetKey(KeyCode.Space))
        {
            SEManager.Instance.Play("SE/enter");
            //スペースを押されたら
            StCo.CharSelect();
        }
    }

    
    void Update()
    {
        // Checked per frame in Update. Setting frame to 0 puts the next story roll 200 fixed steps
        // away.
        if (Input.GetKey(KeyCode.Escape))
        {
            frame = 0;
            if (storyRoll != null)
                Destroy(storyRoll.gameObject);
        }
    }
}
