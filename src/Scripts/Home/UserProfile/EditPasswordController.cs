/*
 * Runs the change-password panel as a singleton. The view's Awake calls InitWithView, which wires
 * up the edit button and initializes the EditPasswordModel singleton. The click handler checks the
 * three inputs against each other and against the password stored in the profile. Only when every
 * check passes does it ask the model to change the password.
 */
using UnityEngine;
using Scripts.NetWork;
using DG.Tweening;
using Scripts.Home.UserProfile;
using Amblyopia;

public class EditPasswordController
{
    public static EditPasswordController Instance
    {
        get
        {
            return singleInstance;
        }
    }
    /// <summary>
    /// The static initializer creates this instance eagerly, and the private constructor allows no
    /// other instance.
    /// </summary>
    private static readonly EditPasswordController singleInstance = new EditPasswordController();

    private EditPasswordController()
    {

    }
    
    private EditPasswordView editPasswordView;

    private EditPasswordModel editPasswordModel;

    /// <summary>
    /// The as-cast gives null for any other view type, and InitButtonClick would then throw on the
    /// null view.
    /// </summary>
    public void InitWithView(BaseView view)
    {
        editPasswordView = view as EditPasswordView;
        InitButtonClick();
        editPasswordModel = EditPasswordModel.Instance;
        editPasswordModel.Init();
    }

    public void OnEnable()
    {
    }

    private void InitButtonClick()
    {
        editPasswordView.editButton.onClick.AddListener(() =>
        {
            GlobalController.Instance.OnClickButton();
            string oldPassword = editPasswordView.oldPasswordText.text;
            string newPassword = editPasswordView.newPasswordText.text;
            string confirmPassword = editPasswordView.confirmPasswordText.text;

            // The checks run in a fixed order and stop at the first failure: the old password must
            // match the profile, the new must differ from the old, the new must equal the
            // confirmation, and the length must be at least 6. By the length check the new
            // password and the confirmation are equal, so "abc12" in both fails only the length
            // rule.
            if (!Tool.CheckNull(oldPassword) && !Tool.CheckNull(newPassword) && !Tool.CheckNull(confirmPassword))
            {
                if(oldPassword != GlobalController.Instance.UserProfile.szPassword)
                {
                    Alert.Instance.ShowWarn("请输入正确的原密码！", null);
                    return;
                }

                if(oldPassword == newPassword)
                {
                    Alert.Instance.ShowWarn("新密码和原密码不能相同！", null);
                    return;
                }

                if (newPassword != confirmPassword)
                {
                    Alert.Instance.ShowWarn("新密码和确认密码不一致！", null);
                    return;
                }
                if(newPassword.Length<6 || confirmPassword.Length < 6)
                {
                    Alert.Instance.ShowWarn("密码至少输入6位！", null);
                    return;
                }               
                editPasswordModel.ChangePassword(oldPassword,newPassword);
            }
            else
            {
                if (Tool.CheckNull(oldPassword))
                {
                    Alert.Instance.ShowWarn("请输入原密码！", null);
                }

                if (Tool.CheckNull(newPassword))
                {
                    Alert.Instance.ShowWarn("请输入新密码！", null);
                }

                if (Tool.CheckNull(confirmPassword))
                {
                    Alert.Instance.ShowWarn("请输入确认密码！", null);
                }
            }
        });
    }

    /// <summary>
    /// Sets all three inputs to empty, and needs InitWithView to have set the view first.
    /// </summary>
    public void ClearInput()
    {
        editPasswordView.oldPasswordText.text = string.Empty;
        editPasswordView.newPasswordText.text = string.Empty;
        editPasswordView.confirmPasswordText.text = string.Empty;
    }
}
