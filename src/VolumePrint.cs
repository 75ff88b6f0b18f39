/*
 * Draws the value column: a ten-cell bar for BGM and one for SE, then the resolution label, or a
 * fixed browser note outside the Windows player. Drow runs every frame but rebuilds only when a
 * cached value differs from StCo. The -1 starting caches force a build on the first call.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumePrint : MonoBehaviour
{
    Text selectText;
    private float bgmVol = -1, seVol = -1;
    int monitor = -1;

    // Start is called before the first frame update
    void Start()
    {
        selectText = GetComponent<Text>();
        Drow();
    }

    // Update is called once per frame
    void Update()
    {
        Drow();
    }

    void Drow()
    {
        if(bgmVol != StCo.bgmVol || seVol != StCo.seVol || monitor != StCo.monitor) {
            string makeText = "　　　　　";
            bgmVol = StCo.bgmVol;
            seVol = StCo.seVol;
            monitor = StCo.monitor;
            //BGMの音量
            if(bgmVol != 0) {
                // The number of filled cells is the truncated vol × 10. For example, 0.5 gives
                // five ■ followed by five □.
                for(int i = 0; i  < (int)(bgmVol * 10); i ++) {
                    makeText += "■";
                }
            }
            if(bgmVol != 1) {
                for(int i = 0; i < 10 - (int)(bgmVol * 10);i++) {
                    makeText += "□";
                }
            }
            makeText += "\n　　　　　";
            //SEの音量
            if(seVol != 0) {
                for(int i = 0; i < (int)(seVol * 10); i++) {
                    makeText += "■";
                }
            }
            if(seVol != 1) {
                for(int i = 0; i < 10 - (int)(seVol * 10); i++) {
                    makeText += "□";
                }
            }
            if(Application.platform == RuntimePlatform.WindowsPlayer) {
                // Indexes monitorSize with StCo.monitor, which needs a valid index into that
                // nine-entry array.
                makeText += "\n　　　　　" + StCo.monitorSize[StCo.monitor] + "\n";
            } else {
                makeText += "\n　　　　　ブラウザ版は固定\n";
            }
            selectText.text = makeText;
        }
    }
}
