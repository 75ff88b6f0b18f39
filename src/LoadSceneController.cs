using UnityEngine;
using KanKikuchi.AudioManager;

public class LoadSceneController : MonoBehaviour
{
    private int frame;//F数
    // Use this for initialization
    void Start()
    {
        //BGMを一時停止
        BGMManager.Instance.Stop();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        frame++;
        //ロード中にスペースが押されたら(組数が2回目以降)
        if (frame > 120 || (Input.GetKey(KeyCode.Space) && StCo.deathCount > 1))
        {
            //ステージ開始
            StCo.GoStage();
        }


    }
}
