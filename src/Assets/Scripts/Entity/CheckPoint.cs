/*
 * Plain holder for three unsigned numbers and a name, each exposed through a property that stores
 * and returns its private field as given.
 */
using UnityEngine;

namespace Scripts.Entity
{
    /// <summary>
    /// 游戏区域信息
    /// </summary>
    public class CheckPoint
    {
        private uint cpid1;
        /// <summary>
        /// Same uint type as cpid, and it reads 0 when left unset.
        /// </summary>
        private uint next_cpid1;
        private uint lockState1;
        /// <summary>
        /// Starts null, not empty, until it is assigned.
        /// </summary>
        private string checkpointname1;


        public uint cpid
        {
            get { return cpid1; }
            set { cpid1 = value; }
        }

        public uint next_cpid
        {
            get { return next_cpid1; }
            set { next_cpid1 = value; }
        }

        public uint lockState
        {
            get { return lockState1; }
            set { lockState1 = value; }
        }

        public string checkpointname
        {
            get { return checkpointname1; }
            set { checkpointname1 = value; }
        }

    }
}
