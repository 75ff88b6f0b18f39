/*
 * Throws a copy of asacoco every ascFrame + 1 physics steps, with a sound only while on screen. It
 * uses a high lob until the player has ever been detected and a fast low throw after that. The
 * second picture shows for the latter half of each cycle.
 */
using System.Collections.Generic;
using UnityEngine;

public class Coco1 : MonoBehaviour
{
	public List<Sprite> pictures;

	SpriteRenderer charSprite;
	public GameObject asacoco;

	bool nearPlayer;
	public TouchCheck player;

	public int ascFrame;
	int ascCount;

	bool visible;

	void Start()
	{
		charSprite = gameObject.GetComponent<SpriteRenderer>();
		charSprite.sprite = pictures[0];
		// Starting at ascFrame makes the first physics step throw at once.
		ascCount = ascFrame;
	}

	void FixedUpdate()
	{
		if (player.IsTouch())
		{
			nearPlayer = true;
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

			if (!nearPlayer)
			{
				asao.GetComponent<Rigidbody2D>().velocity = new Vector2(-8, 20);
			}
			else
			{
				asao.GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 4);
			}
		}
	}

	void Drow()
	{
		// Integer division: with ascFrame 60, counts 0 to 29 show picture 0 and counts 30 to 60
		// show picture 1.
		if(ascCount < ascFrame/2)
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
