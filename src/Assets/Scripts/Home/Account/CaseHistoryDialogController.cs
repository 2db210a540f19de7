/*
 * Controls the case history dialog; unlike the other account controllers, each view creates its
 * own instance instead of sharing one. Only the close button gets a handler, which calls
 * GlobalController.OnClickButton and hides the view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CaseHistoryDialogController
{
    CaseHistoryDialogView caseHistoryDialogView;
    Dictionary<Enum, GameObject> contentObjects = new Dictionary<Enum, GameObject>();
    public void InitWithView(BaseView view)
    {
        caseHistoryDialogView = view as CaseHistoryDialogView;
  
        InitButtonClick();
    }

    public void OnClickedCureRecord()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Account/CureRecordDialog", caseHistoryDialogView.transform.parent.gameObject);
    }


    public void OnClickedRechargeQuery()
    {
        GlobalController.Instance.OnClickButton();
        Amblyopia.Tool.LoadDialog("Account/RechargeRecordDialog", caseHistoryDialogView.transform.parent.gameObject);
    }

    public void OnClickedPersonalHistoryInformation()
    {
        GlobalController.Instance.OnClickButton();
        // Loads the case history dialog again, under this dialog's parent.
        Amblyopia.Tool.LoadDialog("Account/CaseHistoryDialog", caseHistoryDialogView.transform.parent.gameObject);
    }

    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        caseHistoryDialogView.Hide();
    }
    private void InitButtonClick() {
        caseHistoryDialogView.closeButton.onClick.AddListener(OnClose);
    }
}
