/*
 * Launches upward at 10 with a random integer x speed from -2 to 1 on its first step, then
 * destroys itself once the counter passes 250.
 */
using UnityEngine;

public class EnemyDeath : MonoBehaviour
{

    Rigidbody2D rb;
    int count = 0;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        if(count == 0)
        {
            rb.velocity = new Vector2(Random.Range(-2, 2), 10);
        }
        else if(count > 250)
        {
            Destroy(gameObject);
        }

        count ++;
    }
}
