/*
 * Once the parent Akua reaches bomStep 4, latches and slides right 0.66 per step, spawning a bom
 * every 15 frames.
 */
using UnityEngine;

public class TNTFall : MonoBehaviour{

    public GameObject bom;

    public bool bomFlg;

    int frame;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if(transform.parent.gameObject.GetComponent<Akua>().bomStep == 4)
        {
            bomFlg = true;
        }

        if(bomFlg)
        {
            transform.Translate(0.66f, 0, 0);

            if(frame % 15 == 0)
            {
                Instantiate(bom, transform.position, transform.rotation);
            }

            // frame stops at 100, which is not a multiple of 15, so spawning ends after 7 bombs
            // (frames 0 to 90) while the sliding continues.
            if(frame < 100)
            {
                frame ++;
            }
        }


    }
}
