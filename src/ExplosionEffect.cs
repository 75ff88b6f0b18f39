/*
 * Plays the explosion sound at start and sets deathFlg on every EnemyBody it overlaps. It destroys
 * itself once count passes 25, on its 26th physics step.
 */
using KanKikuchi.AudioManager;
using UnityEngine;

public class ExplosionEffect : MonoBehaviour
{
    int count;

    // Start is called before the first frame update
    void Start()
    {
        SEManager.Instance.Play("SE/explosion");
    }

    void FixedUpdate()
    {
        count++;
        if (count > 25)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "EnemyBody")
        {
            coll.gameObject.GetComponent<EnemyInfo>().deathFlg = true;
        }
    }
}
