/*
 * Once the player is detected, counts physics steps and moves the public bomStep through timed
 * stages, which child scripts such as AkuaEntity and TNTFall read from this parent every step.
 */
using UnityEngine;

public class Akua : MonoBehaviour{

    public TouchCheck player;
    public int bomStep;　//0…タイル置いた　1…待機　2…画像演出　3…消滅のタメ　4…爆([Trap]tag発光、煙エフェクト)　5…被弾

    bool nearPlayer;
    int frame;

    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (player.IsTouch())
        {
            // Latched, so the sequence runs to the end even after the touch stops.
            nearPlayer = true;
        }

        if (nearPlayer)
        {
            //30fで消滅のタメ + 音
            frame++;

            if(frame < 10)
            {
                bomStep = 1;
            }else if(frame < 30)
            {
                bomStep = 2;
            }else if(frame == 30)
            {
                KanKikuchi.AudioManager.SEManager.Instance.Play("SE/Kati");
                bomStep = 3;
            }
            else if(frame == 80)
            {
                bomStep = 4;
            }else if(frame == 200)
            {
                bomStep = 0;
            }
            else if (deathFrame != 0 && deathFrame == frame)
            {
                bomStep = 5;
            }
        }

    }

    public int deathFrame;

}
