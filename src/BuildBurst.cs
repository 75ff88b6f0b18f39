/*
 * Waits for the parent's Akua bomStep to reach 4, then runs a sequence timed in physics steps. At
 * step 0 it tilts 3 degrees, turns on physics and spawns a bom at its position. At steps 35 and 50
 * it spawns boms 1.5 units right and left, and after step 100 it destroys itself.
 */
using UnityEngine;

public class BuildBurst : MonoBehaviour
{
    public GameObject bom;
    public bool bomFlg;

    Rigidbody2D rb;
    int frame;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        // Requires a parent with an Akua component; frame only advances while bomStep stays 4.
        if (transform.parent.gameObject.GetComponent<Akua>().bomStep == 4)
        {
            if (frame == 0)
            {
                transform.rotation = Quaternion.Euler(0, 0, 3);
                rb.simulated = true;
                Instantiate(bom, transform.position, transform.rotation);
            }
            else if (frame == 35)
            {
                Instantiate(bom, new Vector3(transform.position.x + 1.5f, transform.position.y, 1), transform.rotation);
            }
            else if (frame == 50)
            {
                Instantiate(bom, new Vector3(transform.position.x - 1.5f, transform.position.y, 1), transform.rotation);
            }
            else if (frame > 100)
            {
                Destroy(gameObject);
            }
            frame++;
        }
    }
}
