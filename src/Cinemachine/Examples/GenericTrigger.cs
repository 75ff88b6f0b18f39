/*
 * Restarts the timeline on this GameObject's PlayableDirector when a Player-tagged collider enters
 * the trigger, and sets its time to 27 seconds when that collider exits.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Cinemachine.Examples
{
    public class GenericTrigger : MonoBehaviour
    {
        public PlayableDirector timeline;

        void Start()
        {
            // Replaces any director assigned in the Inspector with the one found on this
            // GameObject.
            timeline = GetComponent<PlayableDirector>();
        }

        void OnTriggerExit(Collider c)
        {
            if (c.gameObject.CompareTag("Player"))
            {
                timeline.time = 27.0;
            }
        }

        void OnTriggerEnter(Collider c)
        {
            if (c.gameObject.CompareTag("Player"))
            {
                timeline.Stop();
                timeline.Play();
            }
        }
    }
}
