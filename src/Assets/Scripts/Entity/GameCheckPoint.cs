/*
 * Holds five unsigned numbers and two strings, each behind a property that stores and returns its
 * private field unchanged. It carries a cpid of the same type as CheckPoint.cpid. It also pairs
 * gameid with nextgameid in the same way that CheckPoint pairs cpid with next_cpid.
 */
using UnityEngine;

namespace Scripts.Entity
{
    public class GameCheckPoint
    {
        private uint gameid1;
        private uint cpid1;
        private uint nextgameid1;
        /// <summary>
        /// lockState and cpstatus are separate uint fields, and setting one does not change the
        /// other.
        /// </summary>
        private uint lockState1;
        private uint cpstatus1;
        private string name1;
        /// <summary>
        /// szProcessName starts null and is stored exactly as given, with no emptiness check.
        /// </summary>
        private string szProcessName1;


        public uint gameid
        {
            get { return gameid1; }
            set { gameid1 = value; }
        }

        public uint cpid
        {
            get { return cpid1; }
            set { cpid1 = value; }
        }

        public uint nextgameid
        {
            get { return nextgameid1; }
            set { nextgameid1 = value; }
        }

        public uint lockState
        {
            get { return lockState1; }
            set { lockState1 = value; }
        }

        public uint cpstatus
        {
            get { return cpstatus1; }
            set { cpstatus1 = value; }
        }

        public string name
        {
            get { return name1; }
            set { name1 = value; }
        }

        public string szProcessName
        {
            get { return szProcessName1; }
            set { szProcessName1 = value; }
        }

    }
}
