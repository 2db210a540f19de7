// Stand-in for the WeChat SDK's authorization (WeChat sign-in with scope snsapi_userinfo), a sign-in service not rebuilt
// here. It asks the person to agree as the WeChat app would, in a libx.MessageBox (Canvas/MessageBox/Yes "允许",
// Canvas/MessageBox/No "拒绝"). Agreed, it answers with the user info WeChat gives, read into the caller's type: this
// machine's user, openid "openid-NAME", unionid "unionid-NAME", nickname NAME, the rest empty. Refused, it answers null.
using System;
using libx;
using Newtonsoft.Json.Linq;

namespace WeChat
{
    public static class WXApi
    {
        public static void SendAuth<T>(Action<T> onResp) where T : class
        {
            string name = Environment.UserName;
            MessageBox.Show("微信授权", "申请获取你的微信公开信息（昵称、头像、地区）\n微信用户：" + name, agree => onResp?.Invoke(!agree ? null :
                new JObject { ["openid"] = "openid-" + name, ["unionid"] = "unionid-" + name, ["nickname"] = name,
                    ["headimgurl"] = "", ["province"] = "", ["city"] = "" }.ToObject<T>()), "允许", "拒绝");
        }
    }
}
