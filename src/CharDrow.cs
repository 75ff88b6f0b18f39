/*
 * Shows the sprite from pictures at index select and scales the object to pictureSize in X and Y
 * at start. Each physics step it swaps the sprite only when select differs from the last applied
 * index.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharDrow : MonoBehaviour
{
    // 変数（パブリック）
    public List<Sprite> pictures; // キャラクター表示モーションの配列
    public float pictureSize; // 画像のサイズ
    public int select; // どの表示モーションを選択するか

    // 変数（プライベート）
    private SpriteRenderer charSprite; // キャラクター表示用の画像
    private int selectBuf; // selectのバッファ
    
    // 開始処理
    private void Start()
    {
        charSprite = gameObject.GetComponent<SpriteRenderer>();
        selectBuf = select;
        charSprite.sprite = pictures[selectBuf];
        transform.localScale = new Vector3(pictureSize, pictureSize, 1);
    }

    // 物理演算の度に実行
    private void FixedUpdate()
    {
        if (selectBuf != select)
        {
            charSprite.sprite = pictures[select];
            selectBuf = select;
        }
    }
}
