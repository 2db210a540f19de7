/*
 * Holds one game entry as plain data: identifiers, a display name, a process name, a mode code,
 * timing values and a difficulty, each kept in a private backing field behind a get/set property
 * with no checks. Nothing is computed here, so each property reads back what a caller last
 * assigned, and an unset instance reads 0 for the numbers and null for the strings.
 */
namespace Scripts.Entity
{
    public class UserGame
    {
        /// <summary>
        /// 游戏ID
        /// </summary>
        private uint gameid1;
        public uint gameid
        {
            set { gameid1 = value; }
            get { return gameid1; }
        }
        /// <summary>
        /// 游戏类型ID
        /// </summary>
        private uint typeid1;
        public uint typeid
        {
            set { typeid1 = value; }
            get { return typeid1; }
        }
        /// <summary>
        /// 游戏名称
        /// </summary>
        private string gamename1;
        public string gamename
        {
            set { gamename1 = value; }
            get { return gamename1; }
        }
        /// <summary>
        /// 游戏进程名
        /// </summary>
        private string szProcessName1;
        public string szProcessName
        {
            set { szProcessName1 = value; }
            get { return szProcessName1; }
        }
        /// <summary>
        /// 是否子游戏:0.游戏；1.主游戏，需按顺序玩；2.主游戏，可以不按顺序玩
        /// </summary>
        private uint is_childgame1;
        /// <summary>
        /// The mode code is stored as given: nothing here limits it to the documented 0, 1 or 2, so
        /// any other number passes through unchanged.
        /// </summary>
        public uint is_childgame
        {
            //1 根据关卡顺序 开启  2 不需要顺序开启
            set { is_childgame1 = value; }
            get { return is_childgame1; }
        }
        /// <summary>
        /// 游戏时间
        /// </summary>
        private int mplaytime;
        public int playtime
        {
            set { mplaytime = value; }
            get { return mplaytime; }
        }
        /// <summary>
        /// 训练时间
        /// </summary>
        private int mtraintime;
        public int traintime
        {
            set { mtraintime = value; }
            get { return mtraintime; }
        }
        /// <summary>
        /// 难度 
        /// </summary>
        private int difflevel1;
        /// <summary>
        /// Difficulty is a signed int stored without any range check.
        /// </summary>
        public int difflevel
        {
            set { difflevel1 = value; }
            get { return difflevel1; }
        }
    }
}
