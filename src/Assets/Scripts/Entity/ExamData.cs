/*
 * Holds twenty-seven private fields, each exposed by a property that reads and writes it directly
 * with no conversion or checks. Most measurement values are kept as strings, so formatting and
 * parsing are left to whoever fills or reads the object. Per-side values come in pairs, marked
 * either by r/l prefixes or by righteye/lefteye suffixes. The unsigned fields cannot hold negative
 * values, while simult, divide, fucou and stere are signed ints. Setting one field never changes
 * another, so an instance can be filled in any order or only in part.
 */
using UnityEngine;

namespace Scripts.Entity
{
    /// <summary>
    /// 检查信息
    /// </summary>
    public class ExamData
    {
        /// <summary>
        /// Stored as uint rather than a date type, and this class performs no date conversion.
        /// </summary>
        private uint checktime1;

        private string szName1;
        
        private string szSex1;
        
        /// <summary>
        /// The birthday is kept as a string, not a date, so no format is checked on assignment.
        /// </summary>
        private string szBirthdayDate1;
        
        private string szMobile1;
        
        private string szAddress1;

        /// <summary>
        /// The righteye/lefteye values are strings and are stored without any format or range
        /// check.
        /// </summary>
        private string redress_sight_righteye1;

        private string redress_sight_lefteye1;

        /// <summary>
        /// rquguang, rDc and rDs pair with lquguang, lDc and lDs below. All six are strings.
        /// </summary>
        private string rquguang1;

        private string rDc1;

        private string rDs1;

        private string lquguang1;

        private string lDc1;

        private string lDs1;

        /// <summary>
        /// rNorml and lNorml are uint, so a new object reads 0 for both until they are set.
        /// </summary>
        private uint rNorml1;

        private uint lNorml1;

        private string resion1;

        /// <summary>
        /// eyetypeid is unsigned, and 0 is its value before assignment.
        /// </summary>
        private uint eyetypeid1;

        /// <summary>
        /// simult is a signed int, unlike the uint fields above, so negative values are accepted.
        /// </summary>
        private int simult1;

        /// <summary>
        /// horizontal and vertical are strings even though they sit among numeric fields.
        /// </summary>
        private string horizontal1;

        private string vertical1;

        /// <summary>
        /// divide, fucou and stere are signed ints, and divide matches the int type of
        /// BlendImprove.divide.
        /// </summary>
        private int divide1;

        private int fucou1;

        private int stere1;

        /// <summary>
        /// ucva_righteye and ucva_lefteye are a second string pair per side, separate from the
        /// redress_sight pair.
        /// </summary>
        private string ucva_righteye1;

        private string ucva_lefteye1;

        /// <summary>
        /// nystagmus is uint, so it holds 0 until set.
        /// </summary>
        private uint nystagmus1;



        public uint checktime
        {
            get { return checktime1; }
            set { this.checktime1 = value; }
        }

        public string szName
        {
            get { return szName1; }
            set { this.szName1 = value; }
        }

        public string szSex
        {
            get { return szSex1; }
            set { this.szSex1 = value; }
        }

        public string szBirthdayDate
        {
            get { return szBirthdayDate1; }
            set { this.szBirthdayDate1 = value; }
        }

        public string szMobile
        {
            get { return szMobile1; }
            set { this.szMobile1 = value; }
        }

        public string szAddress
        {
            get { return szAddress1; }
            set { this.szAddress1 = value; }
        }

        public string redress_sight_righteye
        {
            get { return redress_sight_righteye1; }
            set { this.redress_sight_righteye1 = value; }
        }

        public string redress_sight_lefteye
        {
            get { return redress_sight_lefteye1; }
            set { this.redress_sight_lefteye1 = value; }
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

        public uint rNorml
        {
            get { return rNorml1; }
            set { this.rNorml1 = value; }
        }

        public uint lNorml
        {
            get { return lNorml1; }
            set { this.lNorml1 = value; }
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

        public int fucou
        {
            get { return fucou1; }
            set { fucou1 = value; }
        }

        public int stere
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

        
    }
}
