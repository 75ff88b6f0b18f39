/*
 * Moves 0.01 × moveFrame per step until movePixel reaches 230, holds until it exceeds FreezeFrame
 * × moveFrame + 280, then reverses direction and starts over.
 */
using UnityEngine;

public class MoveTrap : MonoBehaviour
{

    public bool upFlg = true;

    public int FreezeFrame;
    public int moveFrame;

    int movePixel;

    void FixedUpdate()
    {
        movePixel += moveFrame;

        if(movePixel < 230)
        {
            transform.Translate(0, 0.01f * moveFrame * (upFlg ? 1 : -1), 0);
        }
        else if(movePixel > FreezeFrame * moveFrame + 280)
        {
            upFlg = !upFlg;
            movePixel = 0;
        }
    }
}
