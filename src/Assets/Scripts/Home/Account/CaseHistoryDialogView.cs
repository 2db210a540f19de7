/*
 * Case history dialog view: Awake finds only the close button, at Dialog/CloseButton and with no
 * resizing, then gives itself to a new CaseHistoryDialogController of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaseHistoryDialogView : DialogBaseView
{
    [HideInInspector]
    public Button closeButton;
    [HideInInspector]
    public Button cureRecordButton;
    [HideInInspector]
    public Button rechargeQueryButton;
    [HideInInspector]
    public Button personalHistoryInformationButton;
    CaseHistoryDialogController caseHistoryDialogController;
    void Awake()
    {
        InitUI();
        caseHistoryDialogController = new CaseHistoryDialogController();
        caseHistoryDialogController.InitWithView(this);
    }
    public void InitUI()
    {
        closeButton = transform.Find("Dialog/CloseButton").GetComponent<Button>();
       
    }
}
