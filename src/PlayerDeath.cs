/*
 * Plays the death cutscene. It spawns the character portrait near the camera like the clear
 * cutscene, but unrotated. It gives this object's body one upward kick, then slides the portrait
 * in three phases. Last, it destroys itself and calls StCo.DeathStage.
 */
using UnityEngine;

public class PlayerDeath : MonoBehaviour
{
    public GameObject charPics;//キャラ全身絵オブジェクト
    private GameObject image;//キャラクター画像
    private Rigidbody2D rb;
    private int count;//F数
    private bool right;

    // Use this for initialization
    void Start()
    {
        GameObject vcam = GameObject.Find("CM vcam1");
        Vector3 place;
        if (vcam == null)
            place = new Vector3(this.transform.position.x + 40, this.transform.position.y - 16, -2);
        else
            place = new Vector3(vcam.transform.position.x + 40, vcam.transform.position.y - 16, -2);

        //生成
        image = Instantiate(charPics, place, Quaternion.identity);
        //誰の画像を出すか
        image.GetComponent<CharDrow>().select = 2;

        // right is true when this object's x scale is positive. The portrait then moves with
        // negative Translate steps, leftward since it is unrotated; otherwise it moves right.
        right = this.transform.localScale.x>0;//向いている方向を伝達
        rb = this.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (count == 0)
        {//最初の1f
            float size = image.transform.localScale.x * 1.5f;
            image.transform.localScale = new Vector3(size, size, 0);
            // Velocity is set only on the first step, making the body hop; after that the
            // Rigidbody2D moves it alone.
            rb.velocity = new Vector2(0, 10);
        }
        else if (count < 20)
        {
            image.transform.Translate(2.8f*(right?-1:1), 0, 0);
        }
        else if (count < 115)
        {
            // The slow phase ends at step 115, twenty steps sooner than in the clear cutscene.
            image.transform.Translate(0.05f*(right ? -1 : 1), 0, 0);
        }
        else if (count < 130)
        {
            image.transform.Translate(2.5f*(right ? -1 : 1), 0, 0);
        }
        else
        {
            // Destroy takes effect at the end of the frame, so DeathStage still runs in this step.
            Destroy(this.gameObject);//削除処理を行う
            StCo.DeathStage();//繰り返し処理を行う
        }

        count++;
    }
}
