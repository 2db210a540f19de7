/*
 * Dialog view for account activation. Awake caches the child widgets by fixed paths, scales the
 * content, and then hands itself to the controller singleton. InitUI must come first, because
 * InitWithView writes to these fields at once. Each frame, Update is forwarded so the controller
 * can run the code countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivateAccountView : DialogBaseView
{
    [HideInInspector] public Button closeButton;
    [HideInInspector] public Text mTelephoneTx;
    [HideInInspector] public Text mHintMsgTx;
    [HideInInspector] public InputField mCodeInput;
    [HideInInspector] public Button mSureBtn;
    [HideInInspector] public Button mGetCodeBtn;
    [HideInInspector] public Text mGetCodeBtnTx;

    ActivateAccountController activateAccountController;

    private void Awake()
    {
        InitUI();
        activateAccountController = ActivateAccountController.Instance;
        activateAccountController.InitWithView(this);
    }

    public void InitUI()
    {
        Resize();

        // These paths must match the dialog's hierarchy; a missing child makes Find return null
        // and the GetComponent call throw.
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        mTelephoneTx = transform.Find("Dialog/ScaleLayer/DialogContent/Telephone/Text").GetComponent<Text>();
        mHintMsgTx = transform.Find("Dialog/ScaleLayer/DialogContent/Telephone/txMsg").GetComponent<Text>();
        mCodeInput = transform.Find("Dialog/ScaleLayer/DialogContent/Code").GetComponent<InputField>();
        mSureBtn = transform.Find("Dialog/ScaleLayer/DialogContent/SureBtn").GetComponent<Button>();
        mGetCodeBtn = transform.Find("Dialog/ScaleLayer/DialogContent/Telephone/GetBtn").GetComponent<Button>();
        mGetCodeBtnTx = transform.Find("Dialog/ScaleLayer/DialogContent/Telephone/GetBtn/Text").GetComponent<Text>();
    }


    private void Update()
    {
        activateAccountController.Update();
    }

    void Resize()
    {
        // Fits a 1920x1080 design into the canvas with one uniform scale, e.g. a 1280x1024 canvas
        // gives 0.667 and 0.948, so s is 0.667 and the whole dialog fits the width.
        Vector2 screenSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        float scaleX = screenSize.x / 1920f;
        float scaleY = screenSize.y / 1080f;
        float s = Mathf.Min(scaleX, scaleY);
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(s, s, s);
    }
}
