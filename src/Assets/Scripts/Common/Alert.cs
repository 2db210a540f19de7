// Alert dialogs, made on first use under the scene's "Canvas" root (made again after a scene change):
//   Canvas/AlertTip           ShowTip:            TitleText, ContentText, SureButton("确定")
//   Canvas/AlertWarn          ShowWarn:           TitleText, ContentText, SureButton("确定")
//   Canvas/AlertReconnect     ShowReconnect:      TitleText, ContentText, SureButton("重新连接"), CancelButton("退出")
//   Canvas/AlertActivation    ShowActivationTip:  TitleText, ContentText, SureButton("激活"), CancelButton("取消")
// Each button carries a child "Text" with its label. A click closes the dialog, then calls back.
// A dialog still open when a scene change destroys it is shown again in the scene that follows.
using System;
using System.Collections.Generic;
using Scripts.NetWork;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 提示弹窗
/// </summary>
public class Alert
{
    private static readonly Alert singleInstance = new Alert();

    public static Alert Instance
    {
        get { return singleInstance; }
    }

    private Alert() { }

    private readonly Dictionary<string, GameObject> dialogs = new Dictionary<string, GameObject>();

    // for each open dialog, what shows it again after a scene change
    private readonly Dictionary<string, UnityAction<Scene, LoadSceneMode>> reopens = new Dictionary<string, UnityAction<Scene, LoadSceneMode>>();

    /// <summary>
    /// 提示，点确定后关闭并回调
    /// </summary>
    public void ShowTip(string msg, Action onClose = null)
    {
        Show("AlertTip", "提示", msg, "确定", onClose, null, null);
    }

    /// <summary>
    /// 警告，点确定后关闭并回调
    /// </summary>
    public void ShowWarn(string msg, Action onClose = null)
    {
        Show("AlertWarn", "警告", msg, "确定", onClose, null, null);
    }

    /// <summary>
    /// 网络断开：重新连接 / 退出（未给重连回调时，已登录则重新登录，如 NetClient.ConnectToLogin；未给退出回调时退出程序）
    /// </summary>
    public void ShowReconnect(Action onRetry, Action onQuit = null)
    {
        Show("AlertReconnect", "网络异常", "网络连接失败，请检查网络后重新连接", "重新连接", onRetry ?? (() =>
            {
                if (GlobalController.Instance.UserProfile != null)
                    NetHelper.Instance.ConnectAndLogin(GlobalController.Instance.UserProfile.szAccounts, GlobalController.Instance.UserProfile.szPassword);
            }), "退出",
            onQuit ?? GlobalController.Instance.ApplicationQuit);
    }

    /// <summary>
    /// 激活提示：激活 / 取消
    /// </summary>
    public void ShowActivationTip(string msg, Action onActivate, Action onCancel)
    {
        Show("AlertActivation", "提示", msg, "激活", onActivate, "取消", onCancel);
    }

    private void Show(string name, string title, string msg, string sureText, Action onSure, string cancelText, Action onCancel)
    {
        GameObject dialog;
        if (!dialogs.TryGetValue(name, out dialog) || dialog == null)
        {
            dialog = CreateDialog(name);
            dialogs[name] = dialog;
        }
        Transform root = dialog.transform;
        root.Find("TitleText").GetComponent<Text>().text = title;
        root.Find("ContentText").GetComponent<Text>().text = msg;
        SetButton(dialog, "SureButton", sureText, onSure);
        SetButton(dialog, "CancelButton", cancelText, onCancel);
        root.SetAsLastSibling();
        dialog.SetActive(true);
        Forget(name);
        reopens[name] = (scene, mode) =>
        {
            if (dialog == null) Show(name, title, msg, sureText, onSure, cancelText, onCancel);
        };
        SceneManager.sceneLoaded += reopens[name];
        Debug.Log(title + ":" + msg);
    }

    private void Forget(string name)
    {
        UnityAction<Scene, LoadSceneMode> reopen;
        if (reopens.TryGetValue(name, out reopen)) SceneManager.sceneLoaded -= reopen;
        reopens.Remove(name);
    }

    private static void SetButton(GameObject dialog, string buttonName, string label, Action callBack)
    {
        Transform buttonTransform = dialog.transform.Find(buttonName);
        buttonTransform.gameObject.SetActive(label != null);
        buttonTransform.Find("Text").GetComponent<Text>().text = label ?? "";
        Button button = buttonTransform.GetComponent<Button>();
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {
            dialog.SetActive(false);
            Instance.Forget(dialog.name);
            callBack?.Invoke();
        });
    }

    private static GameObject CreateDialog(string name)
    {
        GameObject canvas = GameObject.Find("Canvas");
        GameObject dialog = NewNode(name, canvas != null ? canvas.transform : null);
        NewNode("TitleText", dialog.transform).AddComponent<Text>();
        NewNode("ContentText", dialog.transform).AddComponent<Text>();
        foreach (string buttonName in new[] { "SureButton", "CancelButton" })
        {
            GameObject button = NewNode(buttonName, dialog.transform);
            button.AddComponent<Button>();
            NewNode("Text", button.transform).AddComponent<Text>();
        }
        return dialog;
    }

    private static GameObject NewNode(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }
}
