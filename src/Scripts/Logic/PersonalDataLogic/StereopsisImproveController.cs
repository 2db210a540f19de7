/*
 * Pages through stereopsis records ten at a time and draws them as one smooth line on the view's
 * LineChart. Paging state and button rules follow the same path as the converge/divide controller.
 * OnEnable resets to page 1 and requests it. UpdateStereopsisImprove redraws from the public
 * StereopsisImproves list and CountNum. Each plotted point also gets its record's creattime
 * appended.
 */
using System.Collections.Generic;
using Scripts.Entity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI; // Required when using UI elements.
using XCharts;
using Scripts.Home.Recharge;
public class StereopsisImproveController
{
    private StereopsisImproveView stereopsisImproveView;
    private StereopsisImproveModel stereopsisImproveModel ;

    private static readonly StereopsisImproveController singleInstance = new StereopsisImproveController();
    public List<StereopsisImprove> StereopsisImproves;


    /// <summary>
    /// Total record count on the server side. Page count is Mathf.Ceil(CountNum / 10f), so 11 gives
    /// 2 pages.
    /// </summary>
    public int CountNum = 0;
    private uint curPage = 1;
    private StereopsisImproveController() { }

    public static StereopsisImproveController Instance
    {
        get
        {
            return singleInstance;
        }
    }

    private enum OperateFlag
    {
        Previous,
        Next,
        Search
    }

    /// <summary>
    /// Tells UpdateStereopsisImprove whether an empty reply came from Next, Previous or the initial
    /// search.
    /// </summary>
    private OperateFlag lastOperateFlag;

    public void InitWithView(BaseView view)
    {
        stereopsisImproveView = view as StereopsisImproveView;
        stereopsisImproveView.LineChart.GetIndexAction = GetIndexByStere;
        InitButtonClick();
        CountNum = 0;
        stereopsisImproveModel = StereopsisImproveModel.Instance;
        stereopsisImproveModel.Init();
    }

    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        stereopsisImproveView.Hide();
    }
    /// <summary>
    /// 显示界面时发送请求
    /// </summary>
    public void OnEnable()
    {
        Debug.Log("获取提高数据");
        stereopsisImproveView.LineChart.RemoveData();
        curPage = 1;
        lastOperateFlag = OperateFlag.Search;
        // The count shown is whatever CountNum holds when the panel opens, until the reply updates
        // it.
        stereopsisImproveView.pageText.text = curPage.ToString() + "/" + Mathf.Ceil(this.CountNum / 10f);
        stereopsisImproveModel.SendLiTiShiList(curPage, 10);
    }

    public void UpdateStereopsisImprove()
    {
        Debug.Log("init");
        if (StereopsisImproves != null && StereopsisImproves.Count > 0)
        {
            // Turns 999 into 1200 before plotting.
            DataFilter();
            stereopsisImproveView.pageText.text = curPage.ToString() + "/" + Mathf.Ceil(this.CountNum / 10f);
            stereopsisImproveView.LineChart.xAxes[0].ClearData();
            stereopsisImproveView.LineChart.xAxes[0].splitNumber = 10;
            stereopsisImproveView.LineChart.RemoveData();
            stereopsisImproveView.LineChart.AddSerie(SerieType.Line, null, true, false);
            stereopsisImproveView.LineChart.series.GetSerie(0).name = "立体视";
            stereopsisImproveView.LineChart.series.GetSerie(0).lineType = LineType.Smooth;
            stereopsisImproveView.LineChart.legend.show = true;
            stereopsisImproveView.LineChart.legend.location = Location.defaultBottom;
            stereopsisImproveView.LineChart.legend.location.bottom = -60f;
            if (StereopsisImproves.Count == 1)
            {
                // A lone record is plotted twice so the series has two points to draw a line.
                for (int i = 0; i <= 1; i++)
                {

                    if (curPage == 1 && i == 0)
                    {
                        stereopsisImproveView.LineChart.AddXAxisData("初次");
                    }
                    else
                    {
                        // The label is the record's number across pages: page 3, i = 0 gives 20 +
                        // 0 + 1 = 21.
                        stereopsisImproveView.LineChart.AddXAxisData(((10 * (curPage) - 10) + i + 1) + "次");
                    }

                    stereopsisImproveView.LineChart.AddData(0, StereopsisImproves[0].stereopsis, null);
                    stereopsisImproveView.LineChart.series.list[0].data[i].data.Add(StereopsisImproves[0].creattime);
                }
            }
            else
            {
                for (int i = 0; i < StereopsisImproves.Count; i++)
                {
                    if (curPage == 1 && i == 0)
                    {
                        stereopsisImproveView.LineChart.AddXAxisData("初次");
                    }
                    else
                    {
                        stereopsisImproveView.LineChart.AddXAxisData(((10 * (curPage) - 10) + i + 1) + "次");
                    }

                    stereopsisImproveView.LineChart.AddData(0, StereopsisImproves[i].stereopsis, null);
                    stereopsisImproveView.LineChart.series.list[0].data[i].data.Add(StereopsisImproves[i].creattime);
                }
            }
        }
        else
        {
            if (curPage != 1)
            {
                Alert.Instance.ShowWarn("没有更多了！");
            }
            // After an empty reply to Next, curPage steps back to the last page that had data.
            if (lastOperateFlag == OperateFlag.Next)
            {
                curPage--;
            }

            if (lastOperateFlag == OperateFlag.Search)
            {
                stereopsisImproveView.pageText.text = curPage.ToString() + "/" + Mathf.Ceil(this.CountNum / 10f);
            }
        }
    }

    /// <summary>
    /// Maps only the listed values to fixed indices: 20→8, 40→7, 60→6, 100→5, 200→4, 400→3, 800→2
    /// and 999→1. Any other value, including the 1200 that DataFilter writes, falls through to 1.
    /// </summary>
    private float GetIndexByStere(float stere)
    {
        if (stere <= 100)
        {
            if (stere == 20)
            {
                return 8;
            }
            else if (stere == 40)
            {
                return 7;
            }
            else if (stere == 60)
            {
                return 6;
            }
            else if (stere == 100)
            {
                return 5;
            }
        }
        else if (stere <= 400)
        {
            if (stere == 200)
            {
                return 4;
            }
            else if (stere == 400)
            {
                return 3;
            }
        }
        else
        {
            if (stere == 800)
            {
                return 2;
            }
            else if (stere == 999)
            {
                return 1;
            }
        }
        return 1;

    }

    /// <summary>
    /// 把服务器获取的数据 转为符合坐标轴的数据
    /// </summary>
    private void DataFilter()
    {
        if (StereopsisImproves != null && StereopsisImproves.Count > 0)
        {
            for (int i = 0; i < StereopsisImproves.Count; i++)
            {
                if (StereopsisImproves[i].stereopsis == 999)
                {
                    StereopsisImproves[i].stereopsis = 1200;
                }
            }

        }
    }

    private void OnClickPreviousPage()
    {
        GlobalController.Instance.OnClickButton();
        if (curPage == 1)
        {
            Alert.Instance.ShowWarn("已经是最开始了！");
        }
        else
        {
            lastOperateFlag = OperateFlag.Previous;
            GlobalController.Instance.ShowLoading(string.Empty);
            // The page is decremented before it is sent, so the request asks for the new page.
            stereopsisImproveModel.SendLiTiShiList(--curPage, 10);
        }

    }

    private void OnClickNextPage()
    {
        GlobalController.Instance.OnClickButton();
        // Refuses to go past the last page; with CountNum 11, page 2 is the end.
        if (curPage >= Mathf.Ceil(this.CountNum / 10f))
        {
            Alert.Instance.ShowWarn("已经到底了！");
        }
        else
        {
            lastOperateFlag = OperateFlag.Next;
            GlobalController.Instance.ShowLoading(string.Empty);
            stereopsisImproveModel.SendLiTiShiList(++curPage, 10);
        }

    }

    private void InitButtonClick()
    {
        stereopsisImproveView.previousButton.onClick.AddListener(OnClickPreviousPage);
        stereopsisImproveView.nextButton.onClick.AddListener(OnClickNextPage);
    }
}
