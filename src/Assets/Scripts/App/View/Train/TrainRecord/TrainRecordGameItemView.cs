/*
 * Unity view for one game row in a training record. Awake first finds six Text children under
 * ItemContent by path, then creates a TrainRecordGameItemController bound to this view, so the
 * controller starts with the fields already set. OnEnable hands off to that controller.
 */
using Amblyopia;
using Scripts.Entity;
using UnityEngine;
using UnityEngine.UI;

public class TrainRecordGameItemView : BaseView
{
    public TrainRecordGameItemController TrainRecordGameItemController;
    [HideInInspector]
    public Text TimeText;
    [HideInInspector]
    public Text GameNameText;
    [HideInInspector]
    public Text PlayTimeText;
    [HideInInspector]
    public Text ParamText;
    [HideInInspector]
    public Text CorrectRateText;
    [HideInInspector]
    public Text CompleteRateText;

    void Awake()
    {
        InitUI();
        TrainRecordGameItemController = new TrainRecordGameItemController();
        TrainRecordGameItemController.InitWithView(this);
    }
    public void InitUI()
    {
        // If a named child is missing, Find returns null and GetComponent throws, so the prefab
        // must keep these exact paths under ItemContent.
        TimeText = transform.Find("ItemContent/TimeText").GetComponent< Text>();
        GameNameText = transform.Find("ItemContent/GameNameText").GetComponent<Text>();
        PlayTimeText = transform.Find("ItemContent/PlayTimeText").GetComponent<Text>();
        ParamText = transform.Find("ItemContent/ParamText").GetComponent<Text>();
        CorrectRateText = transform.Find("ItemContent/CorrectRateText").GetComponent<Text>();
        CompleteRateText = transform.Find("ItemContent/CompleteRateText").GetComponent<Text>();
    }
    /// <summary>
    /// 获取实例
    /// </summary>
    /// <param name="gameObject"></param>
    /// <returns></returns>
    public GameObject GetInstance(GameObject gameObject)
    {
        // Unity's Instantiate clones the given object and returns the copy with no parent.
        return Instantiate(gameObject);
    }

    private void OnEnable()
    {
        TrainRecordGameItemController?.OnEnable();
    }
}
