namespace KanKikuchi.AudioManager
{
    /// <summary>
    /// SEの住所を管理するクラス
    /// </summary>
    public static class SEPath
    {
        //--------------------------------
        //コード保守のため各キーの値も明記
        //--------------------------------
        /// <summary>
        /// bane
        /// </summary>
        public const string BANE = "SE/bane";
        /// <summary>
        /// BossBig1
        /// </summary>
        public const string BOSS_BIG1 = "SE/BossBig1";
        /// <summary>
        /// BossBig2
        /// </summary>
        public const string BOSS_BIG2 = "SE/BossBig2";
        /// <summary>
        /// button
        /// </summary>
        public const string BUTTON = "SE/button";
        /// <summary>
        /// button06
        /// </summary>
        public const string BUTTON06 = "SE/button06";
        /// <summary>
        /// Clear
        /// </summary>
        public const string CLEAR = "SE/Clear";
        /// <summary>
        /// coinAppear
        /// </summary>
        public const string COIN_APPEAR = "SE/coinAppear";
        /// <summary>
        /// coinPick
        /// </summary>
        public const string COIN_PICK = "SE/coinPick";
        /// <summary>
        /// crash
        /// </summary>
        public const string CRASH = "SE/crash";
        /// <summary>
        /// death
        /// </summary>
        public const string DEATH = "SE/death";
        /// <summary>
        /// decision21
        /// </summary>
        public const string DECISION21 = "SE/decision21";
        /// <summary>
        /// defense1
        /// </summary>
        public const string DEFENSE1 = "SE/defense1";
        /// <summary>
        /// enter
        /// </summary>
        public const string ENTER = "SE/enter";
        /// <summary>
        /// explosion
        /// </summary>
        public const string EXPLOSION = "SE/explosion";
        /// <summary>
        /// footstep
        /// </summary>
        public const string FOOTSTEP = "SE/footstep";
        /// <summary>
        /// iron-plate1
        /// </summary>
        public const string IRONPLATE1 = "SE/iron-plate1";
        /// <summary>
        /// jinari
        /// </summary>
        public const string JINARI = "SE/jinari";
        /// <summary>
        /// jingle10
        /// </summary>
        public const string JINGLE10 = "SE/Jingle/jingle10";
        /// <summary>
        /// jump
        /// </summary>
        public const string JUMP = "SE/jump";
        /// <summary>
        /// jump2
        /// </summary>
        public const string JUMP2 = "SE/jump2";
        /// <summary>
        /// Kati
        /// </summary>
        public const string KATI = "SE/Kati";
        /// <summary>
        /// KenHit
        /// </summary>
        public const string KEN_HIT = "SE/KenHit";
        /// <summary>
        /// kungfu_wind1
        /// </summary>
        public const string KUNGFU_WIND1 = "SE/kungfu_wind1";
        /// <summary>
        /// magic_wave3
        /// </summary>
        public const string MAGIC_WAVE3 = "SE/magic_wave3";
        /// <summary>
        /// magic_wave4
        /// </summary>
        public const string MAGIC_WAVE4 = "SE/magic_wave4";
        /// <summary>
        /// magic1
        /// </summary>
        public const string MAGIC1 = "SE/magic1";
        /// <summary>
        /// pause
        /// </summary>
        public const string PAUSE = "SE/pause";
        /// <summary>
        /// pickup02
        /// </summary>
        public const string PICKUP02 = "SE/pickup02";
        /// <summary>
        /// powerup01
        /// </summary>
        public const string POWERUP01 = "SE/powerup01";
        /// <summary>
        /// punch2
        /// </summary>
        public const string PUNCH2 = "SE/punch2";
        /// <summary>
        /// punch-real3
        /// </summary>
        public const string PUNCHREAL3 = "SE/punch-real3";
        /// <summary>
        /// splash-big1
        /// </summary>
        public const string SPLASHBIG1 = "SE/splash-big1";
        /// <summary>
        /// stamp1
        /// </summary>
        public const string STAMP1 = "SE/stamp1";
        /// <summary>
        /// system20
        /// </summary>
        public const string SYSTEM20 = "SE/system20";
        /// <summary>
        /// system23
        /// </summary>
        public const string SYSTEM23 = "SE/system23";
        /// <summary>
        /// wall-destruction1
        /// </summary>
        public const string WALLDESTRUCTION1 = "SE/wall-destruction1";
    }
}
