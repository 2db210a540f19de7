/*
 * Holds one user's calibration values as a plain mutable record. The constructor can set nine of
 * them, and each has a get/set property over a private field. Two float values can only be filled
 * through their setters.
 */
using UnityEngine;

namespace Scripts.Entity
{
    /// <summary>
    /// 校正数据
    /// </summary>
    public class CheckData
    {
        
        //校正数据

        private uint userid1;
        private int simult1;
        private int divide1;
        private int fucou1;
        private int stere1;
        private string horizontal1;
        private string vertical1;
        private string lefteyedegree1;
        private string righteyedegree1;

        /// <summary>
        /// Neither constructor sets these and ToString does not write them, so they stay 0 until
        /// RealHorizontal or RealVertical is assigned.
        /// </summary>
        private float realHorizontal;
        private float realVertical;

        /// <summary>
        /// Leaves every string null and every number 0, for callers that fill the properties
        /// afterwards.
        /// </summary>
        public CheckData() { }


        public CheckData(uint userid1, int simult1, int divide1, int fucou1, int stere1, string horizontal1, string vertical1, string lefteyedegree1, string righteyedegree1)
        {
            this.userid1 = userid1;
            this.simult1 = simult1;
            this.divide1 = divide1;
            this.fucou1 = fucou1;
            this.stere1 = stere1;
            this.horizontal1 = horizontal1;
            this.vertical1 = vertical1;
            this.lefteyedegree1 = lefteyedegree1;
            this.righteyedegree1 = righteyedegree1;
        }

        public uint userid
        {
            get { return userid1; }
            set { userid1 = value; }
        }

        public int simult
        {
            get { return simult1; }
            set { simult1 = value; }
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

        /// <summary>
        /// Horizontal and vertical are kept as text; nothing here parses them into RealHorizontal
        /// or RealVertical.
        /// </summary>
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

        public float RealHorizontal
        {
            get { return realHorizontal; }
            set { this.realHorizontal = value; }
        }

        public float RealVertical
        {
            get { return realVertical; }
            set { this.realVertical = value; }
        }

        public string lefteyedegree
        {
            get { return lefteyedegree1; }
            set { lefteyedegree1 = value; }
        }

        public string righteyedegree
        {
            get { return righteyedegree1; }
            set { righteyedegree1 = value; }
        }
        public override string ToString()
        {
            // String concatenation turns a null field into nothing, so a default-constructed
            // object yields "userid：0,simult：0,...,horizontal：," with empty text after each string
            // label. The labels use a full-width colon.
            string str = "userid：" + this.userid.ToString() + ",simult：" + this.simult.ToString() + ",divide：" + divide.ToString() + ",fucou：" + fucou.ToString() + ",stere：" + this.stere.ToString() + ",horizontal：" + horizontal + ",vertical：" + vertical + ",lefteyedegree：" + lefteyedegree + ",righteyedegree：" + righteyedegree;
            return str;
        }
    }
}
