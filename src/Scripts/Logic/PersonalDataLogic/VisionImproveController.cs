using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XCharts;
using Scripts.Entity;
using Scripts.Home.Recharge;

/// <summary>
/// Singleton that pages the eye-sight history ten records at a time into a two-line chart.
/// </summary>
public class VisionImproveController
{
    //单例
    private static readonly VisionImproveController singleInstance = new VisionImproveController();

    //当前页
    private uint curPage = 1;

    public List<VisionImprove> VisionImproves;
    /// <summary>
    /// Total record count. The page count is ceil(CountNum / 10), e.g. 23 gives 3; 0 gives 0, so
    /// the text reads "1/0".
    /// </summary>
    public int CountNum;

    VisionImproveView visionImproveView;
    private VisionImproveModel visionImproveModel;

    /// <summary>
    /// Records which action fetched the current page, so an empty result can undo a Next.
    /// </summary>
    private enum OperateFlag : int { Previous, Next, Search };
    private OperateFlag lastOperateFlag;

    //获取单例
    public static VisionImproveController Instance
    {
        get { return singleInstance; }
    }

    //不允许外部创建
    private VisionImproveController() { }

    public void InitWithView(BaseView view)
    {
        visionImproveView = view as VisionImproveView;

        
        visionImproveView.LineChart.GetIndexAction = GetIndexByVision;

        InitButtonClick();
        CountNum = 0;

        visionImproveModel = VisionImproveModel.Instance;
        visionImproveModel.Init();
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
        visionImproveView.Hide();
    }


    /// <summary>
    /// 页面展示时
    /// </summary>
    public void OnEnable()
    {
        Debug.Log("获取提高数据");
        visionImproveView.LineChart.RemoveData();
        // Always starts again from page 1. The page text uses whatever CountNum holds at this
        // moment.
        curPage = 1;
        lastOperateFlag = OperateFlag.Search;
        //显示页数
        visionImproveView.pageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10.0f).ToString();
        visionImproveModel.SendEyeSightList(curPage, 10);
        
    }

    public void UpdateVisionImprove()
    {
        Debug.Log("init");
        if (VisionImproves != null && VisionImproves.Count > 0)
        {
            //显示页数
            visionImproveView.pageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10.0f).ToString();
            // The chart is rebuilt from scratch: series 0 is the left eye and series 1 the right
            // eye.
            visionImproveView.LineChart.xAxes[0].ClearData();
            visionImproveView.LineChart.xAxes[0].splitNumber = 10;
            visionImproveView.LineChart.RemoveData();
            visionImproveView.LineChart.AddSerie(SerieType.Line);
            visionImproveView.LineChart.AddSerie(SerieType.Line);
            visionImproveView.LineChart.series.GetSerie(0).name = "左眼视力";
            visionImproveView.LineChart.series.GetSerie(0).lineType = LineType.Smooth;
            visionImproveView.LineChart.series.GetSerie(1).name = "右眼视力";
            visionImproveView.LineChart.series.GetSerie(1).lineType = LineType.Smooth;
            visionImproveView.LineChart.legend.show = true;
            visionImproveView.LineChart.legend.location = XCharts.Location.defaultBottom;
            visionImproveView.LineChart.legend.location.bottom = -60;

            // A single record is plotted twice so the line gets two points. On page 1 the labels
            // read "初次" and "2次".
            if (VisionImproves.Count == 1)
            {
                for (int i = 0; i <= 1; i++)
                {
                    if (curPage == 1 && i == 0)
                    {
                        visionImproveView.LineChart.AddXAxisData("初次", 0);
                    }
                    else
                    {
                        // Label number is 10*(curPage-1)+i+1, e.g. page 2, i=3 gives "14次".
                        visionImproveView.LineChart.AddXAxisData(((10 * curPage) - 10 + i + 1).ToString() + "次", 0);
                    }
                    Debug.Log(visionImproveView.LineChart.series.GetCurrData(0, 1));
                    visionImproveView.LineChart.AddData(0, float.Parse(VisionImproves[0].leftdegree));
                    visionImproveView.LineChart.AddData(1, float.Parse(VisionImproves[0].rightdegree));
                    // creattime is attached to the left-eye point just added at index i. This
                    // depends on AddData having created that item.
                    visionImproveView.LineChart.series.list[0].data[i].data.Add(VisionImproves[0].creattime);
                }
                return;
            }


            for (int i = 0; i < VisionImproves.Count; i++)
            {
                if (curPage == 1 && i == 0)
                {
                    visionImproveView.LineChart.AddXAxisData("初次", 0);
                }
                else
                {
                    visionImproveView.LineChart.AddXAxisData(((10 * curPage) - 10 + i + 1).ToString() + "次", 0);
                }
                visionImproveView.LineChart.AddData(0,float.Parse(VisionImproves[i].leftdegree));
                visionImproveView.LineChart.AddData(1,float.Parse(VisionImproves[i].rightdegree));
                visionImproveView.LineChart.series.list[0].data[i].data.Add(VisionImproves[i].creattime);
            }
        }
        else
        {
            // The chart keeps the previous page's data here. Only a Next is rolled back, because
            // it had already advanced curPage.
            if (curPage != 1)
            {
                Alert.Instance.ShowWarn("没有更多了！");
            }

            if (lastOperateFlag == OperateFlag.Next)
            {
                curPage--;
            }


            //显示页数
            visionImproveView.pageText.text = curPage.ToString() + "/" + Mathf.Ceil(CountNum / 10.0f).ToString();
        }
    }

    /// <summary>
    /// Matches with exact float equality. A value parsed from "0.1" equals 0.1f, but anything off
    /// the list, such as 0.35, gives -1. 0.1 to 2.0 map to 1 to 16 in ascending order.
    /// </summary>
    private float GetIndexByVision(float vision)
    {
        switch (vision)
        {
            case 0.1f:
                return 1;
            case 0.12f:
                return 2;
            case 0.15f:
                return 3;
            case 0.2f:
                return 4;
            case 0.25f:
                return 5;
            case 0.3f:
                return 6;
            case 0.4f:
                return 7;
            case 0.5f:
                return 8;
            case 0.6f:
                return 9;
            case 0.7f:
                return 10;
            case 0.8f:
                return 11;
            case 0.9f:
                return 12;
            case 1f:
                return 13;
            case 1.2f:
                return 14;
            case 1.5f:
                return 15;
            case 2f:
                return 16;
            default:
                return -1;
        }
    }

    private void OnClickPreviousPage()
    {
        GlobalController.Instance.OnClickButton();
        // Guards page 1, which also keeps the unsigned curPage from wrapping below zero.
        if (curPage == 1)
        {
            Alert.Instance.ShowWarn("已经是最开始了！");
            return;
        }
        lastOperateFlag = OperateFlag.Previous;
        GlobalController.Instance.ShowLoading();
        visionImproveModel.SendEyeSightList(--curPage, 10);
    }

    private void OnClickNextPage()
    {
        GlobalController.Instance.OnClickButton();
        // Blocks paging past the last page, e.g. CountNum 20 gives 2 pages. With CountNum 0 the
        // limit is 0, so Next is always blocked.
        if (curPage >= Mathf.Ceil(CountNum/10.0f))
        {
            Alert.Instance.ShowWarn("已经到底了！");
            return;
        }
        lastOperateFlag = OperateFlag.Next;
        GlobalController.Instance.ShowLoading();
        visionImproveModel.SendEyeSightList(++curPage, 10);
    }


    private void InitButtonClick()
    {   
        visionImproveView.previousButton.onClick.AddListener(OnClickPreviousPage);
        visionImproveView.nextButton.onClick.AddListener(OnClickNextPage);
    }
}
