// Stand-in for the audio package's SEManager, not the package: no sound device, it keeps each SE
// played and the base volume for the host to read.
using System.Collections.Generic;
using UnityEngine;

namespace KanKikuchi.AudioManager
{
    public class SEManager
    {
        public static SEManager Instance { get; } = new SEManager();

        /// <summary>
        /// Every SE played, in order.
        /// </summary>
        public List<string> Played { get; } = new List<string>();
        public float BaseVolume { get; private set; } = 1;

        public void Play(string audioPath, float volumeRate = 1, float delay = 0, float pitch = 1, bool isLoop = false)
        {
            Played.Add(audioPath);
        }

        public void Play(AudioClip audioClip, float volumeRate = 1, float delay = 0, float pitch = 1, bool isLoop = false)
        {
            Play(audioClip.name, volumeRate, delay, pitch, isLoop);
        }

        public void ChangeBaseVolume(float baseVolume)
        {
            BaseVolume = baseVolume;
        }
    }
}
