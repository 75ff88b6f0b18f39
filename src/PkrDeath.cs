/*
 * Death piece that sets its velocity to (-1, 8) on the first physics step and destroys itself when
 * count reaches 200.
 */
using UnityEngine;

public class PkrDeath : MonoBehaviour
{
    int count;

    void FixedUpdate()
    {
        if (count == 0)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-1, 8);
        }
        else if (count >= 200)
            Destroy(gameObject);
        count++;
    }
}
