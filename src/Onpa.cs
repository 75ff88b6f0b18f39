/*
 * Travels horizontally at moveSpeed, leftward unless SetRight set rightFlg, with vertical velocity
 * held at zero. It destroys itself while overlapping anything tagged Block or Hatena.
 */
using UnityEngine;

public class Onpa : MonoBehaviour
{

	public float moveSpeed;
	float objScale = 1f;
	Rigidbody2D rb;
	bool rightFlg;

	void Start() {
		rb = GetComponent<Rigidbody2D>();
	}

	void FixedUpdate() {
		Move();
	}

	void Move() {
		float xSpeed = rb.velocity.x;

		if (!rightFlg) {
			xSpeed = -moveSpeed;
		}
		else {
			xSpeed = moveSpeed;
		}

		rb.velocity = new Vector2(xSpeed, 0);
	}

	void OnTriggerStay2D(Collider2D coll) {
		if (coll.gameObject.tag == "Block" || coll.gameObject.tag == "Hatena") {
			Destroy(gameObject);
		}
	}

	void SetRight(bool right) {
		rightFlg = right;
	}
	void SetScale(float scale) {
		objScale = scale;
	}
}
