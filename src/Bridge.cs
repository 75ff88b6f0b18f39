/*
 * Once the parent Rusia's rsaStep reaches 2, latches, adds a falling Rigidbody2D on the first
 * counted frame, and destroys the piece 199 frames later.
 */
using UnityEngine;

public class Bridge : MonoBehaviour
{

    bool touch;

    int frame;

    void FixedUpdate()
    {
        if(transform.parent.gameObject.GetComponent<Rusia>().rsaStep == 2)
        {
            touch = true;
        }

        if(touch)
        {
            frame++;
        }

        if(frame == 1)
        {
            var a = gameObject.AddComponent<Rigidbody2D>();
            a.mass = 20;
            a.freezeRotation = true;
            a.gravityScale = 4;

        }else if(frame == 200)
        {
            Destroy(gameObject);
        }
    }
}
