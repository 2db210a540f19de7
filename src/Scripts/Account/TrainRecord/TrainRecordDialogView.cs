/*
 * Builds the train record dialog view. Awake first scales the dialog to the canvas. It then looks
 * up the date texts, buttons, paging text and record list by fixed child paths. Finally it hands
 * itself to the shared TrainRecordDialogController instance, so the controller can use those
 * references. Each later reactivation is forwarded to that controller through OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainRecordDialogView : DialogBaseView {

    [HideInInspector]
    public Text startTime;

    [HideInInspector]
    public Text endTime;

    [HideInInspector]
    public Button searchButton;

    [HideInInspector]
    public Transform recordContent;

    [HideInInspector]
    public Button previousButton;

    [HideInInspector]
    public Text pageText;

    [HideInInspector]
    public Button nextButton;

    [HideInInspector]
    public Button closeButton;

    public TrainRecordDialogController TrainRecordDialogController;

    void Awake() {
        InitUI();
        this.TrainRecordDialogController = global::TrainRecordDialogController.Instance;
        this.TrainRecordDialogController.InitWithView(this);
    }

    /// <summary>
    /// Each path must exist under this object; a missing child makes transform.Find return null,
    /// and the GetComponent call after it then throws.
    /// </summary>
    public void InitUI() {
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        startTime = transform.Find("Dialog/ScaleLayer/DialogContent/Search/StartTime/DatePicker/DateText").GetComponent<Text>();
        endTime = transform.Find("Dialog/ScaleLayer/DialogContent/Search/EndTime/DatePicker/DateText").GetComponent<Text>();
        searchButton = transform.Find("Dialog/ScaleLayer/DialogContent/Search/SearchButton").GetComponent<Button>();
        recordContent = transform.Find("Dialog/ScaleLayer/DialogContent/CureRecordContent/Viewport/Content");
        previousButton = transform.Find("Dialog/ScaleLayer/DialogContent/Paging/PreviousPageButton").GetComponent<Button>();
        nextButton = transform.Find("Dialog/ScaleLayer/DialogContent/Paging/NextPageButton").GetComponent<Button>();
        pageText = transform.Find("Dialog/ScaleLayer/DialogContent/Paging/Text").GetComponent<Text>();
    }

    /// <summary>
    /// Clones the given prefab; the caller parents and positions the copy.
    /// </summary>
    public GameObject GetInstance(GameObject gameObject) {
        return Instantiate(gameObject);
    }

    /// <summary>
    /// 适配
    /// </summary>
    void Resize() {
        // Fits a 1920x1080 layout into the canvas with one uniform scale, the smaller of the two
        // ratios, so nothing is cut off. For example, a 1280x1080 canvas gives min(0.667, 1) =
        // 0.667.
        var winSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        float scaleX = winSize.x / 1920;
        float scaleY = winSize.y / 1080;
        float scale = Mathf.Min(scaleX, scaleY);
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(scale, scale, scale);
    }

    private void OnEnable() {
        this.TrainRecordDialogController?.OnEnable();
    }
}
