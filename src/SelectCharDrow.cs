/*
 * Runs the character-select picture carousel. When StCo.selectChar changes, the shown picture
 * becomes escapePic and the new one spawns 50 units to the side opposite StCo.selectRight. Each
 * physics step both pictures slide 2.5 units until the new one reaches xPosi, and then the old one
 * is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectCharDrow : MonoBehaviour
{
    public float xPosi;
    public List<GameObject> pictures;
    int select;
    GameObject mainPic;
    GameObject escapePic;
    bool right = true;

    // Start is called before the first frame update
    void Start()
    {
        select = StCo.selectChar;
        mainPic = Instantiate(pictures[select], transform.position, transform.rotation);
        mainPic.transform.parent = transform; 
    }
    
    void FixedUpdate()
    {
        if(select != StCo.selectChar) {

            select = StCo.selectChar;
            right = StCo.selectRight;

            // A picture still sliding out from the switch before goes now, as it is replaced.
            if(escapePic != null) Destroy(escapePic.gameObject);
            escapePic = mainPic;
            // With right true the new picture spawns at x-50 and slides rightward. For example,
            // from x=0 with xPosi 0 it reaches its place after 20 steps of 2.5.
            mainPic = Instantiate(pictures[select], new Vector3(transform.position.x + 50 * (right?-1:1),transform.position.y,transform.position.z), transform.rotation);
            mainPic.transform.parent = transform;
        }

        if(right && mainPic.transform.position.x < xPosi)
        {
            mainPic.transform.Translate(2.5f,0,0);
            escapePic.transform.Translate(2.5f,0,0);
        }else if(!right && mainPic.transform.position.x > xPosi)
        {
            mainPic.transform.Translate(-2.5f,0,0);
            escapePic.transform.Translate(-2.5f,0,0);
        }else if(escapePic != null)
        {
            Destroy(escapePic.gameObject);
        }
    }
}
