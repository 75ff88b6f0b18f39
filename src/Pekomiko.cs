/*
 * Two-character enemy that walks, turning at walls and ledges, and throws a pkmkGoods projectile
 * each time its counter passes throwFrame. Every turn makes it faster and more aggressive: move
 * speed rises by 12, throw speed by 4, and the throw interval is halved. Touching a "Stone"
 * trigger starts a slide that frees rotation and later sets deathFlg. Death then splits it into
 * mkDeath and pkrDeath pieces flung away in its facing direction. pictures needs four entries.
 */
using System.Collections.Generic;
using UnityEngine;
using KanKikuchi.AudioManager;

public class Pekomiko : MonoBehaviour
{
    //移動速度
    public float moveSpeed;

    //地面判定
    public TouchCheck ground;
    //落ち判定
    public TouchCheck fall;
    //前方判定
    public TouchCheck front;

    public List<Sprite> pictures;

    public int throwFrame;

    public GameObject pkmkGoods;
    public GameObject pkrDeath;
    public GameObject mkDeath;

    SpriteRenderer charSprite;

    Rigidbody2D rb;
    EnemyInfo enemyInfo;
    bool rightFlg;

    /// <summary>
    /// Steps since the last throw, also used to pick the sprite for the wind-up half.
    /// </summary>
    int throwCount;
    bool visible;

    int walkFrame;

    /// <summary>
    /// Zero means not sliding. Once the Stone trigger sets it to 1, it counts up every step.
    /// </summary>
    int slipFrame;

    /// <summary>
    /// Starting horizontal speed of each throw, raised on every turn.
    /// </summary>
    int throwSpeed = 13;

    // Start is called before the first frame update
    void Start()
    {
        charSprite = gameObject.GetComponent<SpriteRenderer>();
        charSprite.sprite = pictures[0];
        //コンポーネント取得
        rb = GetComponent<Rigidbody2D>();
        enemyInfo = GetComponent<EnemyInfo>();
        front.alwaysMove = true;
    }

    void FixedUpdate()
    {
        if (Death()) return;
        Move();
        Throw();
        Drow();
    }

    //移動処理
    void Move()
    {
        float x = rb.velocity.x;
        float y = rb.velocity.y;

        // While sliding, turns are skipped, so speed and throw settings stop changing. The count
        // starts at 1 and passes 25 on the 25th Move, which sets deathFlg for Death to act on the
        // next step.
        if(slipFrame > 0) 
        {
            rb.freezeRotation = false;
            slipFrame++;
            if (slipFrame > 25) enemyInfo.deathFlg = true;
        }
        else if (front.IsTouch() || (ground.IsTouch() && !fall.IsTouch()))
        {
            enemyInfo.SetRight(!enemyInfo.GetRight());
            moveSpeed += 12;
            throwSpeed += 4;
            // Integer halving: 60 goes to 30, 15, 7, 3, 1 and then 0. At 0 every step passes the
            // check in Throw, so it throws each step.
            throwFrame /= 2;
        }

        //画像左右判定
        if (enemyInfo.GetRight()) x = moveSpeed;
        else x = -moveSpeed;

        //地面にいないときは歩行速度を半分に
        if (!ground.IsTouch()) x /= 2;

        rb.velocity = new Vector2(x, y);
    }

    void Throw()
    {
        throwCount++;
        if(throwCount > throwFrame)
        {
            throwCount = 0;
            // Spawns one unit above its local position at z = 1, at quarter scale.
            GameObject o = Instantiate(pkmkGoods, new Vector3(transform.localPosition.x, transform.localPosition.y + 1, 1), Quaternion.identity);
            o.transform.localScale = new Vector3(0.25f, 0.25f, 0);
            // Throws up at 20 and forward at throwSpeed, for example 13 to the right or -13 to the
            // left.
            o.GetComponent<Rigidbody2D>().velocity = new Vector3(enemyInfo.GetRight() ? throwSpeed : -1 * throwSpeed, 20, 0);

            // The sound plays only while the renderer is seen by a camera, as tracked by
            // OnBecameVisible and OnBecameInvisible.
            if (visible) SEManager.Instance.Play("SE/defense1");
        }
    }

    //画像変更
    void Drow()
    {
        walkFrame++;
        // walkFrame cycles through 0 to 40. Values 21 to 40 use pictures 0 or 2, and 0 to 20 use
        // pictures 1 or 3.
        if (walkFrame > 40) walkFrame = 0;

        if (walkFrame > 20)
        {
            // With throwFrame 60, sprite 0 shows while throwCount is under 30 and sprite 2 after
            // that.
            if (throwCount < throwFrame / 2) charSprite.sprite = pictures[0];
            else charSprite.sprite = pictures[2];
        }
        else
        {
            if (throwCount < throwFrame / 2) charSprite.sprite = pictures[1];
            else charSprite.sprite = pictures[3];
        }
    }
   
    //死亡処理
    private bool Death()
    {
        if(enemyInfo.deathFlg)
        {
            bool right = enemyInfo.GetRight();
            
            Quaternion r = transform.rotation;
            // Here the 180° turn is applied when facing left.
            if (!right) r *= Quaternion.Euler(0, 180, 0);

            // mkDeath appears 3 units ahead in the facing direction at z = 0, and pkrDeath appears
            // in place. They are launched at (±8, 8) and (±5, 5).
            GameObject o = Instantiate(mkDeath,new Vector3(transform.localPosition.x + (right ? 3 : -3), transform.localPosition.y, 0), r);
            o.transform.localScale = new Vector3(enemyInfo.GetScale(), enemyInfo.GetScale(), 0);
            GameObject o2 = Instantiate(pkrDeath, transform.position, r);
            o2.transform.localScale = new Vector3(enemyInfo.GetScale(), enemyInfo.GetScale(), 0);
            if (!right)
            {
                o.GetComponent<Rigidbody2D>().velocity = new Vector2(-8, 8);
                o2.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 5);
            }
            else
            {
                o.GetComponent<Rigidbody2D>().velocity = new Vector2(8, 8);
                o2.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 5);
            }
            Destroy(gameObject);
            return true;
        }
        return false;
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Abyss")
        {
            Destroy(gameObject);
        }
        else if (coll.gameObject.tag == "Stone" && slipFrame == 0)
        {
            SEManager.Instance.Play("SE/kungfu_wind1");
            slipFrame = 1;
            moveSpeed += 2;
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
