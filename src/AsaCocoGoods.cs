/*
 * Shows a random sprite from pictures at start and destroys its object when it overlaps a Block or
 * Hatena collider.
 */
using System.Collections.Generic;
using UnityEngine;

public class AsaCocoGoods : MonoBehaviour
{
    public int info;
    public List<Sprite> pictures;

    SpriteRenderer charSprite;
    void Start()
    {
        charSprite = gameObject.GetComponent<SpriteRenderer>();
        // An empty list makes this index throw.
        charSprite.sprite = pictures[Random.Range(0, pictures.Count)];
    }


    void FixedUpdate()
    {
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Block" || coll.gameObject.tag == "Hatena")
        {
            Destroy(gameObject);
        }
    }
}
