/*
 * Walking bomb. It walks at moveSpeed in its facing direction and turns around when the front
 * sensor touches. Contact with the playerTouch sensor lights the fuse. From then on Move stops
 * driving it, and the counter runs each physics step until it exceeds BomFrame, which spawns
 * explosionPrefab and pops the death object. A stomp kills it without an explosion, and deathFlg
 * only advances the fuse.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class HtnWalkBom : MonoBehaviour
{
    //移動速度
    public float moveSpeed;
    //爆発するまでの時間
    public int BomFrame;
    //前方側の当たり判定
    public TouchCheck front;
    //Playerに触れた判定
    public TouchCheck playerTouch;
    //死亡エフェクト
    public GameObject explosionPrefab;


    //コンポーネント
    Rigidbody2D rb;
    EnemyInfo enemyInfo;


    //爆発するまでの時間計測
    int bomCount;

    // Start is called before the first frame update
    void Start()
    {
        //コンポーネント取得
        rb = GetComponent<Rigidbody2D>();
        enemyInfo = GetComponent<EnemyInfo>();
        enemyInfo.anim = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        // Move runs before Bom, so on the step the fuse lights the enemy still walks once more.
        if (Death()) return;
        Move();
        Bom();
        Drow();
    }

    //移動処理
    void Move()
    {
        // Once the fuse is lit, velocity is no longer set here and is left to physics.
        if (bomCount > 0) return;
        float x = rb.velocity.x;
        float y = rb.velocity.y;

        //前方に当たり判定が反応したら画像切り替え
        if (front.IsTouch()) enemyInfo.SetRight(!enemyInfo.GetRight());

        //画像左右判定
        if (enemyInfo.GetRight()) x = moveSpeed;
        else x = -moveSpeed;
        rb.velocity = new Vector2(x, y);
    }

    //画像変更
    void Drow()
    {
        // Shows the "bom" state for as long as the fuse is lit.
        if(bomCount == 0) enemyInfo.anim.SetBool("bom", false);
        else enemyInfo.anim.SetBool("bom", true);
    }

    //爆発処理
    void Bom()
    {
        // Once lit, the fuse keeps counting even after the player sensor stops touching.
        if (playerTouch.IsTouch() || bomCount > 0)
        {
            bomCount++;

            if (bomCount > BomFrame)
            {
                Instantiate(explosionPrefab, transform.position, Quaternion.identity);
                enemyInfo.DeathPop();
            }
        }
    }

    //死亡処理
    private bool Death()
    {
        if (enemyInfo.playerStepOn)
        {
            SEManager.Instance.Play("SE/stamp1");
            StCo.StampEnemy();
            enemyInfo.DeathPop();
            return true;
        }

        if (enemyInfo.deathFlg)
        {
            // Same fuse shortcut as the stomp-free death path: with BomFrame 60 the count jumps to
            // 55 and the explosion follows six steps later.
            if (bomCount < BomFrame - 5) bomCount = BomFrame - 5;
            return false;
        }
        return false;
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Abyss")
        {
            Destroy(gameObject);
        }
    }
}
