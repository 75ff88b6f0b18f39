/*
 * Walks at moveSpeed, reversing whenever the front check reports a touch, with vertical velocity
 * pinned to 0. Each step it first checks for a stomp or for a deathFlg set elsewhere (for example
 * by Boss). If either is set, it hands off to EnemyInfo.DeathPop and skips movement.
 */
using UnityEngine;

public class Ebf : MonoBehaviour{

	public float moveSpeed;
	public TouchCheck front;
	Rigidbody2D rb;
	EnemyInfo enemyInfo;

	void Start(){
		enemyInfo = GetComponent<EnemyInfo>();
		enemyInfo.anim = GetComponent<Animator>();
		rb = GetComponent<Rigidbody2D>();

	}

	void FixedUpdate() {
		if (Death())
		{
			return;
		}

		Move();
		Drow();
	}

	void Move(){
		float xSpeed = rb.velocity.x;

		if (front.IsTouch())
		{
			enemyInfo.SetRight(!enemyInfo.GetRight());
		}

		if (enemyInfo.GetRight())
		{
			xSpeed = moveSpeed;
		}
		else
		{
			xSpeed = -moveSpeed;
		}
		rb.velocity = new Vector2(xSpeed, 0);
	}
	void Drow()
	{

	}
	bool Death() {
		if (enemyInfo.playerStepOn)
		{
			KanKikuchi.AudioManager.SEManager.Instance.Play("SE/stamp1");
			StCo.StampEnemy();
			enemyInfo.DeathPop();
			return true;
		}
		if (enemyInfo.deathFlg)
		{
			enemyInfo.DeathPop();
			return true;
		}
		return false;
	}

	void OnTriggerStay2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "Abyss")
		{
			Destroy(gameObject);
		}
	}
}
