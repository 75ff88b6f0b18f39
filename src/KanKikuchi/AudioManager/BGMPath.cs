namespace KanKikuchi.AudioManager
{
    /// <summary>
    /// BGMの住所を管理するクラス
    /// </summary>
    public static class BGMPath
    {
        //--------------------------------
        //コード保守のため各キーの値も明記
        //--------------------------------
        /// <summary>
        /// acoustic10
        /// </summary>
        public const string ACOUSTIC10 = "BGM/acoustic10";
        /// <summary>
        /// acoustic44
        /// </summary>
        public const string ACOUSTIC44 = "BGM/acoustic44";
        /// <summary>
        /// battle27
        /// </summary>
        public const string BATTLE27 = "BGM/Battle/battle27";
        /// <summary>
        /// ethnic02
        /// </summary>
        public const string ETHNIC02 = "BGM/ethnic02";
        /// <summary>
        /// ethnic31
        /// </summary>
        public const string ETHNIC31 = "BGM/ethnic31";
        /// <summary>
        /// fantasy14
        /// </summary>
        public const string FANTASY14 = "BGM/fantasy14";
        /// <summary>
        /// haruyo
        /// </summary>
        public const string HARUYO = "BGM/haruyo";
        /// <summary>
        /// heartbeat01
        /// </summary>
        public const string HEARTBEAT01 = "BGM/heartbeat01";
        /// <summary>
        /// HowToPlay
        /// </summary>
        public const string HOW_TO_PLAY = "BGM/HowToPlay";
        /// <summary>
        /// Otoko
        /// </summary>
        public const string OTOKO = "BGM/Otoko";
        /// <summary>
        /// puzzle
        /// </summary>
        public const string PUZZLE = "BGM/puzzle";
        /// <summary>
        /// SositeHoshiniNatta
        /// </summary>
        public const string SOSITE_HOSHINI_NATTA = "BGM/SositeHoshiniNatta";
        /// <summary>
        /// Sunrise
        /// </summary>
        public const string SUNRISE = "BGM/Sunrise";
        /// <summary>
        /// tanosiiKaerimiti
        /// </summary>
        public const string TANOSII_KAERIMITI = "BGM/tanosiiKaerimiti";
    }
}
