/*
 * Holds an unsigned userid, stereopsis value and creattime behind pass-through properties. It
 * mirrors BlendImprove's layout, with stereopsis in place of converge and divide.
 */
using UnityEngine;

namespace Scripts.Entity
{
    public class StereopsisImprove
    {
        private uint userid1;

        private uint stereopsis1;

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

        public uint stereopsis
        {
            get { return stereopsis1; }
            set { this.stereopsis1 = value; }
        }


        /// <summary>
        /// Equivalent to the implicit default constructor, so all three fields start at 0.
        /// </summary>
        public StereopsisImprove()
        {

        }

    }
}
