// Stand-in for the audio package's BGMManager, not the package: no sound device, it keeps the BGM
// that plays and the base volume for the host to read.
using UnityEngine;

namespace KanKikuchi.AudioManager
{
    public class BGMManager
    {
        public static BGMManager Instance { get; } = new BGMManager();

        /// <summary>
        /// The BGM that plays, null when stopped.
        /// </summary>
        public string Current { get; private set; }
        public float BaseVolume { get; private set; } = 1;

        public void Play(string audioPath, float volumeRate = 1, float delay = 0, float pitch = 1, bool isLoop = true, bool allowsDuplicate = false)
        {
            Current = audioPath;
        }

        public void Play(AudioClip audioClip, float volumeRate = 1, float delay = 0, float pitch = 1, bool isLoop = true, bool allowsDuplicate = false)
        {
            Play(audioClip.name, volumeRate, delay, pitch, isLoop, allowsDuplicate);
        }

        public void Stop()
        {
            Current = null;
        }

        public void ChangeBaseVolume(float baseVolume)
        {
            BaseVolume = baseVolume;
        }
    }
}
