/*
 * Holds an unsigned userid and creattime with string type and integral values, each read and
 * written directly through a property.
 */
namespace Scripts.Entity
{
    public class IntegralRecord
    {
        private uint userid1;

        private uint creattime1;

        private string type1;

        /// <summary>
        /// integral is a string, so no numeric parsing or sign check happens on assignment.
        /// </summary>
        private string integral1;


        public uint userid
        {
            get { return userid1; }
            set { userid1 = value; }
        }

        public uint creattime
        {
            get { return creattime1; }
            set { creattime1 = value; }
        }

        public string type
        {
            get { return type1; }
            set { type1 = value; }
        }

        public string integral
        {
            get { return integral1; }
            set { integral1 = value; }
        }
    }
}
