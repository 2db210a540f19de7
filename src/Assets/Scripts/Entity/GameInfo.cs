/*
 * Collects identifiers, names, times, frequencies, accuracy, score and direction in one object.
 * Most members are public get/set properties over private fields. UserName and FaceID instead have
 * private setters and can only be changed through SetUserName and SetFaceID. Every numeric member
 * is unsigned, while accuracy is kept as a string.
 */
namespace Scripts.Entity
{
    public class GameInfo
    {
        private uint userid1;
        public uint userid
        {
            get { return userid1; }
            set { userid1 = value; }
        }
        /// <summary>
        /// Readable from anywhere but assignable only inside the class, so outside code must call
        /// SetUserName. A new instance holds null.
        /// </summary>
        public string UserName { get; private set; }
        /// <summary>
        /// Stores the argument as given, including null or empty strings.
        /// </summary>
        public void SetUserName(string name)
        {
            UserName = name;
        }
        /// <summary>
        /// Same pattern as UserName: readable anywhere, written only through SetFaceID, and starts
        /// at 0.
        /// </summary>
        public uint FaceID { get; private set; }
        public void SetFaceID(uint id)
        {
            FaceID = id;
        }
        /// <summary>
        /// typyname is text stored unchanged, starting null.
        /// </summary>
        private string typyname1;
        public string typyname
        {
            get { return typyname1; }
            set { typyname1 = value; }
        }

        private string gamename1;
        public string gamename
        {
            get { return gamename1; }
            set { gamename1 = value; }
        }

        private uint traintime1;//训练时间

        /// <summary>
        /// traintime and playtime are independent unsigned values, and nothing here checks one
        /// against the other.
        /// </summary>
        public uint traintime
        {
            get { return traintime1; }
            set { traintime1 = value; }
        }

        private uint playtime1;//游戏时间
        public uint playtime
        {
            get { return playtime1; }
            set { playtime1 = value; }
        }

        private uint spatialFrequency1;//空间频率

        public uint spatialFrequency
        {
            get { return spatialFrequency1; }
            set { spatialFrequency1 = value; }
        }

        private uint flickerFrequency1;//闪烁频率

        public uint flickerFrequency
        {
            get { return flickerFrequency1; }
            set { flickerFrequency1 = value; }
        }

        /// <summary>
        /// Stored as text rather than a number, so no range is enforced.
        /// </summary>
        private string accuracy1;//准确率

        public string accuracy
        {
            get { return accuracy1; }
            set { accuracy1 = value; }
        }

        private uint score1;//得分
        public uint score
        {
            get { return score1; }
            set { score1 = value; }
        }

        /// <summary>
        /// dir is a plain uint with no fixed set of allowed values enforced.
        /// </summary>
        private uint dir1;//方向

        public uint dir
        {
            get { return dir1; }
            set { dir1 = value; }
        }


        private uint typeid1;
        public uint typeid
        {
            get { return typeid1; }
            set { typeid1 = value; }
        }

        /// <summary>
        /// hasplaytime is separate from playtime, and setting one leaves the other unchanged.
        /// </summary>
        private uint hasplaytime1;
        public uint hasplaytime
        {
            get { return hasplaytime1; }
            set { hasplaytime1 = value; }
        }

        /// <summary>
        /// gameId uses a capital I, unlike userid and typeid. C# member names are case-sensitive,
        /// so the exact casing must be used.
        /// </summary>
        private uint gameId1;
        public uint gameId
        {
            get { return gameId1; }
            set { gameId1 = value; }
        }


    }
}
