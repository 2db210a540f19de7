/*
 * Pairs a signed userid with is_haveopenid, both pass-through properties.
 */
namespace Scripts.Entity
{
    public class OpenIdData
    {

        private int userid1;
        /// <summary>
        /// is_haveopenid is an int, not a bool, so any integer value can be stored.
        /// </summary>
        private int is_haveopenid1;

        public int userid
        {
            get { return userid1; }
            set { userid1 = value; }
        }

        public int is_haveopenid
        {
            get { return is_haveopenid1; }
            set { is_haveopenid1 = value; }
        }

    }
}
