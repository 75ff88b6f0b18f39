/*
 * Base component for sound helpers. Subclasses implement Play, and the serialized fields hold the
 * clip, volume rate, delay, pitch and fade-in time it uses, each exposed through a plain property.
 * Start calls Play once when auto play is on. Because Start is virtual, a subclass that overrides
 * it must call base.Start to keep that behaviour.
 */
using KanKikuchi.AudioManager;
using UnityEngine;

/// <summary>
/// 音を鳴らすアシスタント
/// </summary>
public abstract class AudioAssistant : MonoBehaviour
{
    [SerializeField] protected AudioClip _audioClip = default;
    /// <summary>
    /// 再生する音源
    /// </summary>
    public AudioClip AudioClip { get { return _audioClip; } set { _audioClip = value; } }

    [SerializeField] protected bool _isAutoPlay = false;
    /// <summary>
    /// 自動再生するかどうか
    /// </summary>
    public bool IsAutoPlay { get { return _isAutoPlay; } set { _isAutoPlay = value; } }

    [SerializeField] protected float _volumeRate = 1f;
    /// <summary>
    /// 再生時の音量
    /// </summary>
    public float VolumeRate { get { return _volumeRate; } set { _volumeRate = value; } }

    [SerializeField] protected float _delay = 0f;
    /// <summary>
    /// 再生時間の遅延
    /// </summary>
    public float Delay { get { return _delay; } set { _delay = value; } }

    [SerializeField] protected float _pitch = 1f;
    /// <summary>
    /// 再生時のピッチ
    /// </summary>
    public float Pitch { get { return _pitch; } set { _pitch = value; } }

    [SerializeField] protected float _fadeInDuration = 0f;
    /// <summary>
    /// フェードイン終了までの時間
    /// </summary>
    public float FadeInDuration { get { return _fadeInDuration; } set { _fadeInDuration = value; } }

    /// <summary>
    /// 音を再生する
    /// </summary>
    public abstract void Play();

    /// <summary>
    /// 起動時に自動再生する
    /// </summary>
    protected virtual void Start()
    {
        // Checked only once, at start, so turning IsAutoPlay on later does not start playback.
        if (_isAutoPlay)
        {
            Play();
        }
    }
}
