/*
 * Moves at a fixed velocity and, every spawnFrame physics steps, spawns a random prefab from enemy
 * at its own pose. It sends each spawned prefab the right flag and a scale of 1. It destroys
 * itself on touching a Block or Hatena collider.
 */
using System.Collections.Generic;
using UnityEngine;

public class AuraBurst : MonoBehaviour
{
    public List<GameObject> enemy;
    public float moveX;
    public float moveY;
    public int spawnFrame;
    public bool rightFlg;

    Rigidbody2D rb;
    int frame;
    GameObject en;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void FixedUpdate()
    {
        Move();
        Spawn();
    }

    void Move()
    {
        rb.velocity = new Vector2(moveX, moveY);
    }

    void Spawn()
    {
        frame++;
        // Compared by equality after the increment, so a spawnFrame of 0 or below never matches
        // and nothing spawns.
        if (spawnFrame == frame)
        {
            frame = 0;
            en = Instantiate(enemy[Random.Range(0, enemy.Count)], transform.position, transform.rotation);
            en.SendMessage("SetRight", rightFlg);
            en.SendMessage("SetScale", 1);
        }
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Block" || coll.gameObject.tag == "Hatena")
        {
            Destroy(gameObject);
        }
    }
}
