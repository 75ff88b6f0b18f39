using System.Collections.Generic;
using UnityEngine;

public class GoalSprite : MonoBehaviour
{
    public List<Sprite> pictures;
    private SpriteRenderer charSprite;
    // Start is called before the first frame update
    void Start()
    {
        charSprite = gameObject.GetComponent<SpriteRenderer>();
        // StCo.selectMap indexes pictures directly; it must be below pictures.Count or this
        // throws.
        charSprite.sprite = pictures[StCo.selectMap];
    }
}
