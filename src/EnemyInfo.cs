/*
 * Holds the state and helpers that each enemy script on the same object reads and writes. Facing
 * is stored in the sign of localScale.x, where a negative value means facing right. The
 * playerStepOn and deathFlg flags are set by other scripts (Htt sets deathFlg) and polled in each
 * enemy's FixedUpdate. DeathPop swaps the enemy for deathObj with the same facing and size. An
 * enemy that stays overlapping another "EnemyBody" trigger is nudged one unit along its local x.
 */
using UnityEngine;

public class EnemyInfo : MonoBehaviour
{
    //死亡時に生成するオブジェクト
    [Header("死亡時の生成オブジェクト")]
    public GameObject deathObj;
    //Playerが踏んだ時に跳ねる高さ
    [Header("踏んだプレイヤーが跳ねる高さ")]
    public float boundPower;

    //当たり判定のy軸を狭める
    [Header("当たり判定のy軸を座標で狭める")]
    public float bodyHeight;


    //Playerに踏まれたかを判定するフラグ
    [HideInInspector]
    public bool playerStepOn;

    //死ぬかを判定するフラグ
    [HideInInspector]
    public bool deathFlg;

    [HideInInspector]//Animatorコンポーネント
    public Animator anim;

    /// <summary>
    /// Counts consecutive OnTriggerStay2D calls against an "EnemyBody" collider.
    /// </summary>
    int frame;

    // Start is called before the first frame update
    void Start()
    {
        //Animatorコンポーネントを取得
        anim = GetComponent<Animator>();
    }

    public void DeathPop()
    {
        Quaternion rotate = transform.rotation;
        // The spawned object gets a positive scale below, so right facing is carried by a 180°
        // turn about y instead.
        if (GetRight()) rotate *= Quaternion.Euler(0, 180, 0);
        GameObject o = Instantiate(deathObj, transform.position, rotate);
        // Uses the y scale because x may be negative.
        o.transform.localScale = new Vector3(GetScale(), GetScale(), 0);
        Destroy(gameObject);
    }


    public bool GetRight()
    {
        return transform.localScale.x < 0;
    }

    public void SetRight(bool right)
    {
        // Keeps the magnitude and sets only the sign: x = 2 with SetRight(true) gives -2, and
        // SetRight(false) gives 2.
        float s = Mathf.Abs(transform.localScale.x) * (right ? -1 : 1);
        transform.localScale = new Vector3(s, transform.localScale.y, transform.localScale.z);
    }


    public float GetScale()
    {
        return transform.localScale.y;
    }
    public void SetScale(float scale)
    {
        // Keeps the current facing: scale 1.5 while facing right gives x = -1.5.
        transform.localScale = new Vector3(scale * (GetRight() ? -1: 1), scale, transform.localScale.z);
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        if(coll.tag == "EnemyBody")
        {
            frame++;


            // Passes 10 on the 11th consecutive call, then moves one unit in local space and
            // restarts. A stay against a collider with any other tag resets the count.
            if (frame > 10)
            {
                transform.Translate(1, 0, 0);
                frame = 0;
            }
        }
        else
        {
            frame = 0;
        }
    }
}
