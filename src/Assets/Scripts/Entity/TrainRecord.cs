/*
 * Holds six values: four unsigned integers and two strings, each returned and stored by its
 * property with no checks.
 */
namespace Scripts.Entity
{
    /// <summary>
    /// 总排行
    /// </summary>
    public class TrainRecord
    {
        /// <summary>
        /// ugar_id is used as spelled, and the class has no separate userid field.
        /// </summary>
        private uint ugar_id1;
        private uint creattime1;
        /// <summary>
        /// playtime and train_time are independent uint fields, and nothing here keeps them
        /// consistent.
        /// </summary>
        private uint playtime1;
        private uint train_time1;
        /// <summary>
        /// accuracy and tascomrates are strings, so no numeric range is enforced on them.
        /// </summary>
        private string accuracy1;
        private string tascomrates1;

        public uint ugar_id
        {
            get { return ugar_id1; }
            set { this.ugar_id1 = value; }
        }

        public uint creattime
        {
            get { return creattime1; }
            set { this.creattime1 = value; }
        }

        public uint playtime
        {
            get { return playtime1; }
            set { this.playtime1 = value; }
        }

        public uint train_time
        {
            get { return train_time1; }
            set { this.train_time1 = value; }
        }

        public string accuracy
        {
            get { return accuracy1; }
            set { this.accuracy1 = value; }
        }

        public string tascomrates
        {
            get { return tascomrates1; }
            set { this.tascomrates1 = value; }
        }
    }
}
