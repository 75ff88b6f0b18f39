/*
 * Throws a copy of asacoco every ascFrame + 1 physics steps, choosing its velocity from which
 * detector last reported a touch. Otherwise it draws and sounds as Coco1 does.
 */
using System.Collections.Generic;
using UnityEngine;

public class Coco2 : MonoBehaviour
{
	public List<Sprite> pictures;

	SpriteRenderer charSprite;
	public GameObject asacoco;

	/// <summary>
	/// 0 means no detection yet, 1 means player1 and 2 means player2. It keeps the last value seen,
	/// and player2 wins if both touch in the same step.
	/// </summary>
	int nearPlayer;
	public TouchCheck player1;
	public TouchCheck player2;

	public int ascFrame;
	int ascCount;

	bool visible;

	void Start()
	{
		charSprite = gameObject.GetComponent<SpriteRenderer>();
		charSprite.sprite = pictures[0];
		ascCount = ascFrame;
	}

	void FixedUpdate()
	{

		if (player1.IsTouch())
		{
			nearPlayer = 1;
		}
		if (player2.IsTouch()) 
		{
			nearPlayer = 2;
		}
		AsaCoco();
		Drow();
	}
	void AsaCoco()
	{
		ascCount++;

		if (ascCount > ascFrame)
		{

			ascCount = 0;
			GameObject asao = Instantiate(asacoco, new Vector3(transform.localPosition.x, transform.localPosition.y, 1), Quaternion.identity);
			asao.transform.localScale = new Vector3(1, 1, 0);

			if (visible)
			{
				KanKikuchi.AudioManager.SEManager.Instance.Play("SE/defense1");
			}

			if (nearPlayer == 0)
			{
				asao.GetComponent<Rigidbody2D>().velocity = new Vector2(-8, 20);
			}
			else if(nearPlayer == 1)
			{
				asao.GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 4);
			}else if(nearPlayer == 2)
			{
				// Unlike the other two cases, this throw goes rightward.
				asao.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 15);
			}
		}
	}

	void Drow()
	{
		if (ascCount < ascFrame / 2)
		{
			charSprite.sprite = pictures[0];
		}
		else
		{
			charSprite.sprite = pictures[1];
		}
	}

	private void OnBecameVisible()
	{
		visible = true;
	}

	private void OnBecameInvisible()
	{
		visible = false;
	}

}
