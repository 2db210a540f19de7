/*
 * Binds one per-type row prefab. Awake finds the type name, time and rate texts, the unfold button
 * and the "TrainGameContent" container by fixed paths, then creates its own
 * TrainRecordTypeItemController and passes itself in. Rows get this component through AddComponent
 * at runtime, so Awake runs at that moment. The lookups therefore depend on the prefab's hierarchy
 * matching these paths.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainRecordTypeItemView : BaseView {

    public TrainRecordTypeItemController TrainRecordTypeItemController;

    [HideInInspector]
    public Text TypeText;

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
        this.TrainRecordTypeItemController = new TrainRecordTypeItemController();
        this.TrainRecordTypeItemController.InitWithView(this);
    }

    public void InitUI() {
        TypeText = transform.Find("ItemContent/TypeText").GetComponent<Text>();
        TrainTimeText = transform.Find("ItemContent/TrainTimeText").GetComponent<Text>();
        PlayTimeText = transform.Find("ItemContent/PlayTimeText").GetComponent<Text>();
        CorrectRateText = transform.Find("ItemContent/CorrectRateText").GetComponent<Text>();
        CompleteRateText = transform.Find("ItemContent/CompleteRateText").GetComponent<Text>();
        UnfoldButton = transform.Find("ItemContent/UnfoldButton").GetComponent<Button>();
        // Per-game rows are parented here; this container's child count sets the row height and
        // decides whether the controller fetches data.
        ChildrenContent = transform.Find("TrainGameContent");
    }

    public GameObject GetInstance(GameObject gameObject) {
        return Instantiate(gameObject);
    }

    private void OnEnable() {
        this.TrainRecordTypeItemController?.OnEnable();
    }
}
