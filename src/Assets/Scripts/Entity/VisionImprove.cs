/*
 * Holds one vision-improvement record for a user: the user id, the left and right eye degrees kept
 * as strings so any notation passes through unparsed, and a creation time stored as an unsigned
 * integer.
 */
namespace Scripts.Entity
{
    /// <summary>
    /// 视力提高数据统计显示
    /// </summary>
    public class VisionImprove
    {
        private uint userid1;

        public uint userid
        {
            get { return userid1; }
            set { userid1 = value; }
        }
        private string leftdegree1;

        public string leftdegree
        {
            get { return leftdegree1; }
            set { leftdegree1 = value; }
        }

        private string rightdegree1;

        public string rightdegree
        {
            get { return rightdegree1; }
            set { rightdegree1 = value; }
        }

        private uint creattime1;

        public uint creattime
        {
            get { return creattime1; }
            set { creattime1 = value; }
        }
    }
}
