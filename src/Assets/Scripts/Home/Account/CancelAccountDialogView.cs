/*
 * Cancel-account dialog view. Awake scales the content with the same smaller-ratio rule as the
 * account info view, finds the close button, card input and save button by path, and then
 * registers itself with the shared CancelAccountDialogController.
 */
using UnityEngine;
using UnityEngine.UI;

public class CancelAccountDialogView : DialogBaseView
{
    [HideInInspector]
    public Button closeButton;
    [HideInInspector]
    public InputField CardNumberInput;
    [HideInInspector]
    public Button SaveButton;
    CancelAccountDialogController cancelAccountDialogController;
    void Awake()
    {
        InitUI();
        cancelAccountDialogController = CancelAccountDialogController.Instance;
        cancelAccountDialogController.InitWithView(this);
    }
    public void InitUI()
    {
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        CardNumberInput = transform.Find("Dialog/ScaleLayer/DialogContent/CardNumberInput").GetComponent<InputField>();
        SaveButton = transform.Find("Dialog/ScaleLayer/DialogContent/SaveButton").GetComponent<Button>();

    }
    void Resize()
    {
        Vector2 sz = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        float w = sz.x;
        float h = sz.y;
        float wdelta = w / 1920;
        float hdelta = h / 1080;
        float realdelta = Mathf.Min(wdelta, hdelta);
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(realdelta, realdelta, realdelta);

    }
    /// <summary>
    /// The null-conditional call does nothing while the controller is unassigned; once it is set,
    /// the card input is cleared on every activation.
    /// </summary>
    void OnEnable()
    {
        cancelAccountDialogController?.OnEnable();
    }
}
