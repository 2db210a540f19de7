/*
 * Carries one user's profile as a flat set of get/set properties: account and personal details,
 * per-eye training parameters, status flags, counters, social-login identifiers and message
 * fields. Most properties wrap a private backing field and a few are auto-properties. None of them
 * validates, converts or derives anything, so each reads back exactly what was last assigned.
 * Numeric codes are unsigned integers whose meanings appear only in the comments, and a new
 * instance reads 0 for every number and null for every string until a caller fills it.
 */
namespace Scripts.Entity
{
    /// <summary>
    /// 用户属性
    /// </summary>
    public class UserProfile
    {

        /// <summary>
        /// 用户ID
        /// </summary>
        public uint userid { get; set; }
        /// <summary>
        /// Backing field for faceid, whose property sits further down the class; the two belong
        /// together even though they are apart.
        /// </summary>
        private uint faceid1;
        private uint stereopsis1;
        /// <summary>
        /// stereopsis, convergearg, dividearg, inhibitionarg, isstimulback, isflash and
        /// tflickerfrequency have no documented meaning or range here; any unsigned number assigned
        /// is returned unchanged.
        /// </summary>
        public uint stereopsis { get => stereopsis1; set => stereopsis1 = value; }
        private uint convergearg1;
        public uint convergearg { get => convergearg1; set => convergearg1 = value; }
        private uint dividearg1;
        public uint dividearg
        {
            get { return dividearg1; }
            set { dividearg1 = value; }
        }

        private uint inhibitionarg1;
        public uint inhibitionarg
        {
            get { return inhibitionarg1; }
            set { inhibitionarg1 = value; }
        }

        private uint isstimulback1;
        public uint isstimulback
        {
            get { return isstimulback1; }
            set { isstimulback1 = value; }
        }

        private uint isflash1;
        public uint isflash
        {
            get { return isflash1; }
            set { isflash1 = value; }
        }
        private uint tflickerfrequency1;
        public uint tflickerfrequency
        {
            get { return tflickerfrequency1; }
            set { tflickerfrequency1 = value; }
        }

        public uint faceid
        {
            set { faceid1 = value;}
            get { return faceid1; }
        }
        /// <summary>
        /// 是否配置医生:0.未配置,1.已配置
        /// </summary>
        private uint doctorid1;
        /// <summary>
        /// The documented codes are 0 for no doctor assigned and 1 for assigned, but the property
        /// accepts any unsigned number and enforces neither.
        /// </summary>
        public uint doctorid
        {
            set { doctorid1 = value; }
            get { return doctorid1; }
        }
        /// <summary>
        /// 今日是否有充值记录:0.没有,1.有
        /// </summary>
        private uint has_recharge1;
        /// <summary>
        /// is_recharge further down carries the same documented meaning in its own storage, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public uint has_recharge
        {
            set { has_recharge1 = value; }
            get { return has_recharge1; }
        }
        /// <summary>
        /// 今日是否有消费记录:0.没有,1.有
        /// </summary>
        private uint has_consume1;
        public uint has_consume
        {
            set { has_consume1 = value; }
            get { return has_consume1; }
        }
        /// <summary>
        /// 完成任务次数
        /// </summary>
        private uint over_count1;
        /// <summary>
        /// UserState also has an over_count property, and nothing in either class copies the value
        /// from one to the other.
        /// </summary>
        public uint over_count
        {
            set { over_count1 = value; }
            get { return over_count1; }
        }
        /// <summary>
        /// 体验码剩余次数 -1.不限次数 0.没有体验码 >0体验码剩余次数
        /// </summary>
        private uint gift_count1;

        public uint gift_count
        {
            get { return gift_count1; }
            set { gift_count1 = value; }
        }
        
        /// <summary>
        /// 账号
        /// </summary>
        private string szAccounts1;
        public string szAccounts
        {
            set { szAccounts1 = value; }
            get { return szAccounts1; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        private string szPassword1;

        public string szPassword
        {
            set { szPassword1 = value; }
            get { return szPassword1; }
        }
        /// <summary>
        /// 当前住址
        /// </summary>
        private string szAddress1;

        public string szAddress
        {
            get { return szAddress1; }
            set { szAddress1 = value; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        private string szName1;

        public string szName
        {
            get { return szName1; }
            set { szName1 = value; }
        }
        /// <summary>
        /// 父亲姓名
        /// </summary>
        private string szFather1;

        public string szFather
        {
            get { return szFather1; }
            set { szFather1 = value; }
        }
        /// <summary>
        /// 母亲姓名
        /// </summary>
        private string szMother1;

        public string szMother
        {
            get { return szMother1; }
            set { szMother1 = value; }
        }
        /// <summary>
        /// 身份证
        /// </summary>
        private string szPriove1;

        public string szPriove
        {
            get { return szPriove1; }
            set { szPriove1 = value; }
        }

        /// <summary>
        /// 电话
        /// </summary>
        private string szPhone1;

        /// <summary>
        /// Phone, mobile and postal code are strings rather than numbers, so leading zeros and
        /// separators are kept exactly as assigned.
        /// </summary>
        public string szPhone
        {
            get { return szPhone1; }
            set { szPhone1 = value; }
        }
        /// <summary>
        /// 出生日期
        /// </summary>
        private string szBirthdayDate1;

        /// <summary>
        /// Birth dates are stored as unparsed strings, so their format is whatever the caller
        /// supplies, and comparing or sorting them as dates needs parsing first.
        /// </summary>
        public string szBirthdayDate
        {
            get { return szBirthdayDate1; }
            set { szBirthdayDate1 = value; }
        }
        /// <summary>
        /// 妈妈生日
        /// </summary>
        private string szMotBirthdayDate1;

        public string szMotBirthdayDate
        {
            get { return szMotBirthdayDate1; }
            set { szMotBirthdayDate1 = value; }
        }
        /// <summary>
        /// 居住城市
        /// </summary>
        private string szCity1;

        public string szCity
        {
            get { return szCity1; }
            set { szCity1 = value; }
        }

        /// <summary>
        /// 手机号
        /// </summary>
        private string szMobile1;

        public string szMobile
        {
            get { return szMobile1; }
            set { szMobile1 = value; }
        }
        /// <summary>
        /// 邮编
        /// </summary>
        private string szPostalCode1;

        public string szPostalCode
        {
            get { return szPostalCode1; }
            set { szPostalCode1 = value; }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        private string szEmail1;

        public string szEmail
        {
            get { return szEmail1; }
            set { szEmail1 = value; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        private string szSex1;

        /// <summary>
        /// Sex is a free string with no fixed set of values in this class.
        /// </summary>
        public string szSex
        {
            get { return szSex1; }
            set { szSex1 = value; }
        }

        /// <summary>
        /// 所属医院
        /// </summary>
        private string szHospital1;

        public string szHospital
        {
            get { return szHospital1; }
            set { szHospital1 = value; }
        }

        /// <summary>
        /// 是否住院 0.门诊病人 1.住院病人
        /// </summary>
        private uint is_inhospital1;
        /// <summary>
        /// An unassigned uint is 0, so a new profile reads as an outpatient until this is set to 1.
        /// </summary>
        public uint is_inhospital
        {
            set { is_inhospital1 = value; }
            get { return is_inhospital1; }
        }
        /// <summary>
        /// 左眼当前空间频率百分比
        /// </summary>
        private uint lspatialFrequency1;
        /// <summary>
        /// The four per-eye values hold only whole numbers. A spatial frequency of 75 stands for 75
        /// percent and a flicker value of 8 stands for 8 Hz, and fractions such as 7.5 Hz cannot be
        /// stored.
        /// </summary>
        public uint lspatialFrequency
        {
            set { lspatialFrequency1 = value; }
            get { return lspatialFrequency1; }
        }
        /// <summary>
        /// 		
        /// 左眼当前闪烁频率Hz
        /// </summary>
        private uint lflickerFrequency1;
        public uint lflickerFrequency
        {
            set { lflickerFrequency1 = value; }
            get { return lflickerFrequency1; }
        }
        /// <summary>
        /// 右眼当前空间频率百分比
        /// </summary>
        private uint rspatialFrequency1;
        public uint rspatialFrequency
        {
            set { rspatialFrequency1 = value; }
            get { return rspatialFrequency1; }
        }
        /// <summary>
        /// 右眼当前闪烁频率Hz
        /// </summary>
        private uint rflickerFrequency1;
        public uint rflickerFrequency
        {
            set { rflickerFrequency1 = value; }
            get { return rflickerFrequency1; }
        }
        /// <summary>
        /// 是否开启自启动 0. 未开启 1.开启自启动
        /// </summary>
        private uint is_selfstart1;
        /// <summary>
        /// Defaults to 0, which the documented codes read as self-start off.
        /// </summary>
        public uint is_selfstart
        {
            set { is_selfstart1 = value; }
            get { return is_selfstart1; }
        }
        /// <summary>
        /// 是否启用游戏开启模式 0.正常模式 1.全部关卡开启 2.有上级游戏时上级游戏学习率大于85%开启子游戏
        /// </summary>
        private uint is_childgame1;
        /// <summary>
        /// Shares its name with UserGame.is_childgame, but the two document different code sets, so
        /// a value taken from one must not be read with the other's meaning; nothing here enforces
        /// either set.
        /// </summary>
        public uint is_childgame
        {
            set { is_childgame1 = value; }
            get { return is_childgame1; }
        }

        private uint is_check1;
        /// <summary>
        /// Has its own storage, apart from ischeck at the end of the class; the two names differ
        /// only by an underscore, and writing one never changes the other.
        /// </summary>
        public uint is_check
        {
            set { is_check1 = value; }
            get { return is_check1; }
        }
        /// <summary>
        /// 能量
        /// </summary>
        private uint integral1;
        public uint integral
        {
            set { integral1 = value; }
            get { return integral1; }
        }
        /// <summary>
        /// 当前已坚持天数
        /// </summary>
        private uint consecutivedays;
        /// <summary>
        /// Unlike its neighbours, the property name begins with a capital letter and its backing
        /// field has no numeric suffix.
        /// </summary>
        public uint Consecutivedays
        {
            set { consecutivedays = value; }
            get { return consecutivedays; }
        }
        /// <summary>
        /// 上次匹配时间
        /// </summary>
        private uint lasttime1;
        /// <summary>
        /// Kept as an unsigned integer, like createtime; the class does no time conversion, so
        /// whoever fills it decides the unit.
        /// </summary>
        public uint lasttime
        {
            set { lasttime1 = value; }
            get { return lasttime1; }
        }
        /// <summary>
        /// 是否在线
        /// </summary>
        private uint is_online1;
        public uint is_online
        {
            get => is_online1; set => is_online1 = value;
        }
        /// <summary>
        /// 是否关闭了积分提示 0 关闭 1 启用
        /// </summary>
        private uint is_cloaseintegral1;
        /// <summary>
        /// The documented codes are 0 for closed and 1 for enabled, so the default 0 reads as
        /// integral prompts closed.
        /// </summary>
        public uint is_cloaseintegral
        {
            get => is_cloaseintegral1; set => is_cloaseintegral1 = value;
        }
        /// <summary>
        /// 宠物等级
        /// </summary>
        private uint petlevel1;
        public uint petlevel
        {
            get => petlevel1; set => petlevel1 = value;
        }
        /// <summary>
        /// 微信OpenId
        /// </summary>
        private string wopenid1;
        /// <summary>
        /// The w-prefixed strings and unionid hold the social-login profile and match the fields of
        /// WeChatUserInfo; nothing in this class copies values between the two.
        /// </summary>
        public string wopenid
        {
            get => wopenid1; set => wopenid1 = value;
        }
        /// <summary>
        /// 微信UnionId
        /// </summary>
        private string unionid1;
        public string unionid
        {
            get => unionid1; set => unionid1 = value;
        }
        /// <summary>
        /// 用户昵称
        /// </summary>
        private string wnickname1;
        public string wnickname
        {
            get => wnickname1; set => wnickname1 = value;
        }
        /// <summary>
        /// 头像URL
        /// </summary>
        private string wheadimgurl1;
        public string wheadimgurl
        {
            get => wheadimgurl1; set => wheadimgurl1 = value;
        }
        /// <summary>
        /// 省份
        /// </summary>
        private string wprovince1;
        public string wprovince
        {
            get => wprovince1; set => wprovince1 = value;
        }
        /// <summary>
        /// 城市
        /// </summary>
        private string wcity1;
        public string wcity
        {
            get => wcity1; set => wcity1 = value;
        }
        /// <summary>
        /// 保存的openId 
        /// </summary>
        private string openid1;
        /// <summary>
        /// Stored apart from wopenid, so assigning one does not update the other.
        /// </summary>
        public string openid
        {
            get => openid1; set => openid1 = value;
        }
        /// <summary>
        /// 账号类型 0个人号  1 机构账号
        /// </summary>
        private string usertype1;
        /// <summary>
        /// The account-type codes are documented as numbers but stored as a string, so comparisons
        /// must use "0" and "1" rather than 0 and 1.
        /// </summary>
        public string usertype
        {
            get => usertype1; set => usertype1 = value;
        }
        /// <summary>
        /// 0.未完成遮盖训练次数,1.完成遮盖训练次数
        /// </summary>
        private uint userstate1;
        /// <summary>
        /// Defaults to 0, which the documented codes read as cover training not completed.
        /// </summary>
        public uint userstate
        {
            get => userstate1; set => userstate1 = value;
        }
        /// <summary>
        /// 通知条数
        /// </summary>
        public uint info { get; set; }
        /// <summary>
        /// 用户今天训练次数
        /// </summary>
        public uint trainstat { get; set; }
        /// <summary>
        /// 用户上次训练天数
        /// </summary>
        public uint prv_train_stat { get; set; }

        /// <summary>
        /// 今日是否有充值记录:0.没有,1.有
        /// </summary>
        public uint is_recharge { get; set; }
        /// <summary>
        /// 用户待处理医院检查数量
        /// </summary>
        public uint hospitalcase_count { get; set; }
        /// <summary>
        /// 用户待处理忒视医嘱数量
        /// </summary>
        public uint tongshicheck_count { get; set; }
        /// <summary>
        /// 用户创建时间
        /// </summary>
        public uint createtime { get; set; }
        /// <summary>
        /// 消息提示当前9999未超过5个中文字
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 消息提示   0.正常状态, 1.声音活动关闭, 2.设备过期, 3.设备封停
        /// </summary>
        public uint msgreturn { get; set; }
        /// <summary>
        /// Backing field for ischeck. With the auto-properties above it, this mirrors UserState,
        /// which has info, trainstat, prv_train_stat, is_recharge, hospitalcase_count,
        /// tongshicheck_count and ischeck with the same types, and no code in either class keeps
        /// the two in step.
        /// </summary>
        private uint ischeck1;
        /// <summary>
        /// 验证是否调整了设备参数
        /// </summary>
        public uint ischeck
        {
            get { return ischeck1; }
            set { ischeck1 = value; }
        }
    }
}
