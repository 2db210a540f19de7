/*
 * Holds one user's social-login profile (open and union identifiers, nickname, avatar URL,
 * province, city) plus an account and a password, each as a string behind a get/set property. An
 * instance can be built empty and filled through the setters, or filled in one step through the
 * eight-argument constructor. UserProfile carries matching fields under w-prefixed names.
 */
namespace Scripts.Entity
{
    public class WeChatUserInfo
    {
        /// <summary>
        /// 返回用户唯一标识openid
        /// </summary>
        private string openId1;
        public string openId
        {
            get
            {
                return openId1;
            }
            set
            {
                openId1 = value;
            }
        }

        /// <summary>
        /// 同一个用户，对同一条应用，unionid是唯一的。
        /// </summary>
        private string unionId1;
        public string unionId
        {
            get
            {
                return unionId1;
            }
            set
            {
                unionId1 = value;
            }
        }

        /// <summary>
        /// 返回用户呢称
        /// </summary>
        private string nickname1;
        public string nickname
        {
            get
            {
                return nickname1;
            }
            set
            {
                nickname1 = value;
            }
        }

        /// <summary>
        /// 返回用户头像
        /// </summary>
        private string headImgUrl1;
        public string headImgUrl
        {
            get
            {
                return headImgUrl1;
            }
            set
            {
                headImgUrl1 = value;
            }
        }

        /// <summary>
        /// 返回省份
        /// </summary>
        private string province1;
        public string province
        {
            get
            {
                return province1;
            }
            set
            {
                province1 = value;
            }
        }

        /// <summary>
        /// 返回市
        /// </summary>
        private string city1;
        public string city
        {
            get
            {
                return city1;
            }
            set
            {
                city1 = value;
            }
        }

        /// <summary>
        /// 返回账号
        /// </summary>
        private string account1;
        public string account
        {
            get
            {
                return account1;
            }
            set
            {
                account1 = value;
            }
        }

        /// <summary>
        /// 返回密码
        /// </summary>
        private string password1;
        public string password
        {
            get
            {
                return password1;
            }
            set
            {
                password1 = value;
            }
        }

        /// <summary>
        /// Leaves every field null, for callers that fill the properties one by one.
        /// </summary>
        public WeChatUserInfo() { }

        /// <summary>
        /// The parameters share names with the backing fields, so each assignment needs this. to
        /// reach the field; without it the parameter would be assigned to itself and the field
        /// would stay null. Values are stored as given with no null checks, and the arguments are
        /// positional, so swapping two strings compiles and silently swaps the fields.
        /// </summary>
        public WeChatUserInfo(string openId1, string unionId1, string nickname1, string headImgUrl1, string province1, string city1,
            string account1, string password1)
        {
            this.openId1 = openId1;
            this.unionId1 = unionId1;
            this.nickname1 = nickname1;
            this.headImgUrl1 = headImgUrl1;
            this.province1 = province1;
            this.city1 = city1;
            this.account1 = account1;
            this.password1 = password1;
        }
    }
}
