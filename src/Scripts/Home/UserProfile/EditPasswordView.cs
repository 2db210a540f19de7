/*
 * Sets up the change-password panel view: Awake finds the three inputs and the edit button under
 * Content, then hands itself to the EditPasswordController singleton. OnEnable forwards to that
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditPasswordView : BaseView
{
    [HideInInspector]
    public InputField oldPasswordText;

    [HideInInspector]
    public InputField newPasswordText;

    [HideInInspector]
    public InputField confirmPasswordText;

    [HideInInspector]
    public Button editButton;

    void Awake()
    {
        InitUI();
        editPasswordController = EditPasswordController.Instance;
        editPasswordController.InitWithView(this);
    }
    private EditPasswordController editPasswordController;

    public void InitUI()
    {
        oldPasswordText = this.transform.Find("Content/OldPasswordInput").GetComponent<InputField>();
        newPasswordText = this.transform.Find("Content/NewPasswordInput").GetComponent<InputField>();
        confirmPasswordText = this.transform.Find("Content/ConfirmPasswordInput").GetComponent<InputField>();
        editButton = transform.Find("Content/EditButton").GetComponent<Button>();
    }

    /// <summary>
    /// Relies on Awake having set the controller field; Unity runs Awake before OnEnable on the
    /// same object.
    /// </summary>
    private void OnEnable()
    {
        editPasswordController.OnEnable();
    }
}
