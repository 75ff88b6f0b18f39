/*
 * Plays the stage-clear cutscene. It spawns a character portrait 40 units right of and 16 below
 * the CM vcam1 camera, or this object if there is no such camera. The portrait is enlarged by 1.5
 * and slides left in fast, slow and fast phases, then the stage is cleared.
 */
using UnityEngine;

public class PlayerClear : MonoBehaviour
{
    public GameObject charPics;//キャラ全身絵オブジェクト
    private GameObject image;//キャラクター画像
    private int count;//F数

    // Use this for initialization
    void Start()
    {
        GameObject vcam = GameObject.Find("CM vcam1");
        Vector3 place;
        if (vcam == null)
            place = new Vector3(this.transform.position.x+40, this.transform.position.y - 16, -2);
        else
            place = new Vector3(vcam.transform.position.x + 40, vcam.transform.position.y - 16, -2);

        //生成
        image = Instantiate(charPics, place, Quaternion.Euler(0, 180, 0));
        //誰の画像を出すか
        image.GetComponent<CharDrow>().select = 1;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (count == 0)
        {//最初の1f
            float size = image.transform.localScale.x * 1.5f;
            image.transform.localScale = new Vector3(size, size, 0);
        }
        else if (count < 20)
        {
            // Steps 1 to 19 move 2.8 each, 53.2 in all. The 180-degree Y rotation makes local +x
            // point left, so the portrait travels left.
            image.transform.Translate(2.8f, 0, 0);
        }
        else if (count < 135)
        {
            image.transform.Translate(0.05f, 0, 0);
        }
        else if (count < 150)
        {
            image.transform.Translate(2.5f, 0, 0);
        }
        else
        {
            // ClearStage is called on every step from 150 on, for as long as this object exists.
            StCo.ClearStage();
        }

        count++;
    }
}
