/*
 * Holds a user's profile and daily status values as plain get/set properties, each stored in a
 * private field named with a trailing "1", and renders them as one comma-separated "name:value"
 * line. overCount has no field of its own and goes through over_count, so the two names always
 * read and write the same value. Setters do no validation: any uint or string, including null, is
 * stored as given.
 */
using System;
using System.Text;

namespace Scripts.Entity
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        private uint faceid1;
        public uint faceid
        {
            get { return faceid1; }
            set { faceid1 = value; }
        }
        /// <summary>
        /// 是否配置医生:0.未配置,1.已配置
        /// </summary>
        private uint doctorid1;
        /// <summary>
        /// Per its doc comment only 0 or 1 are expected, but the setter stores any uint unchanged.
        /// </summary>
        public uint doctorid
        {
            get { return doctorid1; }
            set { doctorid1 = value; }
        }
        /// <summary>
        /// 今日是否有充值记录:0.没有,1.有
        /// </summary>
        private uint has_recharge1;
        /// <summary>
        /// Like has_consume, this is a 0/1 flag only by convention; nothing here restricts the
        /// value.
        /// </summary>
        public uint has_recharge
        {
            get { return has_recharge1; }
            set { has_recharge1 = value; }
        }
        /// <summary>
        /// 今日是否有消费记录:0.没有,1.有
        /// </summary>
        private uint has_consume1;
        public uint has_consume
        {
            get { return has_consume1; }
            set { has_consume1 = value; }
        }
        /// <summary>
        /// 完成任务次数
        /// </summary>
        private uint over_count1;
        /// <summary>
        /// Backing storage for both over_count and the overCount alias further down.
        /// </summary>
        public uint over_count
        {
            get { return over_count1; }
            set { over_count1 = value; }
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
        /// 当前住址
        /// </summary>
        private string szAddress1;

        /// <summary>
        /// The string properties can hold null until the server data fills them; ToString tolerates
        /// that.
        /// </summary>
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
        /// 身份证
        /// </summary>
        private string szPriove1;

        public string szPriove
        {
            get { return szPriove1; }
            set { szPriove1 = value; }
        }

        /// <summary>
        /// 出生日期
        /// </summary>
        private string szBirthdayDate1;

        public string szBirthdayDate
        {
            get { return szBirthdayDate1; }
            set { szBirthdayDate1 = value; }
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
        /// 手机号码
        /// </summary>
        private string szMobile1;

        public string szMobile
        {
            get { return szMobile1; }
            set { szMobile1 = value; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        private string szSex1;

        public string szSex
        {
            get { return szSex1; }
            set { szSex1 = value; }
        }

        /// <summary>
        /// 完成任务次数
        /// </summary>
        public uint overCount
        {
            // Forwards through the over_count property rather than keeping its own field, so
            // setting overCount = 5 makes over_count return 5 as well.
            get { return over_count; }
            set { over_count = value; }
        }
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
        /// 能量数量
        /// </summary>
        private uint integral1;

        /// <summary>
        /// Stored as uint, so the energy count can't go below zero here; callers must do any
        /// subtraction checks themselves.
        /// </summary>
        public uint integral
        {
            get { return integral1; }
            set { integral1 = value; }
        }


        /// <summary>
        /// Fields are written in declaration order, each followed by ", " except the last.
        /// Concatenating a null string yields the label alone, so a null szName appears as
        /// "szName:, ". The overCount alias and integral are not written.
        /// </summary>
        public override String ToString()
        {
            StringBuilder userInformation = new StringBuilder();
            userInformation.Append("faceid:" + faceid + ", ");
            userInformation.Append("doctorid:" + doctorid + ", ");
            userInformation.Append("has_recharge:" + has_recharge + ", ");
            userInformation.Append("has_consume:" + has_consume + ", ");
            userInformation.Append("over_count:" + over_count + ", ");
            userInformation.Append("gift_count:" + gift_count + ", ");
            userInformation.Append("szAddress:" + szAddress + ", ");
            userInformation.Append("szName:" + szName + ", ");
            userInformation.Append("szPriove:" + szPriove + ", ");
            userInformation.Append("szBirthdayDate:" + szBirthdayDate + ", ");
            userInformation.Append("szCity:" + szCity + ", ");
            userInformation.Append("szMobile:" + szMobile + ", ");
            userInformation.Append("szSex:" + szSex + ", ");
            // userid closes the line without a separator, so the output has no trailing ", ".
            userInformation.Append("userid:" + userid);
            return userInformation.ToString();
        }
    }
}
