/*
 * Pages through converge/divide records ten at a time and draws them as two smooth lines on the
 * view's LineChart. The view hands itself to the shared instance through InitWithView. Each
 * OnEnable resets to page 1 and asks the model for that page. UpdateBlendImprove then redraws from
 * the public BlendImproves list and CountNum. curPage and lastOperateFlag are shared between the
 * page buttons and UpdateBlendImprove, so an empty page can undo a forward step.
 */
using System.Collections.Generic;
using Scripts.Entity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI; // Required when using UI elements.

using XCharts;
using Scripts.Home.Recharge;

public class BlendImproveController
{
    private BlendImproveView blendImproveView;
    private Scripts.Home.Recharge.BlendImproveModel blendImproveModel;

    private static readonly BlendImproveController singleInstance = new BlendImproveController();
    public List<BlendImprove> BlendImproves;


    /// <summary>
    /// Total number of records on the server side. Page count is Mathf.Ceil(CountNum / 10f), so 25
    /// gives 3 pages and 0 gives 0.
    /// </summary>
    public int CountNum = 0;
    private uint curPage = 1;
    private BlendImproveController() { }

    public static BlendImproveController Instance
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
    /// Records which action asked for the current page, so UpdateBlendImprove knows what to roll
    /// back when the page comes back empty.
    /// </summary>
    private OperateFlag lastOperateFlag;

    public void InitWithView(BaseView view)
    {
        blendImproveView = view as BlendImproveView;
        // The chart uses GetIndexByBlend to turn a record value into a position on its axis.
        blendImproveView.LineChart.GetIndexAction = GetIndexByBlend;
        InitButtonClick();
        CountNum = 0;
        blendImproveModel = BlendImproveModel.Instance;
        blendImproveModel.Init();
    }

    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        blendImproveView.Hide();
    }
    /// <summary>
    /// 显示界面时发送请求
    /// </summary>
    public void OnEnable()
    {
        Debug.Log("获取提高数据");
        blendImproveView.LineChart.RemoveData();
        curPage = 1; 
        lastOperateFlag = OperateFlag.Search;
        // With CountNum 25 this reads "1/3"; before any count is known it reads "1/0".
        blendImproveView.pageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10f);
        blendImproveModel.SendRongHeList(curPage, 10);
    }

    public void UpdateBlendImprove()
    {
        Debug.Log("init");
        if (BlendImproves != null && BlendImproves.Count > 0)
        {
            // Values of 999 are zeroed in place before plotting.
            DataFilter();
            blendImproveView.pageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10f);
            blendImproveView.LineChart.xAxes[0].ClearData();
            blendImproveView.LineChart.xAxes[0].splitNumber = 10;
            blendImproveView.LineChart.RemoveData();
            // Series 0 carries converge and series 1 carries divide; both are rebuilt from scratch
            // on every update.
            blendImproveView.LineChart.AddSerie(SerieType.Line, null, true, false);
            blendImproveView.LineChart.AddSerie(SerieType.Line, null, true, false);
            blendImproveView.LineChart.series.GetSerie(0).name = "集合";
            blendImproveView.LineChart.series.GetSerie(0).lineType = LineType.Smooth;

            blendImproveView.LineChart.series.GetSerie(1).name = "散开";
            blendImproveView.LineChart.series.GetSerie(1).lineType = LineType.Smooth;
            blendImproveView.LineChart.legend.show = true;
            blendImproveView.LineChart.legend.location = Location.defaultBottom;
            blendImproveView.LineChart.legend.location.bottom = -60f;
            if (BlendImproves.Count == 1)
            {
                // A single record is plotted twice so each series has two points and draws a line;
                // its creattime is appended to series 0's data items.
                for (int i = 0; i <= 1; i++)
                {
                    if (curPage == 1 && i == 0)
                    {
                        blendImproveView.LineChart.AddXAxisData("初次");
                    }
                    else
                    {
                        // The label is the record's number across all pages: on page 2 with i = 3
                        // it is 10 + 3 + 1 = 14. On page 1 the first point gets the "first" label
                        // instead.
                        blendImproveView.LineChart.AddXAxisData(((10 * (curPage) - 10) + i + 1) + "次");
                    }

                    blendImproveView.LineChart.AddData(0, BlendImproves[0].converge, null);
                    blendImproveView.LineChart.AddData(1, BlendImproves[0].divide, null);
                    blendImproveView.LineChart.series.list[0].data[i].data.Add(BlendImproves[0].creattime);
                }
            }
            else
            {
                for (int i = 0; i < BlendImproves.Count; i++)
                {
                    if (curPage == 1 && i == 0)
                    {
                        blendImproveView.LineChart.AddXAxisData("初次");
                    }
                    else
                    {
                        blendImproveView.LineChart.AddXAxisData(((10 * (curPage) - 10) + i + 1) + "次");
                    }


                    blendImproveView.LineChart.AddData(0, BlendImproves[i].converge, null);
                    blendImproveView.LineChart.AddData(1, BlendImproves[i].divide, null);
                }
            }
        }
        else
        {
            if (curPage != 1)
            {
                Alert.Instance.ShowWarn("没有更多了！");
            }
            // An empty reply after Next steps curPage back, so the page that failed to load is not
            // kept as the current one.
            if (lastOperateFlag == OperateFlag.Next)
            {
                curPage--;
            }

            if (lastOperateFlag == OperateFlag.Search)
            {
                blendImproveView.pageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10f);
            }
        }
    }

    /// <summary>
    /// Maps the absolute value piecewise-linearly to an axis index. 0–3 spans index 0–1, then 3–5,
    /// 5–7 and 7–10 each span one index, then every 5 units up to 40 adds one. For example, 12
    /// gives 4 + 2/5 = 4.4 and -6 gives 2.5. Above 40 the result is -1.
    /// </summary>
    private float GetIndexByBlend(float blend)
    {
        float blendPointX = Mathf.Abs(blend);
        if (blendPointX <= 3)
        {
            return blendPointX / 3;
        }
        else if (blendPointX <= 5)
        {
            return 1 + (blendPointX - 3) / 2;
        }
        else if (blendPointX <= 7)
        {
            return 2 + (blendPointX - 5) / 2;
        }
        else if (blendPointX <= 10)
        {
            return 3 + (blendPointX - 7) / 3;
        }
        else if (blendPointX <= 15)
        {
            return 4 + (blendPointX - 10) / 5;
        }
        else if (blendPointX <= 20)
        {
            return 5 + (blendPointX - 15) / 5;
        }
        else if (blendPointX <= 25)
        {
            return 6 + (blendPointX - 20) / 5;
        }
        else if (blendPointX <= 30)
        {
            return 7 + (blendPointX - 25) / 5;
        }
        else if (blendPointX <= 35)
        {
            return 8 + (blendPointX - 30) / 5;
        }
        else if (blendPointX <= 40)
        {
            return 9 + (blendPointX - 35) / 5;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// 把服务器获取的数据 转为符合坐标轴的数据
    /// </summary>
    private void DataFilter()
    {
        if (BlendImproves != null && BlendImproves.Count > 0)
        {
            for (int i = 0; i < BlendImproves.Count; i++)
            {
                // If either value is 999, both are set to 0, so the record plots at the bottom of
                // both lines.
                if (BlendImproves[i].divide == 999 || BlendImproves[i].converge == 999)
                {
                    BlendImproves[i].divide = 0;
                    BlendImproves[i].converge = 0;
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
            // The pre-decrement changes curPage before the request, so the request asks for the
            // new page.
            blendImproveModel.SendRongHeList(--curPage, 10);
        }

    }

    private void OnClickNextPage()
    {
        GlobalController.Instance.OnClickButton();
        // With CountNum 25, Next is refused on page 3. With CountNum 0, Next is refused even on
        // page 1.
        if (curPage >= Mathf.Ceil(CountNum / 10f))
        {
            Alert.Instance.ShowWarn("已经到底了！");
        }
        else
        {
            lastOperateFlag = OperateFlag.Next;
            GlobalController.Instance.ShowLoading(string.Empty);
            blendImproveModel.SendRongHeList(++curPage, 10);
        }

    }

    private void InitButtonClick()
    {
        blendImproveView.previousButton.onClick.AddListener(OnClickPreviousPage);
        blendImproveView.nextButton.onClick.AddListener(OnClickNextPage);
    }
}
