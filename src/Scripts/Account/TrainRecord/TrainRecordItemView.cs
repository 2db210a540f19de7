/*
 * Binds one train record row prefab. Awake looks up the summary texts, the unfold button and the
 * "TrainProjectContent" container by fixed paths. It then creates a private
 * TrainRecordItemController and passes itself in, so each row has its own controller rather than a
 * shared one. GetInstance lets that controller clone prefabs.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainRecordItemView : BaseView {

    public TrainRecordItemController TrainRecordItemController;

    [HideInInspector]
    public Text DateText;

    [HideInInspector]
    public Text TrainTimeText;

    [HideInInspector]
    public Text PlayTimeText;

    [HideInInspector]
    public Text CorrectRateText;

    [HideInInspector]
    public Text CompleteRateText;

    [HideInInspector]
    public Button UnfoldButton;

    [HideInInspector]
    public Transform ChildrenContent;

    void Awake() {
        InitUI();
        this.TrainRecordItemController = new TrainRecordItemController();
        this.TrainRecordItemController.InitWithView(this);
    }

    /// <summary>
    /// Must run before the controller is created, because InitWithView reads UnfoldButton and
    /// ChildrenContent.
    /// </summary>
    public void InitUI() {
        DateText = transform.Find("ItemContent/DateText").GetComponent<Text>();
        TrainTimeText = transform.Find("ItemContent/TrainTimeText").GetComponent<Text>();
        PlayTimeText = transform.Find("ItemContent/PlayTimeText").GetComponent<Text>();
        CorrectRateText = transform.Find("ItemContent/CorrectRateText").GetComponent<Text>();
        CompleteRateText = transform.Find("ItemContent/CompleteRateText").GetComponent<Text>();
        UnfoldButton = transform.Find("ItemContent/UnfoldButton").GetComponent<Button>();
        // Type rows are parented under this container, and they reach this view through
        // transform.parent.parent when they resize.
        ChildrenContent = transform.Find("TrainProjectContent");
    }

    public GameObject GetInstance(GameObject gameObject) {
        return Instantiate(gameObject);
    }

    private void OnEnable() {
        this.TrainRecordItemController?.OnEnable();
    }
}
