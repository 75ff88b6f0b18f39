/*
 * Child sprite that follows its parent Rusia's rsaStep. Whenever the step changes, it shows
 * pictures[step] and moves to its start position raised by offsetY[step]. Both lists need entries
 * up to the highest step reached, which is index 3.
 */
using System.Collections.Generic;
using UnityEngine;

public class RusiaEntity : MonoBehaviour
{
    public List<Sprite> pictures;
    public List<float> offsetY;

    Rusia rusia;

    int step;
    SpriteRenderer charSprite;

    float x;
    float y;
    // Start is called before the first frame update
    void Start()
    {
        charSprite = gameObject.GetComponent<SpriteRenderer>();
        rusia = transform.parent.gameObject.GetComponent<Rusia>();

        // Caching the start position makes each offset absolute instead of adding up over steps.
        x = transform.position.x;
        y = transform.position.y;

    }

    void FixedUpdate()
    {
        // step starts at 0, so nothing is applied until rsaStep first moves away from 0.
        if(rusia.rsaStep != step)
        {
            step = rusia.rsaStep;
            charSprite.sprite = pictures[step];

            transform.position = new Vector3(x, y + offsetY[step], transform.position.z);
        }
    }
}
