/*
 * Drives one expandable per-type row inside an open train record row, following the outer row's
 * pattern. InitWithView records the starting size and wires the unfold button. SetData fills the
 * texts, using a game name looked up from typeid. The first opening requests per-game records
 * through the dialog model, and AddChild turns them into TrainRecordGameItemView rows. Every
 * height change is followed by a rebuild of the container layout and a call to the outer row's
 * UpdateSize(true). That call comes after this row's new size is set, because the outer row
 * re-sums its children's heights.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Scripts.Entity;
using Scripts.Home.Check;

public class TrainRecordTypeItemController {

    public enum TrainGameId { PopUp = 1, AchromatPuzzleTrain = 2, TangramVisionTrain = 3, SummerBeachTrain = 4, Position = 5, KeepOut = 22, Beefsteak = 23, Linkage = 24, Sugar = 27, Jellyfish = 30, Fireball = 33 }

    public TrainRecordType TrainRecordType;

    public bool IsOpen = false;

    private Vector2 startSize = new Vector2();

    private TrainRecordTypeItemView trainRecordTypeItemView;

    public void InitWithView(BaseView view) {
        this.trainRecordTypeItemView = view as TrainRecordTypeItemView;
        // Only the width is reused; heights here are fixed multiples of 50.
        this.startSize = this.trainRecordTypeItemView.transform.GetComponent<RectTransform>().sizeDelta;
        InitButtonClick();
        // Unlike the outer row, the child area is not hidden here; it keeps the prefab's active
        // state until the first toggle.
        this.TriangleChange(false);
    }

    public void OnEnable() {
    }

    public void SetData(TrainRecordType trainRecordType) {
        this.TrainRecordType = trainRecordType;
        this.trainRecordTypeItemView.TypeText.text = GameConfig.GetGameNameByGameType(trainRecordType.typeid);
        // Same split by 60 as the outer row, so an integer 75 shows as "01:15".
        this.trainRecordTypeItemView.TrainTimeText.text = (trainRecordType.train_time / 60).ToString("00") + ":" + (trainRecordType.train_time % 60).ToString("00");
        this.trainRecordTypeItemView.PlayTimeText.text = (trainRecordType.playtime / 60).ToString("00") + ":" + (trainRecordType.playtime % 60).ToString("00");
        this.trainRecordTypeItemView.CorrectRateText.text = (float.Parse(trainRecordType.accuracy) * 100f).ToString("0.##") + "%";
        this.trainRecordTypeItemView.CompleteRateText.text = (float.Parse(trainRecordType.tascomrates) * 100f).ToString("0.##") + "%";
    }

    public void OnUnfoldClicked() {
        this.IsOpen = !this.IsOpen;
        this.TriangleChange(this.IsOpen);
        this.ShowChild(this.IsOpen);
    }

    public void ShowChild(bool show) {
        if (show) {
            this.trainRecordTypeItemView.ChildrenContent.gameObject.SetActive(true);
            // The height is one 50 row for this summary plus 50 per game row, so four games give
            // (4+1)*50 = 250. With no games yet it is 50 until AddChild resizes it.
            this.trainRecordTypeItemView.GetComponent<RectTransform>().sizeDelta = new Vector2(this.startSize.x, (this.trainRecordTypeItemView.ChildrenContent.childCount + 1) * 50);
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.trainRecordTypeItemView.transform.parent.GetComponent<RectTransform>());
            // This row sits in the outer row's ChildrenContent, so parent.parent is that outer
            // row. It must update after this size is set, because it sums its children's heights.
            this.trainRecordTypeItemView.transform.parent.parent.GetComponent<TrainRecordItemView>().TrainRecordItemController.UpdateSize(true);
            if (this.trainRecordTypeItemView.ChildrenContent.childCount == 0) {
                GetSubdata();
            }
        }
        else {
            this.trainRecordTypeItemView.ChildrenContent.gameObject.SetActive(false);
            this.trainRecordTypeItemView.GetComponent<RectTransform>().sizeDelta = new Vector2(this.startSize.x, 50);
            LayoutRebuilder.ForceRebuildLayoutImmediate(this.trainRecordTypeItemView.transform.parent.GetComponent<RectTransform>());
            // Passes true even when collapsing: the outer row is still open and only needs to
            // re-sum with this row back at 50.
            this.trainRecordTypeItemView.transform.parent.parent.GetComponent<TrainRecordItemView>().TrainRecordItemController.UpdateSize(true);
        }
    }

    public void TriangleChange(bool isOpen) {
        if (isOpen) {
            this.trainRecordTypeItemView.UnfoldButton.transform.Find("Packup").gameObject.SetActive(false);
            this.trainRecordTypeItemView.UnfoldButton.transform.Find("Unfold").gameObject.SetActive(true);
        }
        else {
            this.trainRecordTypeItemView.UnfoldButton.transform.Find("Packup").gameObject.SetActive(true);
            this.trainRecordTypeItemView.UnfoldButton.transform.Find("Unfold").gameObject.SetActive(false);
        }
    }

    public void GetSubdata() {
        GlobalController.Instance.ShowLoading("");
        // Records this view on the dialog controller, then queries by this type's creattime,
        // typeid and directeye.
        TrainRecordDialogController.Instance.QueryTrainRecordTypeItemView = this.trainRecordTypeItemView;
        TrainRecordDialogModel.Instance.SendUserTrainRecordGame(this.TrainRecordType.creattime, this.TrainRecordType.typeid, this.TrainRecordType.directeye);
    }

    public void AddChild(GameObject prefab, List<TrainRecordGame> trainRecordGames) {
        for (int i = 0; i < trainRecordGames.Count; i++) {
            Transform child = this.trainRecordTypeItemView.GetInstance(prefab).transform;
            child.SetParent(this.trainRecordTypeItemView.ChildrenContent);
            TrainRecordGameItemView childView = child.gameObject.AddComponent<TrainRecordGameItemView>();
            childView.TrainRecordGameItemController.SetData(trainRecordGames[i]);
            child.localPosition = new Vector3(0, 0, 0);
            child.localScale = new Vector3(1, 1, 1);
        }
        // Uses the count just added, so three games give 200, then passes the size upward as
        // ShowChild does.
        this.trainRecordTypeItemView.GetComponent<RectTransform>().sizeDelta = new Vector2(this.startSize.x, (trainRecordGames.Count + 1) * 50);
        LayoutRebuilder.ForceRebuildLayoutImmediate(this.trainRecordTypeItemView.transform.parent.GetComponent<RectTransform>());
        this.trainRecordTypeItemView.transform.parent.parent.GetComponent<TrainRecordItemView>().TrainRecordItemController.UpdateSize(true);
    }

    void InitButtonClick() {
        this.trainRecordTypeItemView.UnfoldButton.onClick.AddListener(OnUnfoldClicked);
    }
}
