/*
 * Singleton that drives the login panel. LoginView.Awake hands over the view, and InitWithView
 * shows the update-check tip, disables the login button, hooks its click and initialises
 * LoginModel so its server callbacks are registered. The other methods use the stored view, so
 * InitWithView must run first. The button stays disabled until EnableLogin runs, and a click
 * checks both inputs before passing them to LoginModel.SendLogin. updateConfig and IsReset are not
 * read here; they are only held on the singleton.
 */
using Amblyopia;
using Scripts.Login.Model;
using System.Collections;

namespace Scripts.Login.Control
{
    /// <summary>
    /// 登录界面控制器：更新检查完成前登录按钮不可用
    /// </summary>
    public class LoginController
    {
        private LoginController() { }
        private static readonly LoginController singleInstance = new LoginController();

        public static LoginController Instance
        {
            get { return singleInstance; }
        }

        LoginView loginView;

        /// <summary>
        /// 版本配置更新协程（UpdateScreen 设置）
        /// </summary>
        public IEnumerator updateConfig;

        /// <summary>
        /// 为 true 时强制重新下载热更新资源（UpdateScreen 用过后置回 false）
        /// </summary>
        public bool IsReset { get; set; }

        public void InitWithView(BaseView view)
        {
            loginView = view as LoginView;
            loginView.tipText.text = "正在检查更新，请稍候...";
            loginView.loginButton.interactable = false;
            loginView.loginButton.onClick.AddListener(OnLogin);
            LoginModel.Instance.Init();
        }

        /// <summary>
        /// 显示热更新面板
        /// </summary>
        public void ShowHotfix()
        {
            loginView.hotfixPanel.SetActive(true);
        }

        /// <summary>
        /// 隐藏热更新面板
        /// </summary>
        public void HideHotfix()
        {
            loginView.hotfixPanel.SetActive(false);
        }

        public void SetVersionText(string version)
        {
            loginView.versionText.text = "版本号：" + version;
        }

        /// <summary>
        /// 关闭检查更新的提示文字
        /// </summary>
        public void CloseText()
        {
            loginView.tipText.gameObject.SetActive(false);
        }

        /// <summary>
        /// 更新完成，允许登录
        /// </summary>
        public void EnableLogin()
        {
            // Hiding the tip object, not just clearing its text, means later tipText changes stay
            // invisible until it is activated again.
            CloseText();
            loginView.loginButton.interactable = true;
        }

        /// <summary>
        /// The account is checked before the password, so with both empty only the account warning
        /// shows and nothing is sent.
        /// </summary>
        private void OnLogin()
        {
            GlobalController.Instance.OnClickButton();
            string account = loginView.accountInput.text;
            string password = loginView.passwordInput.text;
            if (Tool.CheckNull(account))
            {
                Alert.Instance.ShowWarn("请输入账号");
                return;
            }
            if (Tool.CheckNull(password))
            {
                Alert.Instance.ShowWarn("请输入密码");
                return;
            }
            LoginModel.Instance.SendLogin(account, password);
        }
    }
}
