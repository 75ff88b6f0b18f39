/*
 * Records its x scale while DestroyFlg is off. Once the flag is set, it shrinks both axes by a
 * fiftieth of that recorded scale per physics step, so it is destroyed after about 50 steps.
 */
using UnityEngine;

public class BossHeart : MonoBehaviour
{
    public bool DestroyFlg;

    float scale;

    void FixedUpdate()
    {
        if (DestroyFlg)
        {
            transform.localScale = new Vector3(transform.localScale.x - scale / 50, transform.localScale.y - scale / 50, 1);
            if (transform.localScale.x <= 0)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            scale = transform.localScale.x;
        }
    }
}
