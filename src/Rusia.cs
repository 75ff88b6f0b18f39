/*
 * Once the player sensor touches, nearPlayer stays latched and a step counter drives rsaStep. It
 * is 1 for the first 9 steps, becomes 2 with "SE/punch2" at step 10 and becomes 3 at step 35.
 * RusiaEntity children read it.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class Rusia : MonoBehaviour
{
    public TouchCheck player;

    public int rsaStep;
    
    bool nearPlayer;

    int frame;
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        if(player.IsTouch()) nearPlayer = true;

        if (nearPlayer)
        {
            // frame keeps counting after 35, but nothing changes any more.
            frame++;
            if (frame < 10) rsaStep = 1;
            else if (frame == 10)
            {
                SEManager.Instance.Play("SE/punch2");
                rsaStep = 2;
            }
            else if (frame == 35) rsaStep = 3;
        }
    }
}
