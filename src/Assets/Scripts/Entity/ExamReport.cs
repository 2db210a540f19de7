/*
 * Holds an unsigned checktime and id plus a username string, and each property returns and stores
 * its field directly. checktime uses the same uint type as ExamData.checktime.
 */
namespace Scripts.Entity
{
    public class ExamReport
    {
        private uint checktime1;
        private uint id1;
        private string username1;

        public uint checktime
        {
            get { return checktime1; }
            set { this.checktime1 = value; }
        }

        public uint id
        {
            get { return id1; }
            set { this.id1 = value; }
        }

        public string username
        {
            get { return username1; }
            set { username1 = value; }
        }
    }
}
