/*
 * Unity view for one recharge record entry; on Awake it creates its own
 * RechargeRecordItemController and binds this view to it.
 */
using Amblyopia;
using Scripts.Entity;
using UnityEngine;
using UnityEngine.UI;

public class RechargeRecordItemView : DialogBaseView
{
    [HideInInspector]
    public Text rechargeIDText;
    [HideInInspector]
    public Text nameText;
    [HideInInspector]
    public Text amountText;
    [HideInInspector]
    public Text priceText;
    [HideInInspector]
    public Text dateText;


    RechargeRecordItemController rechargeRecordItemController;

    // Use this for initialization
    void Awake()
    {
        InitUI();
        // Each view instance gets a fresh controller, and its Text fields are not assigned here
        // because InitUI is empty.
        rechargeRecordItemController = new RechargeRecordItemController();
        rechargeRecordItemController.InitWithView(this);
    }
    public void InitUI()
    {
    }
}
