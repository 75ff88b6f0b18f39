/*
 * On spawn, launches at 42 up and 9 toward EnemyInfo's facing, tilted 42 degrees that way. Each
 * physics step it rotates back 0.7 degrees, and it destroys itself once the counter passes 400.
 */
using UnityEngine;

public class Gura : MonoBehaviour {

    int count = 0;
    Rigidbody2D rb;
    EnemyInfo enemyInfo;

    // Start is called before the first frame update
    void Start() {
        rb = GetComponent<Rigidbody2D>();
        enemyInfo = GetComponent<EnemyInfo>();
        rb.velocity = new Vector3(enemyInfo.GetRight() ? 9 : -9, 42, 0);
        transform.Rotate(new Vector3(0, 0, enemyInfo.GetRight() ? 42 : -42));
        KanKikuchi.AudioManager.SEManager.Instance.Play("SE/splash-big1");
    }

    private void FixedUpdate() {
        if (count > 400) {
            Destroy(gameObject);
        }
        count++;
        transform.Rotate(new Vector3(0, 0, enemyInfo.GetRight() ? -0.7f : 0.7f));
    }

}
