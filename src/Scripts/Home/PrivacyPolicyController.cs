/*
 * Opens the privacy dialog through a shared singleton. It wires each of the three buttons to hide
 * the dialog and pass Agree, Reject or Cancel to one callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 隐私政策授权: 弹出 Prefabs/PrivacyPolicy/PrivacyPolicyDialog, 同意、拒绝或关闭后回调
/// </summary>
public class PrivacyPolicyController
{
    public enum PrivacyEnum
    {
        Reject,
        Agree,
        Cancel,
    }

    public static PrivacyPolicyController Instance { get; } = new PrivacyPolicyController();

    public void AuthorizationOfPrivacy(Action<PrivacyEnum> callback)
    {
        // Loads the dialog under Canvas/DialogNode and binds its buttons by child path.
        GameObject dialog = Amblyopia.Tool.LoadDialog("PrivacyPolicy/PrivacyPolicyDialog", GameObject.Find("Canvas/DialogNode"));
        Bind(dialog, "Dialog/AgreeButton", PrivacyEnum.Agree, callback);
        Bind(dialog, "Dialog/RejectButton", PrivacyEnum.Reject, callback);
        Bind(dialog, "Dialog/CloseButton", PrivacyEnum.Cancel, callback);
    }

    private void Bind(GameObject dialog, string path, PrivacyEnum result, Action<PrivacyEnum> callback)
    {
        Button button = dialog.transform.Find(path).GetComponent<Button>();
        // Clears the existing listeners first, so a click runs only this callback.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() =>
        {
            // Hides the dialog before invoking the callback. With a null callback the click only
            // closes the dialog.
            dialog.SetActive(false);
            callback?.Invoke(result);
        });
    }
}
