/*
 * Character riding a parent Ship. When the ship's touch flag turns true, it detaches, switches to
 * the second sprite and adds a Rigidbody2D (mass 20, no rotation, gravity 0.8) so that it falls.
 * Once it is more than 4 units below its detach height, it plays a splash, stops with zero gravity
 * and velocity, and shows the third sprite. pictures therefore needs at least three entries.
 */
using System.Collections.Generic;
using UnityEngine;
using KanKikuchi.AudioManager;

public class Marine : MonoBehaviour
{
    //マリンの画像
    public List<Sprite> pictures;
    SpriteRenderer charSprite;

    Ship ship;

    bool touch;

    float startY;
    Rigidbody2D r;
    // Start is called before the first frame update
    void Start()
    {
        charSprite = gameObject.GetComponent<SpriteRenderer>();
        ship =  transform.parent.gameObject.GetComponent<Ship>();
        charSprite.sprite = pictures[0];
    }

    void FixedUpdate()
    {
        if(ship.touch && !touch)
        {
            // touch latches, so the detach and the Rigidbody2D are added only once.
            touch = true;
            transform.parent = null;
            startY = transform.position.y;
            charSprite.sprite = pictures[1];

            r = gameObject.AddComponent(typeof(Rigidbody2D)) as Rigidbody2D;
             r.mass = 20;
             r.freezeRotation = true;
             r.gravityScale = 0.8f;
        }

        // The touch check also guarantees r has been added before it is used.
        if(startY > transform.position.y + 4 && touch)
        {
            SEManager.Instance.Play("SE/splash-big1");
            // Lowering startY makes this branch fire once, as long as the object stays above y =
            // -104.
            startY = -100;

            r.gravityScale = 0;

            r.velocity = new Vector2(0, 0);

            charSprite.sprite = pictures[2];
        }
    }
}
