/*
 * Removes its own object at start unless the attempt count is at least 2.
 */
using UnityEngine;

public class LoadSkipLogo : MonoBehaviour
{
    private void Start() {
        if(StCo.deathCount < 2) {
            Destroy(gameObject);
        }
    }
}
