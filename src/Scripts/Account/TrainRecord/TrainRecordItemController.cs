/*
 * Drives one expandable row of the train record list. InitWithView stores the row view and its
 * starting size, wires the unfold button and leaves the row collapsed; SetData then fills the
 * summary texts. The first time the row opens with an empty child area, it records this view on
 * the dialog controller and requests the per-type breakdown through the dialog model. AddChild
 * then fills the area with TrainRecordTypeItemView rows and grows the row. The child rows also
 * call UpdateSize, so this row's height tracks theirs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Scripts.Entity;
using Scripts.Home.Check;
using Amblyopia;

public class TrainRecordItemController {

    public TrainRecord TrainRecord;

    public bool IsOpen = false;

    private TrainRecordItemView trainRecordItemView;
    private Vector2 startSize = new Vector2();

    public void InitWithView(BaseView view) {
        this.trainRecordItemView = view as TrainRecordItemView;
        // Only the width of this starting size is reused; the height is always recomputed in
        // UpdateSize.
        this.startSize = this.trainRecordItemView.transform.GetComponent<RectTransform>().sizeDelta;
        InitButtonClick();
        this.TriangleChange(false);
        this.ShowChild(false);
    }

    public void OnEnable() {
    }

    public void SetData(TrainRecord trainRecord) {
        this.TrainRecord = trainRecord;
        this.trainRecordItemView.DateText.text = Tool.GetDateTimeWithSeconds(this.TrainRecord.creattime).ToString("yyyy-MM-dd HH:mm:ss");
        // Shows the two-digit quotient and remainder by 60, so an integer 125 shows as "02:05".
        this.trainRecordItemView.TrainTimeText.text = (this.TrainRecord.train_time / 60).ToString("00") + ":" + (this.TrainRecord.train_time % 60).ToString("00");
        this.trainRecordItemView.PlayTimeText.text = (this.TrainRecord.playtime / 60).ToString("00") + ":" + (this.TrainRecord.playtime % 60).ToString("00");
        // The string is parsed as a fraction and shown as a percentage with up to two decimals, so
        // "0.8567" becomes "85.67%". A non-numeric string makes float.Parse throw.
        this.trainRecordItemView.CorrectRateText.text = (float.Parse(this.TrainRecord.accuracy) * 100f).ToString("0.##") + "%";
        this.trainRecordItemView.CompleteRateText.text = (float.Parse(this.TrainRecord.tascomrates) * 100f).ToString("0.##") + "%";
    }

    public void OnUnfoldClicked() {
        this.IsOpen = !this.IsOpen;
        this.TriangleChange(this.IsOpen);
        this.ShowChild(this.IsOpen);
    }

    public void ShowChild(bool show) {
        if (show) {
            this.trainRecordItemView.ChildrenContent.gameObject.SetActive(true);
            this.UpdateSize(show);
            // Children are fetched only while the container is empty; later openings reuse the
            // rows already built.
            if (this.trainRecordItemView.ChildrenContent.childCount == 0) {
                GetSubdata();
            }
        }
        else {
            this.trainRecordItemView.ChildrenContent.gameObject.SetActive(false);
            this.UpdateSize(show);
        }
    }

    public void UpdateSize(bool show) {
        if (show) {
            float height = 0;
            // The open height is the sum of the child row heights plus 50 for the summary row. For
            // example, three children 50 high give 200.
            for (int index = 0; index < this.trainRecordItemView.ChildrenContent.childCount; index++) {
                height += this.trainRecordItemView.ChildrenContent.GetChild(index).GetComponent<RectTransform>().sizeDelta.y;
            }
            this.trainRecordItemView.GetComponent<RectTransform>().sizeDelta = new Vector2(this.startSize.x, height + 50f);
            // Rebuilds the parent layout at once, so sibling rows move in the same frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.trainRecordItemView.transform.parent.GetComponent<RectTransform>());
        }
        else {
            this.trainRecordItemView.GetComponent<RectTransform>().sizeDelta = new Vector2(this.startSize.x, 50);
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.trainRecordItemView.transform.parent.GetComponent<RectTransform>());
        }
    }

    public void TriangleChange(bool isOpen) {
        if (isOpen) {
            this.trainRecordItemView.UnfoldButton.transform.Find("Packup").gameObject.SetActive(false);
            this.trainRecordItemView.UnfoldButton.transform.Find("Unfold").gameObject.SetActive(true);
        }
        else {
            this.trainRecordItemView.UnfoldButton.transform.Find("Packup").gameObject.SetActive(true);
            this.trainRecordItemView.UnfoldButton.transform.Find("Unfold").gameObject.SetActive(false);
        }
    }

    public void GetSubdata() {
        GlobalController.Instance.ShowLoading("");
        // Stores this view on the dialog controller before sending the request keyed by this
        // record's ugar_id.
        TrainRecordDialogController.Instance.QueryTrainRecordItemView = this.trainRecordItemView;
        TrainRecordDialogModel.Instance.SendUserTrainRecordType(this.TrainRecord.ugar_id);
    }

    public void AddChild(GameObject prefab, List<TrainRecordType> trainRecordTypes) {
        for (int i = 0; i < trainRecordTypes.Count; i++) {
            Transform child = this.trainRecordItemView.GetInstance(prefab).transform;
            child.SetParent(this.trainRecordItemView.ChildrenContent);
            // Adding the view component runs its Awake, which builds its controller, so SetData
            // can be called straight away.
            TrainRecordTypeItemView childView = child.gameObject.AddComponent<TrainRecordTypeItemView>();
            childView.TrainRecordTypeItemController.SetData(trainRecordTypes[i]);
            // Position and scale are reset after SetParent, because SetParent keeps the world
            // transform by default.
            child.localPosition = new Vector3(0, 0, 0);
            child.localScale = new Vector3(1, 1, 1);
        }
        // An empty list leaves the open height at 50.
        UpdateSize(true);
    }

    void InitButtonClick() {
        this.trainRecordItemView.UnfoldButton.onClick.AddListener(OnUnfoldClicked);
    }
}
