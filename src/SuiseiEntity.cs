/*
 * Shows the first sprite at start. On the first physics step after the shared attempt count
 * changes from its start value, it switches to the second sprite. Later changes set that same
 * sprite again.
 */
using System.Collections.Generic;
using UnityEngine;

public class SuiseiEntity : MonoBehaviour
{
    public List<Sprite> pictures;
    public List<float> offsetY;

    private int deathCount;
    private SpriteRenderer charSprite;

    // 開始処理
    private void Start()
    {
        charSprite = gameObject.GetComponent<SpriteRenderer>();
        charSprite.sprite = pictures[0];
        deathCount = StCo.deathCount;
    }

    // 物理演算の度に実行される
    private void FixedUpdate()
    {
        if (deathCount != StCo.deathCount)
        {
            deathCount = StCo.deathCount;
            charSprite.sprite = pictures[1];
        }
    }
}
