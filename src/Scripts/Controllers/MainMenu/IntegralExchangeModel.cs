/*
 * Singleton model that stores the most recently set integral list and handles the server response
 * for net action 21281. Init builds the action list, registers it with NetHelper and caches the
 * dialog controller that the success handler closes. On a response, the handler queues work onto
 * the main thread through ToolLoom. It shows a tip with the user's total integral and hides the
 * dialog from the tip's callback.
 */
using Custom;
using Scripts.NetWork;
using System.Collections.Generic;
public class IntegralExchangeModel : BaseModel
{
    #region private methods
    private static readonly IntegralExchangeModel singleInstance = new IntegralExchangeModel();
    private IntegralExchangeDialogController mIntegralExchangeDialogController;
    private List<NetAction> netActions;
    private SomeIntegrallistData mSomeIntegrallistData;
    #endregion

    public static IntegralExchangeModel Instance {
        get {
            return singleInstance;
        }
    }

    public void SetSomeIntegrallistData(SomeIntegrallistData data) {
        mSomeIntegrallistData = data;
    }

    public SomeIntegrallistData GetSomeIntegrallistData() {
        return mSomeIntegrallistData;
    }

    public override void Init() {
        // AddCallBack must run first, because RegisterCallBack registers whatever list netActions
        // holds.
        AddCallBack();
        RegisterCallBack();
        mIntegralExchangeDialogController = IntegralExchangeDialogController.Instance;
    }
     
    public override void AddCallBack() {
        // Each call replaces the list. UnRegisterCallBack passes the current instance, so
        // registration and removal use the same list.
        netActions = new List<NetAction> {
             new NetAction(21281,SomeIntegraupSuc)
        };
    }
    /// <summary>
    /// SomeIntegraup suc
    /// </summary>
    /// <param name="obj"></param>
    private void SomeIntegraupSuc(string obj) {
        // Alert and the dialog are touched only inside this queued action.
        ToolLoom.QueueOnMainThread(() => {
            // The response string is unused. The total comes from GlobalController's user profile,
            // not from the server payload.
            Alert.Instance.ShowTip(string.Format("合并积分成功,当前登录卡\n总积分为:{0}", GlobalController.Instance.UserProfile.integral), () => {
                mIntegralExchangeDialogController.HideView();
            });
        });
    }

    public override void RegisterCallBack() {
        NetHelper.Instance.RegisterCallBacks(netActions);
    }

    public override void UnRegisterCallBack() {
        NetHelper.Instance.UnRegisterCallBacks(netActions);
    }
}

public struct SomeIntegrallistItemData
{
    public string loginName { get; set; }
    public int integral { get; set; }
}

public class SomeIntegrallistData
{
    public List<SomeIntegrallistItemData> itemList { get; set; }
    /// <summary>
    /// Nothing here keeps totalnum in step with itemList.Count.
    /// </summary>
    public int totalnum { get; set; }
}
