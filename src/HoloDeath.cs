/*
 * Death effect that gives its Rigidbody2D the velocity (xMove, yMove) on the first physics step,
 * unless both are zero, and destroys itself when count reaches 200.
 */
using UnityEngine;

public class HoloDeath : MonoBehaviour
{
    public int xMove;
    public int yMove;

    int count;

    void FixedUpdate()
    {
        if (count == 0)
        {
            if(xMove != 0 || yMove != 0)
            GetComponent<Rigidbody2D>().velocity = new Vector2(xMove,yMove);
        }
        else if (count >= 200)
            Destroy(gameObject);
        count++;
    }
}
