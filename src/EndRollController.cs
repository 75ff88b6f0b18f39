/*
 * Plays the end credits on a fixed-step counter. It stops any music on start and starts the
 * credits track at step 50. From step 100 it scrolls the object upward, three times as fast while
 * Space is held. From step 1950 it stops the music, and at step 2000 it returns to the title.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class EndRollController : MonoBehaviour
{
    private int frame;//F数
    // Use this for initialization
    void Start()
    {
        BGMManager.Instance.Stop();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        frame++;
        if(frame==50)
        {
            //BGM再生開始
            BGMManager.Instance.Play("BGM/haruyo",1,0,1,true);
        }
        else if(frame>=100)
        {
            if (frame < 1950)
            {
                //早送り入力があったら
                if (Input.GetKey(KeyCode.Space))
                {
                    // Holding Space adds two extra steps per tick, so frame rises by three.
                    // Starting at 100, frame passes 1950 after about 617 held ticks instead of
                    // 1850.
                    frame++;
                    frame++;
                    transform.Translate(0, 0.3f, 0);
                }
                else
                {
                    transform.Translate(0, 0.1f, 0);
                }
            }
            else
            {
                BGMManager.Instance.Stop();
                // Past 1950 frame rises by one per tick, so it always lands exactly on 2000, even
                // after fast-forwarding.
                if (frame == 2000)
                {
                    //タイトルをロード
                    StCo.LoadTitle();
                }
            }
        }
    }

    
}
