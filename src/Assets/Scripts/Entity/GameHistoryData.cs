/*
 * Holds signed userid, rank and score values behind pass-through properties.
 */
using UnityEngine;

namespace Scripts.Entity
{
    /// <summary>
    /// 每通历史记录的父类
    /// </summary>
    public class GameHistoryData
    {
        /// <summary>
        /// The class is not sealed and has no virtual members, so subclasses can add members but
        /// override nothing here. All three fields start at 0.
        /// </summary>
        private int userid1;
        private int rank1;
        private int score1;

        public int userid
        {
            get { return userid1; }
            set { userid1 = value; }
        }

        public int rank
        {
            get { return rank1; }
            set { rank1 = value; }
        }

        public int score
        {
            get { return score1; }
            set { score1 = value; }
        }

    }
}
