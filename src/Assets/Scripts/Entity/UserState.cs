/*
 * Holds a user's status counters and flags as unsigned get/set properties backed by private
 * fields: the notification count, today's training count, the previous training value, total tasks
 * completed, a recharge flag, pending check counts and ischeck. UserProfile has properties with
 * the same names and types, but nothing in either class copies values across. A caller that
 * receives a UserState must therefore assign the values into the profile itself to keep the two
 * matching.
 */
namespace Scripts.Entity
{
    /// <summary>
    ///  用户状态信息
    /// </summary>
    public class UserState
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        private uint userid1;

        public uint userid
        {
            get { return userid1; }
            set { userid1 = value; }
        }
        /// <summary>
        /// 通知条数
        /// </summary>
        private uint info1;

        public uint info
        {
            get { return info1; }
            set { info1 = value; }
        }
        /// <summary>
        /// 用户今天训练次数
        /// </summary>
        private uint trainstat1;

        public uint trainstat
        {
            get { return trainstat1; }
            set { trainstat1 = value; }
        }
        /// <summary>
        /// 用户上次训练天数
        /// </summary>
        private uint prv_train_stat1;

        public uint prv_train_stat
        {
            get { return prv_train_stat1; }
            set { prv_train_stat1 = value; }
        }
        /// <summary>
        /// 用户完成总任务数
        /// </summary>
        private uint over_count1;

        /// <summary>
        /// Starts at 0 and only changes when assigned; nothing here increments it.
        /// </summary>
        public uint over_count
        {
            get { return over_count1; }
            set { over_count1 = value; }
        }
        /// <summary>
        /// 今日是否有充值记录:0.没有,1.有
        /// </summary>
        private uint is_recharge1;

        public uint is_recharge
        {
            get { return is_recharge1; }
            set { is_recharge1 = value; }
        }
        /// <summary>
        /// 用户待处理医院检查数量
        /// </summary>
        private uint hospitalcase_count1;

        public uint hospitalcase_count
        {
            get { return hospitalcase_count1; }
            set { hospitalcase_count1 = value; }
        }
        /// <summary>
        /// 用户待处理忒视医嘱数量
        /// </summary>
        private uint tongshicheck_count1;

        public uint tongshicheck_count
        {
            get { return tongshicheck_count1; }
            set { tongshicheck_count1 = value; }
        }

        private uint ischeck1;

        /// <summary>
        /// Has no documented meaning in this class; on UserProfile the matching property is
        /// described as recording whether device parameters were adjusted.
        /// </summary>
        public uint ischeck
        {
            get { return ischeck1; }
            set { ischeck1 = value; }
        }
    }
}
