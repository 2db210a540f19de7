/*
 * Holds four numeric values, each behind a property that reads and writes its private field with
 * no checks. userid, converge and creattime are unsigned, while divide is signed and may go
 * negative.
 */
using UnityEngine;

namespace Scripts.Entity
{
    public class BlendImprove
    {
        private uint userid1;

        private uint converge1;

        private int divide1;

        private uint creattime1;


        public uint userid
        {
            get { return userid1; }
            set { this.userid1 = value; }
        }

        public uint creattime
        {
            get { return creattime1; }
            set { this.creattime1 = value; }
        }

        public uint converge
        {
            get { return converge1; }
            set { this.converge1 = value; }
        }

        public int divide
        {
            get { return divide1; }
            set { this.divide1 = value; }
        }


        /// <summary>
        /// Does nothing beyond the implicit default constructor, so every field starts at 0.
        /// </summary>
        public BlendImprove()
        {

        }

    }
}
