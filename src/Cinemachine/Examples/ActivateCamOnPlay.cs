/*
 * On start, moves the assigned virtual camera to the top of its priority subqueue, if one is set.
 */
using UnityEngine;

namespace Cinemachine.Examples
{
    [AddComponentMenu("")] // Hide in menu
    public class ActivateCamOnPlay : MonoBehaviour
    {
        public CinemachineVirtualCameraBase vcam;

        void Start()
        {
            if (vcam)
                vcam.MoveToTopOfPrioritySubqueue();
        }
    }
}
