using UnityEngine;
using Scripts.Entity;
using UnityEngine.UI;

public class RechargeRecordItemController
{
    public RechargeRecord rechargeRecord;
    private RechargeRecordItemView rechargeRecorditemView;

    public void InitWithView(BaseView view)
    {
        rechargeRecorditemView = view as RechargeRecordItemView;
        InitButtonClick();
    }

    public void UpdateData(RechargeRecord rechargeRecord)
    {
        this.rechargeRecord = rechargeRecord;
        rechargeRecorditemView.rechargeIDText.text = this.rechargeRecord.ordercode;
    }
    private void InitButtonClick()
    {
      
    }
}
