/*
 * Holds an unsigned userid and userscore plus a name, each read and written directly through a
 * property.
 */
namespace Scripts.Entity
{
    /// <summary>
    /// rank榜，需要先获取自己，然后再插入自己的，必须有
    /// </summary>
    public class RankItem
    {
        private uint userid1;
        /// <summary>
        /// userscore is unsigned, so a score below zero cannot be stored here.
        /// </summary>
        private uint userscore1;
        private string name1;

        public uint userid
        {
            get { return userid1; }
            set { userid1 = value; }
        }

        public uint userscore
        {
            get { return userscore1; }
            set { userscore1 = value; }
        }

        public string name
        {
            get { return name1; }
            set { name1 = value; }
        }
    }
}
