// Stand-in for the Cinemachine package, not Cinemachine: the virtual cameras' priority queue and the
// damping and vector math that the scripts call, written from what they need.
using System;
using UnityEngine;

namespace Cinemachine
{
    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
        static long lastActivation;
        long activation = ++lastActivation;

        public int Priority = 10;

        /// <summary>
        /// The live camera has the highest priority; among equal priorities, the one most recently
        /// activated or moved to the top.
        /// </summary>
        public bool IsLive
        {
            get
            {
                foreach (var other in FindObjectsOfType<CinemachineVirtualCameraBase>())
                    if (other.Priority > Priority || other.Priority == Priority && other.activation > activation)
                        return false;
                return !IsDestroyed;
            }
        }

        public void MoveToTopOfPrioritySubqueue() => activation = ++lastActivation;
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
    }
}

namespace Cinemachine.Utility
{
    public static class Damper
    {
        /// <summary>
        /// The part of initial that takes effect in deltaTime, when 99% of it is to take effect
        /// over dampTime.
        /// </summary>
        public static float Damp(float initial, float dampTime, float deltaTime)
        {
            if (dampTime <= 0) return initial;
            return initial * (1 - MathF.Exp(MathF.Log(0.01f) * deltaTime / dampTime));
        }
    }

    public static class UnityVectorExtensions
    {
        public static Vector3 ProjectOntoPlane(this Vector3 vector, Vector3 planeNormal) =>
            vector - Vector3.Dot(vector, planeNormal) * planeNormal;
    }
}
