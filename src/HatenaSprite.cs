using System.Collections.Generic;
using UnityEngine;

public class HatenaSprite : MonoBehaviour {

    public List<Sprite> pictures;

    SpriteRenderer charSprite;

    // Start is called before the first frame update
    void Start() {
        charSprite = gameObject.GetComponent<SpriteRenderer>();
        // Picks one of the first four sprites, so the list must hold at least four entries.
        charSprite.sprite = pictures[Random.Range(0, 4)];
    }


}
