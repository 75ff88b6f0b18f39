/*
 * Scrolls this object up 0.045 units per physics step for 1800 steps, then destroys its whole root
 * hierarchy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Story : MonoBehaviour
{
    int frame;

    void FixedUpdate()
    {
        frame++;
        if (frame < 1800)
        {
            transform.Translate(0, 0.045f, 0);
        } else {
            Destroy(transform.root.gameObject);
        }
    }
}
