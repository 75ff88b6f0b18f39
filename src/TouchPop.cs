/*
 * When an object named "Player" (checked by name, not tag) stays in this trigger, spawns popObject
 * offset by (x, y). It hands the new object startRightFlg and objScale by SendMessage, then
 * destroys this trigger so it fires once.
 */
using UnityEngine;

public class TouchPop : MonoBehaviour
{
    public bool startRightFlg;
    public float objScale,x,y;
    public GameObject popObject;

    void OnTriggerStay2D(Collider2D coll)
    {
        if(coll.gameObject.name == "Player") {
            GameObject makeObj = Instantiate(popObject, new Vector3(transform.position.x + x,transform.position.y + y,transform.position.z), transform.rotation);
            makeObj.SendMessage("SetRight", startRightFlg);
            makeObj.SendMessage("SetScale", objScale);
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
    }
}
