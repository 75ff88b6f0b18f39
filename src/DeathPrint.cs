/*
 * Writes the shared attempt count, with a label, into this object's Text once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeathPrint : MonoBehaviour
{
    private void Start()
    {

        // テキストに挑戦回数表示
        GetComponent<Text>().text = StCo.deathCount + " 回目の挑戦";
    }
}
