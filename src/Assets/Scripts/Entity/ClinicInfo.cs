/*
 * Carries one user's clinical record as a mutable data class. Each private field is exposed
 * unchanged through a get/set property with no checks, so any value, including a null string, is
 * accepted. Many values are text and the ids and counters are unsigned; simult and divide are the
 * only signed fields. ToString builds a one-line summary that covers only part of the fields.
 */
namespace Scripts.Entity
{
    public partial class ClinicInfo
    {
        /// <summary>
        /// userid and doctorid are both unsigned ids; nothing here links them beyond storing them
        /// together.
        /// </summary>
        private uint userid1;

        private uint doctorid1;

        private string redress_sight_lefteye1;

        private string redress_sight_righteye1;

        /// <summary>
        /// These six strings form matching pairs that differ only in an l or r prefix, and each
        /// member of a pair is stored and printed on its own.
        /// </summary>
        private string lquguang1;

        private string lDc1;

        private string lDs1;

        private string rquguang1;

        private string rDc1;

        private string rDs1;

        private uint lNorml1;

        private uint rNorml1;

        private string resion1;

        private uint eyetypeid1;

        private uint tongshishi1;

        private uint ronghe1;

        private uint lciji1;

        private uint rciji1;


        /// <summary>
        /// simult and divide are int here while fucou and stere are uint, so only the first two can
        /// hold negative values.
        /// </summary>
        private int simult1;

        private string horizontal1;

        private string vertical1;

        private int divide1;

        private uint fucou1;

        private uint stere1;

        private string ucva_righteye1;

        private string ucva_lefteye1;

        /// <summary>
        /// nystagmus is an unsigned number rather than a bool, so any value up to uint.MaxValue is
        /// kept as given.
        /// </summary>
        private uint nystagmus1;

        /// <summary>
        /// gamemode and gamemode_right are separate unsigned values with no rule tying one to the
        /// other.
        /// </summary>
        private uint gamemode1;
        private uint gamemode_right1;

        public uint userid
        {
            get { return userid1; }
            set { this.userid1 = value; }
        }

        public uint doctorid
        {
            get { return doctorid1; }
            set { this.doctorid1 = value; }
        }

        public string redress_sight_lefteye
        {
            get { return redress_sight_lefteye1; }
            set { this.redress_sight_lefteye1 = value; }
        }

        public string redress_sight_righteye
        {
            get { return redress_sight_righteye1; }
            set { this.redress_sight_righteye1 = value; }
        }

        public string lquguang
        {
            get { return lquguang1; }
            set { this.lquguang1 = value; }
        }

        public string lDc
        {
            get { return lDc1; }
            set { this.lDc1 = value; }
        }

        public string lDs
        {
            get { return lDs1; }
            set { this.lDs1 = value; }
        }

        public string rquguang
        {
            get { return rquguang1; }
            set { this.rquguang1 = value; }
        }

        public string rDc
        {
            get { return rDc1; }
            set { this.rDc1 = value; }
        }

        public string rDs
        {
            get { return rDs1; }
            set { this.rDs1 = value; }
        }

        /// <summary>
        /// lNorml and rNorml are unsigned numbers, unlike the l/r values above, which are strings.
        /// </summary>
        public uint lNorml
        {
            get { return lNorml1; }
            set { this.lNorml1 = value; }
        }

        public uint rNorml
        {
            get { return rNorml1; }
            set { this.rNorml1 = value; }
        }

        public string resion
        {
            get { return resion1; }
            set { this.resion1 = value; }
        }

        public uint eyetypeid
        {
            get { return eyetypeid1; }
            set { this.eyetypeid1 = value; }
        }
        public uint tongshishi
        {
            get { return tongshishi1; }
            set { this.tongshishi1 = value; }
        }
        public uint ronghe
        {
            get { return ronghe1; }
            set { this.ronghe1 = value; }
        }
        public uint lciji
        {
            get { return lciji1; }
            set { this.lciji1 = value; }
        }
        public uint rciji
        {
            get { return rciji1; }
            set { this.rciji1 = value; }
        }
        public int simult
        {
            get { return simult1; }
            set { simult1 = value; }
        }

        public string horizontal
        {
            get { return horizontal1; }
            set { horizontal1 = value; }
        }

        public string vertical
        {
            get { return vertical1; }
            set { vertical1 = value; }
        }

        public int divide
        {
            get { return divide1; }
            set { divide1 = value; }
        }

        public uint fucou
        {
            get { return fucou1; }
            set { fucou1 = value; }
        }

        public uint stere
        {
            get { return stere1; }
            set { stere1 = value; }
        }

        public string ucva_righteye
        {
            get { return ucva_righteye1; }
            set { ucva_righteye1 = value; }
        }

        public string ucva_lefteye
        {
            get { return ucva_lefteye1; }
            set { ucva_lefteye1 = value; }
        }

        public uint nystagmus
        {
            get { return nystagmus1; }
            set { nystagmus1 = value; }
        }

        public uint gamemode
        {
            get { return gamemode1; }
            set { gamemode1 = value; }
        }

        
        public uint gamemode_right
        {
            get { return gamemode_right1; }
            set { gamemode_right1 = value; }
        }
        /// <summary>
        /// Prints userid through eyetypeid with ", " separators. It then appends ucva_righteye,
        /// ucva_lefteye, nystagmus, gamemode and gamemode_right with no separator before their
        /// labels. tongshishi, ronghe, lciji, rciji, simult, horizontal, vertical, divide, fucou
        /// and stere are not printed.
        /// </summary>
        public override string ToString()
        {
            // For example, eyetypeid 3, ucva_righteye "0.8" and nystagmus 0 give a tail of
            // "eyetypeid:3ucva_righteye:0.8ucva_lefteye:...nystagmus:0". A null string field
            // prints as nothing after its label.
            return "userid:" + this.userid.ToString() +
                ", doctorid:" + this.doctorid.ToString() +
                ", redress_sight_lefteye:" + this.redress_sight_lefteye +
                ", redress_sight_righteye:" + this.redress_sight_righteye +
                ", lquguang:" + this.lquguang +
                ", lDc:" + this.lDc +
                ", lDs:" + this.lDs +
                ", rquguang:" + this.rquguang +
                ", rDc:" + this.rDc +
                ", rDs:" + this.rDs +
                ", lNorml:" + this.lNorml.ToString() +
                ", rNorml:" + this.rNorml.ToString() +
                ", resion:" + this.resion +
                ", eyetypeid:" + this.eyetypeid.ToString() + "ucva_righteye:" 
                + this.ucva_righteye + "ucva_lefteye:" + this.ucva_lefteye 
                + "nystagmus:" + this.nystagmus.ToString() 
                + "gamemode:" + this.gamemode.ToString()
                + "gamemode_right:" + this.gamemode_right.ToString();
        }
    }
}
