/*
 * Runs a boss fight in three phases chosen by moveStatus: patrol and jump, then rise, grow, walk
 * and shrink, then wait to be stepped on, losing one life per stomp before patrolling again. While
 * waitFrame is positive the physics step only counts it down. bufFrame1 to bufFrame4 are counters
 * that each phase reuses and zeroes when it hands over, and Update only reads this state.
 */
using System.Collections.Generic;
using UnityEngine;

public class Boss : MonoBehaviour{

    public float moveSpeed;
    public float jumpSpeed;

    public TouchCheck front;
    public TouchCheck ground;

    public GameObject animeController;

    public GameObject auraObj1;
    public GameObject auraObj2;
    public GameObject auraBurst;

    public GameObject bossHeart;

    public GameObject clearItem;

    GameObject anime;
    GameObject aura1;
    GameObject aura2;
    /// <summary>
    /// One heart per remaining life, built on the first unstomped frame of phase 3 and destroyed by
    /// Move3Reset.
    /// </summary>
    List<GameObject> bossHearts;

    Rigidbody2D rb;
    EnemyInfo enemyInfo;
    int life = 3;

    bool rightFlg;

    /// <summary>
    /// Set at spawn, then overwritten on each rising frame of phase 2, so later checks and the
    /// clear item use the x where phase 2 last began.
    /// </summary>
    float startX;
    float startY;

    int bufFrame1;
    int bufFrame2;
    int bufFrame3;
    int bufFrame4;
    int waitFrame;

    float xSpeed;
    float ySpeed;

    int animeStatus;

    int moveStatus;

    bool jumpFlg;

    // Start is called before the first frame update
    void Start()
    {


        startX = transform.position.x;
        startY = transform.position.y;

        aura1 = Instantiate(auraObj1, transform.position, transform.rotation);
        aura1.transform.parent = gameObject.transform;

        enemyInfo = GetComponent<EnemyInfo>();

        transform.localScale = new Vector3(1, 1, 1);
        
        anime = Instantiate(animeController, new Vector3(transform.position.x - 0.4f, transform.position.y, transform.position.z), transform.rotation);
        anime.transform.parent = gameObject.transform;
        anime.transform.localScale = new Vector3(1, 1, 1);

        rb = GetComponent<Rigidbody2D>();

        moveStatus = 1;
        waitFrame = 150;

        front.alwaysMove = true;
        // Jumps fire when bufFrame1 exceeds life * 25 = 75, so starting at -75 makes the first
        // jump wait 151 grounded frames instead of 76.
        bufFrame1 = -75;
    }

    private void Update()
    {
        Drow();
    }

    void FixedUpdate(){


        // Of the waits set here (150, 20, 30, 10), only the first passes 50, so the music starts
        // once, 100 frames after spawn.
        if(waitFrame == 50){
            KanKikuchi.AudioManager.BGMManager.Instance.Play("BGM/ethnic31", 1f, 0f, 1f, true, false);
        }

        if (waitFrame > 0) {
            waitFrame --;
            return;
        }


        if(moveStatus == 1)
        {
            Move1();
        }else if(moveStatus == 2)
        {

            Move2();
        }else if(moveStatus == 3)
        {

            Move3();
        }
    }

    /// <summary>
    /// Patrol: x velocity is overwritten every step, y only during a jump, so gravity acts
    /// otherwise.
    /// </summary>
    void Move1()
    {

        xSpeed = rb.velocity.x;
        ySpeed = rb.velocity.y;
        bufFrame3++;

        if (front.IsTouch())
        {
            rightFlg = !rightFlg;
        }

        if (ground.IsTouch())
        {
            bufFrame1++;
        }

        if (rightFlg)
        {
            xSpeed = moveSpeed;

            if(startX < transform.position.x && bufFrame3 > 50)
            {
                xSpeed = 0;
                bufFrame1 = 0;
                bufFrame2 = 0;
                bufFrame3 = 0;
                waitFrame = 20;
                jumpFlg = false;
                moveStatus = 2;
                // Facing left here makes the scale update below set x to 1, so phase 2 grows from
                // scale 1.
                rightFlg = !rightFlg;
            }
        }
        else
        {
            xSpeed = -moveSpeed;
        }

        // At life 3 a jump starts after 76 grounded frames and holds jumpSpeed for 21 frames; at
        // life 1 these are 26 and 11.
        if (bufFrame1 > life * 25)
        {
            bufFrame2++;
            ySpeed = jumpSpeed;

            if (!jumpFlg)
            {
                KanKikuchi.AudioManager.SEManager.Instance.Play("SE/jump");
                jumpFlg = true;
            }

            if (bufFrame2 > 5 + life * 5)
            {
                bufFrame2 = 0;
                bufFrame1 = 0;
                jumpFlg = false;
            }
        }

        transform.localScale = new Vector3(rightFlg ? -1 : 1, 1, 1);
        rb.velocity = new Vector2(xSpeed, ySpeed);
    }

    void Move2()
    {
        if(bufFrame2 < 120)
        {
            bufFrame2 ++;

            // Frames 1 to 19: physics off, rising 0.5 per frame for 9.5 units, while startX
            // follows the unchanged x.
            if(bufFrame2 < 20)
            {
                if(bufFrame2 == 1)
                {
                    KanKikuchi.AudioManager.SEManager.Instance.Play("SE/jump");
                }
                startX = transform.position.x;
                rb.simulated = false;
                transform.Translate(0, 0.5f, 0);
            }else if(bufFrame2 < 90)
            {
                if (bufFrame2 == 20)
                {
                    KanKikuchi.AudioManager.SEManager.Instance.Play("SE/BossBig1");
                }
                // Frames 20 to 89: y copies x, so both grow 0.05 per frame, from 1 to 4.5 over 70
                // frames.
                transform.localScale = new Vector3(transform.localScale.x + 0.05f, transform.localScale.x + 0.05f, 1);
            }else if(bufFrame2 == 120)
            {
                aura2 = Instantiate(auraObj2, transform.position, transform.rotation);
                aura2.transform.parent = gameObject.transform;
                aura2.transform.localScale = new Vector3(0, 0, 1);

                rb.simulated = true;
            }
        }
        else if(startX >= transform.position.x)
        {
            // At or left of startX it walks left at half speed until the front check turns it
            // right once, then walks back; passing startX moves to the next stage.
            xSpeed = rb.velocity.x;
            ySpeed = rb.velocity.y;

            if (front.IsTouch() && !rightFlg)
            {
                rightFlg = !rightFlg;

                // Negating the current scale keeps the grown size while mirroring.
                transform.localScale = new Vector3(-1 * transform.localScale.x, transform.localScale.y, 1);
            }

            if (rightFlg)
            {
                xSpeed = moveSpeed/2;
            }
            else
            {
                xSpeed = -moveSpeed/2;
            }

            if (ground.IsTouch())
            {

                // The check comes before the increment, so the sound plays on the second grounded
                // frame.
                if(bufFrame1 == 1)
                {
                    KanKikuchi.AudioManager.SEManager.Instance.Play("SE/footstep");
                }

                bufFrame1++;
            }

            // After more than 20 grounded frames, bufFrame3 holds upward velocity for 26 frames (1
            // to 26, then reset), zeroing bufFrame1 each time.
            if (bufFrame1 > 20 || bufFrame3 > 0)
            {
                bufFrame1 = 0;
                bufFrame3++;
                ySpeed = jumpSpeed;

                if(bufFrame3 > 25)
                {
                    bufFrame3 = 0;
                }
            }
        }
        else
        {
            // Past startX: stop, fall, and freeze physics once grounded.
            rightFlg = false;
            xSpeed = 0;
            ySpeed = rb.velocity.y;

            if (ground.IsTouch())
            {
                rb.simulated = false;
            }

            if (rb.simulated)
            {
                transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, 1);
            }
            else
            {
                Destroy(aura2);

                if (Mathf.Abs(transform.localScale.x) > 1)
                {
                    if (bufFrame4 == 0)
                    {
                        KanKikuchi.AudioManager.SEManager.Instance.Play("SE/BossBig2");
                    }
                    
                    bufFrame4++;
                    // Shrinks 0.05 per frame, taking about 70 frames to get from 4.5 back to 1.
                    transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) - 0.05f, transform.localScale.y - 0.05f, 1);
                }
                else
                {
                    // Phase 3 starts after a 30-frame wait with every counter cleared.
                    rb.simulated = true;
                    moveStatus = 3;
                    waitFrame = 30;
                    bufFrame1 = 0;
                    bufFrame2 = 0;
                    bufFrame3 = 0;
                    bufFrame4 = 0;

                    transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 1);
                }
            }
        }

        rb.velocity = new Vector2(xSpeed, ySpeed);
    }

    void Move3()
    {
        if (!enemyInfo.playerStepOn)
        {
            bufFrame1++;
            // Hearts sit 1.5 below and centred: offsets -1, 0 and +1 at life 3, ±0.5 at life 2,
            // and 0 at life 1.
            if (bufFrame1 == 1)
            {
                // bossHeart 生成
                bossHearts = new List<GameObject>();

                if (life == 3)
                {
                    bossHearts.Add(Instantiate(bossHeart, new Vector3(transform.position.x - 1f, transform.position.y - 1.5f, -1), transform.rotation));
                    bossHearts.Add(Instantiate(bossHeart, new Vector3(transform.position.x , transform.position.y - 1.5f, -1), transform.rotation));
                    bossHearts.Add(Instantiate(bossHeart, new Vector3(transform.position.x + 1f, transform.position.y - 1.5f, -1), transform.rotation));
                }
                else if(life == 2)
                {
                    bossHearts.Add(Instantiate(bossHeart, new Vector3(transform.position.x - 0.5f, transform.position.y - 1.5f, -1), transform.rotation));
                    bossHearts.Add(Instantiate(bossHeart, new Vector3(transform.position.x + 0.5f, transform.position.y - 1.5f, -1), transform.rotation));
                }
                else if(life == 1)
                {
                    bossHearts.Add(Instantiate(bossHeart, new Vector3(transform.position.x, transform.position.y - 1.5f, -1), transform.rotation));
                }

                aura2 = Instantiate(auraBurst, transform.position, transform.rotation);
                AuraBurst burst = aura2.GetComponent<AuraBurst>();
                // At life 3 this gives moveX -15, moveY 5 and spawnFrame 29; at life 1 it gives
                // -13, 7 and 23.
                burst.moveX = -12 - life;
                burst.moveY = 8 - life;
                burst.rightFlg = false;
                burst.spawnFrame = 20 + life * 3;

                enemyInfo.bodyHeight = 0;

                Destroy(aura1);
            }
            else if (bufFrame1 > 300)
            {
                Move3Reset();
            }
        }
        else
        {
            bufFrame2++;

            if(bufFrame2 == 1)
            {
                KanKikuchi.AudioManager.SEManager.Instance.Play("SE/stamp1");
                bossHearts[bossHearts.Count - 1].GetComponent<BossHeart>().DestroyFlg = true;
                life--;

                // Each lost life raises moveSpeed by 2, lowers jumpSpeed by 1 and shortens Move1's
                // jump thresholds, which scale with life.
                moveSpeed += 2;
                jumpSpeed--;

                if (life == 0)
                {
                    // bufFrame3 was zeroed when phase 3 began, so the stamp sound plays a second
                    // time on this frame.
                    if (bufFrame3 == 0)
                    {
                        KanKikuchi.AudioManager.SEManager.Instance.Play("SE/stamp1");
                    }
                    bufFrame3++;
                    // With a trigger collider the boss no longer collides, so after the upward
                    // launch of 10 it falls freely.
                    GetComponent<BoxCollider2D>().isTrigger = true;
                    rb.velocity = new Vector2(0, 10);
                    return;
                }

            }
            else if(bufFrame2 > 100)
            {
                // 100 frames after the stomp it resets for another round, or on the last life it
                // drops the clear item and removes itself.
                if(life > 0)
                {
                    enemyInfo.playerStepOn = false;
                    Move3Reset();
                }
                else
                {
                    // Placed at the last phase-2 startX and at the spawn y plus 1.
                    Instantiate(clearItem, new Vector3(startX, startY + 1, 1), transform.rotation);
                    Destroy(gameObject);
                }

            }
        }
    }

    /// <summary>
    /// Returns to phase 1 facing left after a 10-frame wait, restoring aura1 and clearing the
    /// hearts; life, moveSpeed and jumpSpeed keep their changed values.
    /// </summary>
    void Move3Reset()
    {
        aura1 = Instantiate(auraObj1, transform.position, transform.rotation);
        aura1.transform.parent = gameObject.transform;

        enemyInfo.bodyHeight = 10;

        bufFrame1 = 0;
        bufFrame2 = 0;
        bufFrame3 = 0;

        moveStatus = 1;
        waitFrame = 10;
        rightFlg = false;
        foreach(GameObject bh in bossHearts)
        {
            Destroy(bh);
        }
        bossHearts = null;

        front.IsTouch();
    }

    /// <summary>
    /// Picks an animation by priority, stomped over airborne over moving, and messages the
    /// controller only when the choice changes; xSpeed is whatever the last physics step left.
    /// </summary>
    void Drow()
    {
        int status = 0;

        if (enemyInfo.playerStepOn)
        {
            status = 3;
            //ダメージアニメ
        }else if (!ground.IsTouch())
        {
            status = 2;
            //ジャンプアニメ
        }else if(System.Math.Abs(xSpeed) > 0.1)
        {
            status = 1;
            //移動アニメ
        }
        if(animeStatus != status)
        {
            anime.SendMessage("PlayAnime", status);
            animeStatus = status;
        }
    }

    /// <summary>
    /// Only sets the flag; the other enemy's own code, such as Ebf's Death check, reacts to it.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "EnemyBody" )
        {
            coll.gameObject.GetComponent<EnemyInfo>().deathFlg = true;
        }
    }
}
