// Stand-in for the audio package's two concrete assistants, not the package: they play the clip of
// src/AudioAssistant.cs through the managers' stand-ins.
namespace KanKikuchi.AudioManager
{
    public class BGMAssistant : AudioAssistant
    {
        public override void Play()
        {
            BGMManager.Instance.Play(_audioClip, _volumeRate, _delay, _pitch);
        }
    }

    public class SEAssistant : AudioAssistant
    {
        public override void Play()
        {
            SEManager.Instance.Play(_audioClip, _volumeRate, _delay, _pitch);
        }
    }
}
