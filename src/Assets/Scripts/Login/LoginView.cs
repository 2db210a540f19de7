/*
 * On Awake the login panel looks up its controls by fixed child names, and the hotfix panel by
 * name under its parent, then hands itself to LoginController. InitWithView uses tipText and
 * loginButton at once, so InitUI must come first. A missing child makes the chained GetComponent
 * call throw.
 */
using Scripts.Login.Control;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 登录界面（场景对象 Canvas/LoginPanel），热更新面板为同级的 Canvas/HotfixPanel
/// </summary>
public class LoginView : BaseView
{
    [HideInInspector]
    public InputField accountInput;
    [HideInInspector]
    public InputField passwordInput;
    [HideInInspector]
    public Button loginButton;
    [HideInInspector]
    public Text versionText;
    [HideInInspector]
    public Text tipText;
    [HideInInspector]
    public GameObject hotfixPanel;

    void Awake()
    {
        InitUI();
        LoginController.Instance.InitWithView(this);
    }

    public void InitUI()
    {
        accountInput = transform.Find("AccountInput").GetComponent<InputField>();
        passwordInput = transform.Find("PasswordInput").GetComponent<InputField>();
        loginButton = transform.Find("LoginButton").GetComponent<Button>();
        versionText = transform.Find("VersionText").GetComponent<Text>();
        tipText = transform.Find("TipText").GetComponent<Text>();
        hotfixPanel = transform.parent.Find("HotfixPanel").gameObject;
    }
}
