/*
 * Pairs an unsigned doctorid with a szname string, both pass-through properties, so a new instance
 * holds 0 and null.
 */
namespace Scripts.Entity
{
    public class Doctor
    {
        private uint doctorid1;
        private string szname1;


        public uint doctorid
        {
            get { return doctorid1; }
            set { doctorid1 = value; }
        }

        public string szname
        {
            get { return szname1; }
            set { szname1 = value; }
        }
    }
}
