/*
 * Holds static run, menu and settings state that the other scripts share, plus helpers that switch
 * scenes. A placed instance only sets the frame rate. Score awards scale with difficulty. Clearing
 * a stage advances selectMap and loads StageLoad, or Ending once selectMap passes maxMap. GoStage
 * picks the music and stage scene from selectMap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using KanKikuchi.AudioManager;

public class StCo : MonoBehaviour
{
    public static int selectChar = 0, charCount = 3, deathCount = 1, gameScore = 0, highScore = 0;
    public static bool selectRight = true;
    public static int selectMap = 0, maxMap = 6;
    public static float startX = 0,startY = 0;
    /// <summary>
    /// difficulty indexes difName: 0 EASY, 1 NORMAL, 2 HARD. difficultyCount matches its three
    /// entries.
    /// </summary>
    public static int difficulty = 0, difficultyCount = 3;
    public static float bgmVol = 0.5f, seVol = 0.5f;
    /// <summary>
    /// monitor indexes monitorSize, monitorWide and monitorHight, and the default 2 is 1152×648.
    /// selectPic is the gallery index, 0..6.
    /// </summary>
    public static int monitor = 2, selectPic = 0;
    /// <summary>
    /// One flag per unlockable gallery picture 4..6; SelectPicDrow reads clearFlg[selectPic - 4].
    /// </summary>
    public static bool[] clearFlg = new bool[3];
    public static string[] difName = {"EASY","NORMAL","HARD"};
    public static string[] charName = {"白上フブキ","えーちゃん","ときのそら"};
    public static string[] catchCopy ={"ホロライブのつよつよキツネ","みんなご存じの裏方担当","スーパーバーチャルアイドル"};
    public  static string[] monitorSize = {"896×504","1024×576","1152×648","1280×720",
    "1408×792","1536×864","1664×936","1792×1008","1920×1080"};
        /// <summary>
        /// Same sizes as monitorSize's labels, index for index, so the three arrays must stay
        /// aligned.
        /// </summary>
        public static int[] monitorHight = {504,576,648,720,792,864,936,1008,1080},
            monitorWide = {896,1024,1152,1280,1408,1536,1664,1792,1920};

    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 60;//FPS60
    }

    /// <summary>
    /// Clears run progress only. Difficulty, volumes, monitor, highScore, clearFlg and selectRight
    /// are kept.
    /// </summary>
    public static void reset()
    {
        selectChar = 0;
        gameScore = 0;
        selectMap = 0;
        deathCount = 1;
        startX = 0;
        startY = 0;
    }

    //敵をふんづけて倒したときに得られる点数
    public static void StampEnemy() {
        // For example, on HARD (2) a stomp gives 50 × 3 = 150.
        gameScore += 50 * (difficulty + 1);
    }
    //コインを獲得したときに得られる得点
    public static void GetCoin() {
        // For example, on NORMAL (1) a coin gives 100 × 2 = 200.
        gameScore += 100 * (difficulty + 1);
    }
    
    //ステージをクリアした際の処理
    public static void ClearStage() {
        selectMap++;
        startX = 0;
        startY = 0;
        // Clearing map 6 makes selectMap 7, which is greater than maxMap 6, so Ending loads.
        if(maxMap < selectMap) {
            SceneManager.LoadScene("Ending");
        } else {
            SceneManager.LoadScene("StageLoad");
        }
    }
    //エクストラ
    public static void LoadEndRoll() {
        SceneManager.LoadScene("EndRoll");
    }
    //タイトルへ
    public static void LoadTitle() {
        reset();
        SceneManager.LoadScene("Title");
    }
    //ギャラリー
    public static void LoadGarally() {
        SceneManager.LoadScene("Garally");
    }
    //ステージへ
    public static void LoadStage() {
        SceneManager.LoadScene("StageLoad");
    }
    public static void DeathStage() {
        // On HARD a death at map 2 or later sets progress back one map, for example 4 becomes 3.
        // Maps 0 and 1 are kept.
        if(StCo.difficulty == 2 && StCo.selectMap > 1) StCo.selectMap -= 1;
        SceneManager.LoadScene("StageLoad");
    }
    //キャラ選択
    public static void CharSelect() {
        SceneManager.LoadScene("CharSelect");
    }

    public static void GoStage()
    {
        // Maps 0 and 1 both open Stage1 with the same music. A selectMap outside 0..6 loads
        // nothing.
        if(selectMap == 0) {
            BGMManager.Instance.Play("BGM/tanosiiKaerimiti", 1, 0, 1, true, false);
            SceneManager.LoadScene("Stage1");
        }else if(selectMap == 1) {
            BGMManager.Instance.Play("BGM/tanosiiKaerimiti", 1, 0, 1, true, false);
            SceneManager.LoadScene("Stage1");
        } else if(selectMap == 2) {
            BGMManager.Instance.Play("BGM/tanosiiKaerimiti", 1, 0, 1, true, false);
            SceneManager.LoadScene("Stage2");
        } else if(selectMap == 3) {
            BGMManager.Instance.Play("BGM/Sunrise", 1, 0, 1, true, false);
            SceneManager.LoadScene("Stage3");
        } else if(selectMap == 4) {
            BGMManager.Instance.Play("BGM/Sunrise", 1, 0, 1, true, false);
            SceneManager.LoadScene("Stage4");
        } else if(selectMap == 5) {
            BGMManager.Instance.Play("BGM/ethnic02", 1, 0, 1, true, false);
            SceneManager.LoadScene("Stage5");
        } else if(selectMap == 6) {
            BGMManager.Instance.Play("BGM/acoustic10", 1, 0, 1, true, false);
            SceneManager.LoadScene("Stage6");
        }
    }
}
