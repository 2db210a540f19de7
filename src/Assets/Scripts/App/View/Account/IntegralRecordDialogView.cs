/*
 * Dialog view for the integral record list: on Awake it looks up its buttons, page label and row
 * container by fixed child paths, scales itself to the canvas, and hands itself to the shared
 * controller. It also serves as the controller's MonoBehaviour for creating and destroying row
 * objects, and forwards each activation so the list reloads.
 */
using UnityEngine;
using UnityEngine.UI;
using Scripts.Entity;
using DG.Tweening;
using Amblyopia;

public class IntegralRecordDialogView : DialogBaseView
{
    [HideInInspector]
    public Button closeButton;
    [HideInInspector]
    public Transform rechargeRecordContentNode;
    [HideInInspector]
    public Button previousPageButton;
    [HideInInspector]
    public Button nextPageButton;
    [HideInInspector]
    public Text curPageText;
    [HideInInspector]
    public Button refreshButton;


    private IntegralRecordDialogController integralRecordDialogController;
    // Use this for initialization
    void Awake()
    {
        // InitUI has to run first, because InitWithView adds listeners to the buttons it looks up.
        InitUI();
        //获取实例
        integralRecordDialogController = IntegralRecordDialogController.Instance;
        integralRecordDialogController.InitWithView(this);
    }

    /// <summary>
    /// 组件匹配和参数传递
    /// </summary>
    public void InitUI()
    {
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        // The controller parents every created row under this node and clears it between pages.
        rechargeRecordContentNode = transform.Find("Dialog/ScaleLayer/DialogContent/RechargeRecordContent/ViewPort/GameObject");

        previousPageButton = transform.Find("Dialog/ScaleLayer/DialogContent/Paging/PreviousPageButton").GetComponent<Button>();
        nextPageButton = transform.Find("Dialog/ScaleLayer/DialogContent/Paging/NextPageButton").GetComponent<Button>();
        curPageText = transform.Find("Dialog/ScaleLayer/DialogContent/Paging/Text").GetComponent<Text>();
        refreshButton = transform.Find("Dialog/ScaleLayer/DialogContent/Refresh").GetComponent<Button>();
    }
    private void Resize()
    {
        Vector2 canvasSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        // Fits a 1920x1080 layout into the canvas with one uniform scale: a 1280x1080 canvas gives
        // 0.667 and 1, and the smaller, 0.667, is used so nothing overflows.
        float scale_x = canvasSize.x / 1920f;
        float scale_y = canvasSize.y / 1080f;
        float scale = Mathf.Min(scale_x, scale_y);

        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(scale, scale, scale);

    }
    /// <summary>
    /// 销毁节点
    /// </summary>
    /// <param name="go"></param>
    public void DestroyNode(GameObject go)
    {
        Destroy(go);
    }

    /// <summary>
    /// 获取实例
    /// </summary>
    /// <param name="gameObject"></param>
    /// <returns></returns>
    public GameObject GetInstance(GameObject gameObject)
    {
        return Instantiate(gameObject);
    }
    private void OnEnable()
    {
        // On first activation Awake has already bound the controller, so every enable, first or
        // later, requests page one afresh.
        integralRecordDialogController?.OnEnable();
    }
}
