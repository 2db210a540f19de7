/*
 * Describes one training type as received for a user: its id, name, covered eye, training time and
 * play time, each a plain property over a private field, with ToString producing a single labelled
 * line. Setters accept any value without checks, and typename may be null.
 */
namespace Scripts.Entity
{
    /// <summary>
    /// 用户属性集
    /// </summary>
    public class UserTrain
    {
        /// <summary>
        /// 训练类型ID
        /// </summary>
        private uint typeid1;
        public uint typeid
        {
            set { typeid1 = value; }
            get { return typeid1; }
        }
        /// <summary>
        /// 训练类型名称
        /// </summary>
        private string typename1;
        public string typename
        {
            set { typename1 = value; }
            get { return typename1; }
        }

        /// <summary>
        /// 遮盖眼
        /// </summary>
        private uint directeye1;
        public uint directeye
        {
            set { directeye1 = value; }
            get { return directeye1; }
        }
        /// <summary>
        /// 训练时间
        /// </summary>
        private uint trainTime1;
        public uint trainTime
        {
            set { trainTime1 = value; }
            get { return trainTime1; }
        }
        /// <summary>
        /// 游戏时间
        /// </summary>
        private uint playtime1;
        /// <summary>
        /// Written with expression-bodied accessors, but it behaves the same as the other
        /// properties.
        /// </summary>
        public uint playtime { set => playtime1 = value; get => playtime1; }

        /// <summary>
        /// 重写ToString方法
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // string.Format prints a null typename as empty text, for example "typename:," when it
            // was never set.
            return string.Format("UserTrain typeid:{0},typename:{1},directeye:{2},trainTime:{3},playtime:{4}",
                typeid, typename, directeye, trainTime, playtime);
        }
    }
}
