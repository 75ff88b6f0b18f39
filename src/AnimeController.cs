/*
 * Spawns the character prefab picked by StCo.selectChar as a child of this object at quarter
 * scale. Animation, death and clear calls are then forwarded to that spawned object by
 * SendMessage.
 */
using System.Collections.Generic;
using UnityEngine;
public class AnimeController : MonoBehaviour
{
    public List<GameObject> charSets;
    GameObject selectChar;

    private void Start()
    {
        selectChar = Instantiate(charSets[StCo.selectChar], transform.position, transform.rotation);
        selectChar.transform.parent = gameObject.transform;
        selectChar.transform.localScale = new Vector3(0.25f,0.25f,transform.localScale.z);
    }
    public void PlayAnime(int status)
    {
        if(selectChar != null)
        selectChar.SendMessage("PlayAnime",status);
    }
    public void Death(bool right)
    {
        selectChar.SendMessage("Death",right);
    }
    public void Clear(bool right)
    {
        selectChar.SendMessage("Clear",right);
    }
}
