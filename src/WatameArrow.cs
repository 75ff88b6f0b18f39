/*
 * Moves along its local x by moveSpeed per step and draws a line from its start to its current
 * position. On hitting the Player it reparents onto them, turns off their keyInput and sets its
 * Watame parent's hit flag. Hitting a Block, Hatena or EnemyBody stalls it instead. It restores
 * input and destroys itself once it passes back beyond its start x, after 100 hooked steps, or on
 * touching a Watame.
 */
using UnityEngine;

public class WatameArrow : MonoBehaviour {
	[HideInInspector]
	public bool rightFlg = true;
	public float moveSpeed;
	bool hit;
	float startX;
	float startY;
	Player player;
	int hitFlame;
	int shotFlame;
	LineRenderer lRend;
	bool block;

	void Start() {
		startX = transform.position.x;
		startY = transform.position.y;
		lRend = GetComponent<LineRenderer>();
		lRend.startWidth = 0.08f;
		lRend.endWidth = 0.08f;
		lRend.SetPosition(0, new Vector3(startX, startY, 0));
		lRend.SetPosition(1, new Vector3(startX, startY, 0));
	}

	void FixedUpdate() {
		Move();
		lRend.SetPosition(1, new Vector3(transform.position.x, transform.position.y, 0));
	}

	void Move() {
		if (!hit) {
			shotFlame ++;
			if(block)
			{
				// Blocked, it stops and its counter rises 11 per step, so it disappears within at
				// most ten steps.
				shotFlame += 10;
			}
			if (shotFlame > 100) {
				Destroy(gameObject);
			}
			if (!block) {
				transform.Translate(moveSpeed, 0, 0);
			}

		}
		else {
			hitFlame++;
			// While hooked, pulls its parent, now the player, back toward the shooter at a fixed 40
			// units per second.
			transform.parent.GetComponent<Rigidbody2D>().velocity = new Vector2((rightFlg ? 1 : - 1) * 40, 0);

			if (transform.position.x < startX && !rightFlg || transform.position.x > startX && rightFlg || hitFlame > 100) {
				player.keyInput = true;
				Destroy(gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (!hit) {
			if (coll.gameObject.tag == "Player") {
				hit = true;
				transform.parent.GetComponent<Watame>().hit = true;
				// Reparenting makes transform.parent the player from here on, which the hooked
				// branch of Move relies on.
				transform.parent = coll.gameObject.transform;
				player = transform.parent.GetComponent<Player>();
				player.keyInput = false;
				KanKikuchi.AudioManager.SEManager.Instance.Play("SE/KenHit");
			}
			else if (coll.gameObject.tag == "Block" || coll.gameObject.tag == "Hatena" || coll.gameObject.tag == "EnemyBody") {
				block = true;
			}
		}
		else {
			if (coll.gameObject.tag == "Watame") {
				player.keyInput = true;
				Destroy(gameObject);
			}
		}
	}
}
