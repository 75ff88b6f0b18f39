/*
 * A checkpoint that reacts when an object tagged Player touches it. On difficulty 0 it stores its
 * position as the respawn start in StCo. In every case it then destroys itself, so it fires once.
 */
using UnityEngine;

public class SavePoint : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D coll)
    {
        Trigger(coll);
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        Trigger(coll);
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        Trigger(coll);
    }

    void Trigger(Collider2D coll)
    {
        if (coll.tag == "Player") {
            if(StCo.difficulty == 0) {
                StCo.startX = transform.position.x;
                StCo.startY = transform.position.y;
            }
            Destroy(gameObject);
        }
    }
}
