/*
 * After touching a Block or Mino, clears move and plays a sound on the third physics step, not
 * necessarily consecutive, in which it is not falling faster than 0.1.
 */
using UnityEngine;

public class MinoFlg : MonoBehaviour
{

    [HideInInspector]
    public bool move = true;

    bool hit = false;
    int frame = 0;

    void FixedUpdate()
    {
        if(GetComponent<Rigidbody2D>().velocity.y > - 0.1 && hit)
        {
            frame ++;
            if(frame == 3)
            {
                move = false;
                KanKikuchi.AudioManager.SEManager.Instance.Play("SE/pickup02");
            }
        }

    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Block" || coll.gameObject.tag == "Mino")
        {
            hit = true;
        }
    }
}
