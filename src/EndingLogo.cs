/*
 * Places the ending logo at y = -28 when StCo.selectChar is 1 and at the origin otherwise, both at
 * z = 1.
 */
using UnityEngine;
using KanKikuchi.AudioManager;

public class EndingLogo : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

        if (StCo.selectChar == 1)
        {
            this.transform.position = new Vector3(0, -28, 1);
        }
        else
        {
            this.transform.position = new Vector3(0, 0, 1);
        }
    }
}
