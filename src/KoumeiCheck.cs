/*
 * Hidden-block trigger. On a physics step where the bottom sensor touches, jumpNowFlg is set and
 * the upper sensor does not touch, it spawns hatenaBlock in its place and hatenaCoin 1.6 units
 * higher at z + 1. It then calls StCo.GetCoin and destroys itself.
 */
using UnityEngine;

public class KoumeiCheck : MonoBehaviour
{
    public TouchCheck upper;
    public TouchCheck bottom;
    public GameObject hatenaBlock;
    public GameObject hatenaCoin;

    [HideInInspector]
    public bool jumpNowFlg;

    bool isUpper;
    bool isBottom;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        isUpper = upper.IsTouch();
        isBottom = bottom.IsTouch();

        if(isBottom && jumpNowFlg && !isUpper)
        {
            Instantiate(hatenaBlock, transform.position, transform.rotation);
            Instantiate(hatenaCoin, new Vector3(transform.position.x, transform.position.y + 1.6f, transform.position.z + 1), transform.rotation);
            StCo.GetCoin();
            Destroy(gameObject);
        }
    }
}
