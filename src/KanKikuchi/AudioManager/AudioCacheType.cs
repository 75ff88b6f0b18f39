namespace KanKikuchi.AudioManager
{
    /// <summary>
    /// 音声のキャッシュタイプのクラス(現在は未使用)
    /// </summary>
    public enum AudioCacheType
    {
        /// <summary>
        /// 音声をキャッシュしない
        /// </summary>
        None,
        /// <summary>
        /// 全ての音声をキャッシュ
        /// </summary>
        All,
        /// <summary>
        /// 使用している音声のみキャッシュ
        /// </summary>
        Used
    }
}
