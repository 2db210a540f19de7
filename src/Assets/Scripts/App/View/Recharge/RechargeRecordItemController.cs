/*
 * Holds one recharge record for its item view, writing only the order code into the ID text;
 * InitWithView must run before UpdateData, which writes through the stored view.
 */
using UnityEngine;
using Scripts.Entity;
using UnityEngine.UI;

public class RechargeRecordItemController
{
    public RechargeRecord rechargeRecord;
    private RechargeRecordItemView rechargeRecordItemView;

    public void InitWithView(BaseView view)
    {
        rechargeRecordItemView = view as RechargeRecordItemView;
        InitButtonClick();
    }

    public void UpdateData(RechargeRecord rechargeRecord)
    {
        this.rechargeRecord = rechargeRecord;
        rechargeRecordItemView.rechargeIDText.text = this.rechargeRecord.ordercode;
    }
    private void InitButtonClick()
    {
      
    }
}
