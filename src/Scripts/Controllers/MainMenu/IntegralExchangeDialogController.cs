/*
 * Eagerly created singleton between the points-exchange dialog and its data. When the view
 * registers, it reads the item list from IntegralExchangeModel, initialises the model and has the
 * view render the list. It also sends the exchange request through NetHelper and hides the view on
 * request.
 */
using Scripts.NetWork;
using UnityEngine;

public class IntegralExchangeDialogController
{
    #region Private methods
    private IntegralExchangeView mIntegralExchangeView;
    private IntegralExchangeModel mIntegralExchangeModel;
    #endregion

    #region public methods
    private static readonly IntegralExchangeDialogController singleInstance = new IntegralExchangeDialogController();

    private IntegralExchangeDialogController() {
    }

    public static IntegralExchangeDialogController Instance {
        get {
            return singleInstance;
        }
    }

    /// <summary>
    /// init
    /// </summary>
    /// <param name="view"></param>
    public void InitWithView(BaseView view) {
        mIntegralExchangeView = view as IntegralExchangeView;
        // responce for socket
        SomeIntegrallistData integralList = IntegralExchangeModel.Instance.GetSomeIntegrallistData();

        // The list is read before Init runs, so the view shows whatever the model held at that
        // point.
        mIntegralExchangeModel = IntegralExchangeModel.Instance;
        mIntegralExchangeModel.Init();
        mIntegralExchangeView.ShowIntegrallistData(integralList);
    }

    /// <summary>
    /// show
    /// </summary>
    public void OnEnable() {

    }

   
    /// <summary>
    /// Send socket someIntegraup
    /// </summary>
    public void SendSocketExchange() { 
        NetHelper.Instance.SendSomeIntegraUp();
    }

    /// <summary>
    /// hide
    /// </summary>
    public void HideView() {
        // Does nothing until a view has registered through InitWithView.
        mIntegralExchangeView?.Hide();
    }
    #endregion
}
