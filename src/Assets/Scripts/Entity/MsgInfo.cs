/*
 * Holds a signed userid and creation time, a message string and an unsigned msgreturn.
 */
namespace Scripts.Entity
{
    public class MsgInfo
    {
        
        private int userid1;

        private int createTime1;

        private string msg1;

        public int userid
        {
            get { return userid1; }
            set { this.userid1 = value; }
        }

        /// <summary>
        /// The property is named createtime while its field is createTime1, and the field is a
        /// signed int.
        /// </summary>
        public int createtime
        {
            get { return createTime1; }
            set { this.createTime1 = value; }
        }

        public string msg
        {
            get { return msg1; }
            set { this.msg1 = value; }
        }

        /// <summary>
        /// Unlike the other members, this is an auto-property with no explicit backing field.
        /// </summary>
        public uint msgreturn { get;  set; }
    }
}
