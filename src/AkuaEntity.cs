/*
 * Mirrors the parent Akua's bomStep on a sprite. Whenever the step changes, it shows that step's
 * picture, sets its height from the start position, and spawns or removes objects for steps 0, 1
 * and 5.
 */
using System.Collections.Generic;
using UnityEngine;

public class AkuaEntity : MonoBehaviour{

    public List<Sprite> pictures;
    public List<float> offsetY;

    public GameObject bom;
    public GameObject aura;
    public GameObject death;

    Akua akua;

    int step;

    SpriteRenderer charSprite;

    float x;
    float y;

    void Start(){


        charSprite = gameObject.GetComponent<SpriteRenderer>();

        akua = transform.parent.gameObject.GetComponent<Akua> ();

        x = transform.position.x;
        y = transform.position.y;

        // No sprite is drawn until the first change; both step values start at 0, so that first
        // change is to step 1.
        charSprite.sprite = null;
    }

    void FixedUpdate(){

        if(akua.bomStep != step)
        {

            step = akua.bomStep;

            // pictures and offsetY are indexed by step, so both need entries 0 to 5.
            charSprite.sprite = pictures[step];
            // The offset is applied to the stored start y, so it does not build up across steps.
            transform.position = new Vector3(x, y + offsetY[step], transform.position.z);

            // Step 0 only fires when Akua returns to 0 at frame 200, because the initial 0 never
            // counts as a change.
            if (step == 0)
            {
                GameObject b = Instantiate(bom, new Vector3(transform.position.x + 0.3f, transform.position.y - 1.2f, transform.position.z -1), transform.rotation);
                b.transform.parent = gameObject.transform;
            }
            else if(step == 1)
            {
                gameObject.tag = "Trap";
                KanKikuchi.AudioManager.SEManager.Instance.Play("SE/magic1");
                GameObject a = Instantiate(aura, new Vector3(transform.position.x - 0.2f , transform.position.y, transform.position.z + 1), transform.rotation);
                a.transform.parent = gameObject.transform;
            }
            else if (step == 5)
            {
                Instantiate(death, new Vector3(transform.position.x , transform.position.y , transform.position.z - 1), transform.rotation);
                // Destroying itself also ends its polling of the parent.
                Destroy(gameObject);
            }
        }

    }
}
