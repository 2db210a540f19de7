/*
 * On Awake the dialog scales its content to the canvas, caches its controls from fixed child
 * paths, then registers with the RechargeController singleton. InitUI has to run first because the
 * controller hooks those buttons at once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 充值弹窗（Prefabs/Recharge/RechargeDialog）
/// </summary>
public class RechargeView : DialogBaseView
{
    [HideInInspector]
    public Button closeButton;
    [HideInInspector]
    public InputField CardNumberInput;
    [HideInInspector]
    public InputField CardPasswordInput;
    [HideInInspector]
    public Button RechargeButton;
    RechargeController rechargeController;
    void Awake()
    {
        InitUI();
        rechargeController = RechargeController.Instance;
        rechargeController.InitWithView(this);
    }
    public void InitUI()
    {
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        CardNumberInput = transform.Find("Dialog/ScaleLayer/DialogContent/CardNumberInput").GetComponent<InputField>();
        CardPasswordInput = transform.Find("Dialog/ScaleLayer/DialogContent/CardPasswordInput").GetComponent<InputField>();
        RechargeButton = transform.Find("Dialog/ScaleLayer/DialogContent/RechargeButton").GetComponent<Button>();
    }
    /// <summary>
    /// Scales uniformly by the smaller of the canvas-to-1920x1080 ratios, so the dialog fits on
    /// both axes: a 1280x720 canvas gives 0.667, and 2560x1080 gives min(1.333, 1) = 1. Needs a
    /// scene object named Canvas.
    /// </summary>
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
    void OnEnable()
    {
        rechargeController?.OnEnable();
    }
}
