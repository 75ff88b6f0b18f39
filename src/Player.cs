/*
 * Drives the player each fixed step: death and clear flags are handled first, then the ground and
 * ceiling sensors are read and arrow-key movement and a held-Space jump are applied. Collision and
 * trigger callbacks mostly set flags or notify other objects (stomped enemies, question blocks,
 * moving Mino), and the next fixed step acts on those flags. Drawing is handed to a spawned child
 * animation object through SendMessage, updated every frame in Update. Death and clear both report
 * to StCo and destroy the player.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class Player : MonoBehaviour
{
    public float moveSpeed;     //横の動くスピード
    public float jumpSpeed;     //ジャンプ力
    public int jumpFlameLimit;  //ジャンプ可能フレーム
    public TouchCheck ground;   //地面判定用オブジェクト
    public TouchCheck head;     //天井判定用オブジェクト
    public GameObject animeController;
    [HideInInspector]
    public int injectionFlame;//上昇フレーム追加用
    [HideInInspector]
    public bool keyInput = true;//自由に動かせるか
    private bool rightFlg = true;   //trueで右向き
    private GameObject anime;   //描画用オブジェクト
    private Rigidbody2D rb;
    private BoxCollider2D boxCol;
    /// <summary>
    /// Counts rising steps: 0 means grounded and ready to jump, and jumpFlameLimit means no more
    /// rise is allowed.
    /// </summary>
    private int jumpFlame;//ジャンプしている時間
    private bool isGround;//地面に接地したか
    private bool isHead;//天井に接地したか
    private float xSpeed;//X座標速度
    private float ySpeed;//Y座標速度
    private bool deathFlg;//死んだかどうか
    private bool clearFlg;//クリアしたかどうか
    /// <summary>
    /// Last status sent to the animation object: 0 idle, 1 moving on the ground, 2 airborne or
    /// rising.
    /// </summary>
    private int animeStatus;//落下中1、ジャンプ中2、待機中0のどれか
    /// <summary>
    /// Steps since the last OnCollisionStay2D call. A landing only resets jumpFlame while this is
    /// below jumpFlameLimit.
    /// </summary>
    private int collFrame;//当たり判定後F数

    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;   // 60FPS指定
        
        rightFlg = true;
        transform.localScale = new Vector3(1, 1, 1);


        //アニメーション描画用のオブジェクト生成
        anime = Instantiate(animeController, new Vector3(transform.position.x - 0.4f, transform.position.y, transform.position.z), transform.rotation);
        //生成オブジェクトを子にすることで主人公の動きに追従させる
        anime.transform.parent = this.gameObject.transform;
        //描画用オブジェクトを縮小主人公の向きを変えてもスケールが反映しないようにする
        anime.transform.localScale = new Vector3(1, 1, this.transform.localScale.z);

        //コンポーネント初期化
        rb = this.GetComponent<Rigidbody2D>();
        boxCol = this.GetComponent<BoxCollider2D>();

        //初期化
        jumpFlame = jumpFlameLimit;
        // The start position comes from StCo.startX/startY. jumpFlame was just set to the limit,
        // so Space cannot lift the player until a landing resets it to 0.
        this.transform.position = new Vector2(StCo.startX, StCo.startY);

    }

    // Update is called once per frame
    void Update()
    {
        // Runs per frame so the animation follows the latest isGround, jumpFlame and xSpeed set in
        // FixedUpdate.
        Drow();
    }

    void FixedUpdate()
    {
        // Death and Clear each destroy this object and return true, so sensing and movement are
        // skipped for that step. If both flags are set, death wins.
        if (Death())//死亡処理
            return;

        if (Clear())//クリア処理
            return;

        isGround = ground.IsTouch();//地面と接触しているか感知
        if (isGround)
            head.isTouch = false;//接地しているなら天井を未接触にしてジャンプを感知できるようにする

        isHead = head.IsTouch();//天井と接触しているか感知

        Move();//移動処理
    }

    /// <summary>
    /// 移動のメイン関数
    /// </summary>
    void Move()
    {
        // Starts from the current physics velocity, so gravity's effect on y and any horizontal
        // drift carry over unless input overrides them.
        xSpeed = rb.velocity.x;
        ySpeed = rb.velocity.y;

        if (Input.GetKey(KeyCode.LeftArrow) && keyInput)
        {//左矢印が押されたら
            rightFlg = false;
            xSpeed = -moveSpeed;
        }
        else if (Input.GetKey(KeyCode.RightArrow) && keyInput)
        {//右矢印が押されたら
            rightFlg = true;
            xSpeed = moveSpeed;
        }
        else if (xSpeed != 0 && isGround)
        {//プレイヤーの左右の動きを少しずつ減速
            // With no arrow held on the ground, x speed shrinks to two thirds each step, e.g. 6,
            // 4, 2.67, nearing but not reaching 0. In the air there is no damping.
            xSpeed = xSpeed * 2 / 3;
        }
        //プレイヤーの向きを動いている方向に
        transform.localScale = new Vector3((rightFlg ? -1 : 1), 1, 1);

        // collFrame is raised before the landing check and set to 0 by OnCollisionStay2D. x scale
        // was just set to -1 facing right and 1 facing left.
        collFrame++;//地面判定をされていないフレーム数

        // A ground touch resets the jump only if some collision was felt within the last
        // jumpFlameLimit steps.
        if (isGround && collFrame < jumpFlameLimit)
        {//着地
            jumpFlame = 0;//ジャンプ時間を0に
        }
        if (isHead)
        {//天井に接触
            // Hitting the ceiling ends the rise at once.
            jumpFlame = jumpFlameLimit;//ジャンプ時間をlimitに
        }

        //上昇時間の処理
        if (Input.GetKey(KeyCode.Space) && keyInput && jumpFlame < jumpFlameLimit)
        {//space押している間
            // This sees 1 on the second rising step, because the first one advances jumpFlame from
            // 0.
            if (jumpFlame == 1)
            {//最初の1フレーム
                SEManager.Instance.Play("SE/jump");
            }
            // Rise speed is a constant jumpSpeed each held step, so jump height grows with how
            // long Space is held, up to jumpFlameLimit steps plus any injectionFlame.
            ySpeed = jumpSpeed;
            if (injectionFlame > 0)//フレーム追加用変数管理
                injectionFlame--;
            else
                jumpFlame++;
        }
        else if (!isGround)
        {//空中でspaceを離したら
            // Releasing Space in the air caps jumpFlame, so the rise cannot resume until the next
            // landing. On the ground a release leaves jumpFlame at 0.
            jumpFlame = jumpFlameLimit;
            injectionFlame = 0;
        }

        //プレイヤーに合わせた数字を代入
        rb.velocity = new Vector2(xSpeed, ySpeed);
    }

    /// <summary>
    /// プレイヤーの描画
    /// </summary>
    private void Drow()
    {
        // Status becomes 2 when airborne or jumpFlame is above 0, 1 when grounded with |xSpeed|
        // over 0.1, else 0. A message is sent only when it changes.
        int status = 0;
        if (!isGround || jumpFlame > 0)
        {//落下orジャンプしている
            status = 2;
        }
        else if (System.Math.Abs(xSpeed) > 0.1)
        {//地上かつ移動中
            status = 1;
        }
        if (animeStatus != status)
        {
            anime.SendMessage("PlayAnime", status);//アニメを停止・再生
            animeStatus = status;
        }

    }

    /// <summary>
    /// 死亡状態を感知し死亡処理を行う
    /// </summary>
    /// <returns></returns>
    bool Death()
    {  
        // Runs once, since the object is destroyed in the same step. localScale.x < 0 tells the
        // animation the player faced right. Score drops to two thirds by integer division, e.g.
        // 1000 becomes 666.
        if(deathFlg)
        {
            //死亡演出を生成
            anime.SendMessage("Death", this.transform.localScale.x < 0);
            //BGMを停止
            BGMManager.Instance.Stop();
            //死亡SEを流す
            SEManager.Instance.Play("SE/death");
            //最終スコアを管理するクラスに伝達
            StCo.gameScore = StCo.gameScore * 2 / 3;
            //死亡回数を伝達
            StCo.deathCount++;
            //オブジェクト削除
            Destroy(this.gameObject);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 当たり判定を取った情報を得るメソッド
    /// </summary>
    /// <param name="coll"></param>
    void OnCollisionEnter2D(Collision2D coll)
    {
        // The block opens only if isHead was set by the ceiling sensor in the last FixedUpdate.
        // Side or top hits do nothing.
        if (coll.gameObject.tag == "Hatena")
        {//ハテナブロックに下から激突したら
            if (isHead)
            {//下から激突
                HatenaBlock script = coll.gameObject.GetComponent<HatenaBlock>();
                script.openFlg = true;
            }
            return;
        }
        else if(coll.gameObject.tag=="EnemyBody")
        {//敵にぶつかったら
            //踏んづけてるかつ上昇チェック
            BoxCollider2D col = coll.gameObject.GetComponent<BoxCollider2D>();
            EnemyInfo data = coll.gameObject.GetComponent<EnemyInfo>();

            bool trampling = true;
            foreach (ContactPoint2D i in coll.contacts)
            {
                // A stomp needs every contact point, lowered by half the enemy collider height and
                // raised by bodyHeight, to sit at or below the player's bottom edge. Example:
                // player at y 5 with box height 2 has bottom 4; with enemy height 1 and bodyHeight
                // 0.3, a contact at 4.1 gives 3.9, a stomp.
                if (i.point.y - col.size.y/2 + data.bodyHeight > this.transform.position.y - boxCol.size.y / 2)
                    trampling = false;//踏んづけられていない
            }

            // The stomp also needs jumpFlame at the limit, so touching an enemy while still in a
            // held rise kills the player.
            if(trampling&&jumpFlame==jumpFlameLimit)
            {
                data.playerStepOn = true;//敵に踏み込みを伝達
                rb.velocity = new Vector2(rb.velocity.x,data.boundPower);//敵の反発力に従って飛ぶ
                if (Input.GetKey(KeyCode.Space))
                {
                    // Holding Space on a stomp gives back half the rise steps, rounded down; a
                    // limit of 20 leaves 10 steps of jumpSpeed after the bounce.
                    jumpFlame = jumpFlameLimit / 2;
                }
                else
                {
                    jumpFlame = jumpFlameLimit;
                }
                return;
            }
            deathFlg = true;//プレイヤーを殺す
            return;
        }
        else if(coll.gameObject.tag=="Mino")
        {//遮断機に当たったら
            if(isHead)
            {//天井に激突していて
                // A Mino kills only while it is moving and the ceiling sensor is active; touching
                // it otherwise is harmless.
                if(coll.gameObject.GetComponent<MinoFlg>().move)
                {//遮断機が動いている
                    deathFlg = true;//プレイヤーを殺す
                    return;
                }
            }
            return;
        }
    }

    /// <summary>
    /// 当たり判定を取り続けているのを判定
    /// </summary>
    /// <param name="coll"></param>
    void OnCollisionStay2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Mino")
        {//沈下橋に当たったら
            if (isHead)
            {//天井に激突していて
                if (coll.gameObject.GetComponent<MinoFlg>().move)
                {//沈下橋が動いている
                    deathFlg = true;
                }
            }
        }
        // Any ongoing collision, whatever its tag, resets collFrame, which Move uses to accept a
        // landing.
        collFrame = 0;//当たった時に接触中のフレームを0に
    }

    /// <summary>
    /// トリガー判定を受けた時の処理
    /// </summary>
    /// <param name="coll"></param>
    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.tag == "Trap" || coll.tag == "Abyss" || coll.tag == "Bom" || coll.tag == "Watame")
        {//死亡判定オブジェクトにぶつかったら
            deathFlg = true;
            return;
        }
        if (coll.gameObject.tag == "Goal")
        {//ゴール旗にぶつかったら
            clearFlg = true;
            Destroy(coll.gameObject);
            return;
        }
        if(coll.tag=="Koumei")
        {//高明檎を持っていたら
            // jumpNowFlg on the parent's KoumeiCheck is true only mid-rise, with jumpFlame between
            // 1 and limit minus 1. It is refreshed on every step of overlap.
            if (jumpFlame < jumpFlameLimit && jumpFlame != 0)
                coll.gameObject.transform.parent.GetComponent<KoumeiCheck>().jumpNowFlg = true;
            else
                coll.gameObject.transform.parent.GetComponent<KoumeiCheck>().jumpNowFlg = false;
        }
    }


    /// <summary>
    /// クリア処理を行う
    /// </summary>
    /// <returns></returns>
    bool Clear()
    {
        if(clearFlg)
        {            
            //クリア演出を生成
            anime.SendMessage("Clear",this.transform.localScale.x<0);
            //BGMを停止
            BGMManager.Instance.Stop();
            // Once selectMap reaches maxMap, a different clear sound plays.
            if(StCo.selectMap<StCo.maxMap)
                SEManager.Instance.Play("SE/Clear");
            else
                SEManager.Instance.Play("SE/decision21");
            //クリア処理を行うクラスに伝達
            StCo.GetCoin();
            // StCo.GetCoin runs three times here, so whatever one call does is repeated three
            // times per clear.
            StCo.GetCoin();
            StCo.GetCoin();
            //オブジェクト削除
            Destroy(this.gameObject);
            return true;
        }
        return false;
    }
}
