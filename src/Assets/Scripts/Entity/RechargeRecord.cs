/*
 * Holds ordercode, ctype, count and price as strings plus an unsigned crtime, all stored exactly
 * as assigned.
 */
namespace Scripts.Entity
{
    public class RechargeRecord
    {
        private string ordercode1;

        private string ctype1;

        /// <summary>
        /// count and price are text, so no numeric parsing, rounding or sign check happens here,
        /// and arithmetic on them needs parsing first.
        /// </summary>
        private string count1;

        private string price1;

        private uint crtime1;



        public string ordercode
        {
            get { return ordercode1; }
            set { ordercode1 = value; }
        }

        public string ctype
        {
            get { return ctype1; }
            set { ctype1 = value; }
        }

        public string count
        {
            get { return count1; }
            set { count1 = value; }
        }
        public string price
        {
            get { return price1; }
            set { price1 = value; }
        }
        public uint crtime
        {
            get { return crtime1; }
            set { crtime1 = value; }
        }
    }
}
