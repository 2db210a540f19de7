/*
 * Drives the ranking panel through one shared instance: InitWithView binds it to a RankView,
 * initialises RankModel and wires the close and paging buttons, so it must run before any request.
 * ReqRankList and the paging handlers store the page and the kind of request, show the loading
 * indicator and ask RankModel for data. The results arrive in the public RankItems and
 * HistoryGameData fields, and UpdateRankList and UpdateSelfGrade then copy them into the view's
 * rows and score texts. lastOperateFlag lets an empty reply after Next undo the page step, and
 * OnClose resets the per-open state and runs the caller's callback once.
 */
using System;
using System.Collections.Generic;
using Scripts.Entity;
using Scripts.Home.Recharge;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Common
{
    public class RankController
    {
        /// <summary>
        /// Records which action sent the latest rank request; only Next is acted on when the reply
        /// comes back empty.
        /// </summary>
        private enum OperateFlag
        {
            Previous,
            Next,
            Search
        }
        
        /// <summary>
        /// Private, so the static Instance is the only object of this class.
        /// </summary>
        RankController()
        {
        }

        public static RankController Instance
        {
            get { return singleInstance; }
        }

        private static readonly RankController singleInstance = new RankController();

        private RankView rankView;

        private RankModel rankModel;

        private Action closeCallBack;

        /// <summary>
        /// One-based page number shown in PageText; the paging handlers change it before the reply
        /// arrives.
        /// </summary>
        public uint CurPage;
        
        public int CountNum;

        public List<RankItem> RankItems;
        public GameHistoryData HistoryGameData;

        /// <summary>
        /// Score of the round that opened the panel, shown as the current score and reset to 0 on
        /// close.
        /// </summary>
        private int curScore;

        private OperateFlag lastOperateFlag;

        /// <summary>
        /// The view must be a RankView, because every later method reads its rows, texts and
        /// buttons through rankView.
        /// </summary>
        public void InitWithView(MonoBehaviour view)
        {
            rankView = view as RankView;
            rankModel = RankModel.Instance;
            rankModel.Init();
            InitButtonClick();
        }

        public void OnBack()
        {
        }

        /// <summary>
        /// 请求排行榜列表
        /// </summary>
        /// <param name="gameId">游戏ID</param>
        /// <param name="curPage">当前第几页，从1开始</param>
        /// <param name="pageCon">每页显示记录数</param>
        public void ReqRankList(uint gameId, uint curPage, uint pageCon, int score = 0,Action callBack = null)
        {
            CurPage = curPage;
            // Marking the request as Search means an empty reply leaves CurPage as it was.
            lastOperateFlag = OperateFlag.Search;
            curScore = score;
            closeCallBack = callBack;
            GlobalController.Instance.ShowLoading("");
            rankModel.ReqGameData();
            rankView.MyScoreTransform.Find("Score0/ScoreText").GetComponent<Text>().text = "当前：" + curScore.ToString();
            rankModel.ReqRanklist(gameId, curPage, pageCon);
        }
        
        /// <summary>
        /// 更新个人最高分排名
        /// </summary>
        public void UpdateSelfGrade()
        {
            // Until HistoryGameData is set this does nothing, so the best score and overall rank
            // keep their earlier text.
            if (HistoryGameData != null)
            {
                Debug.Log(HistoryGameData.rank.ToString()+"----"+ HistoryGameData.score.ToString());
                rankView.MyScoreTransform.Find("Score0/bestGrade").GetComponent<Text>().text = "历史:" + HistoryGameData.score.ToString();
                rankView.MyScoreTransform.Find("Score0/historyRank").GetComponent<Text>().text = "总排名：" + HistoryGameData.rank.ToString();

            }
        }
        
        /// <summary>
        /// 数据更新，更新排行榜数据
        /// </summary>
        public void UpdateRankList()
        {
            rankView.Show();
            if (RankItems != null && RankItems.Count > 0)
            {
                Debug.Log(RankItems);
                Debug.Log(rankView.RankList.Count);
                rankView.PageText.text = CurPage.ToString();
                // Walks every row slot the view has; slots beyond the returned items are hidden,
                // so a short last page shows only its entries.
                for (int i = 0; i < rankView.RankList.Count; i++)
                {
                    Debug.Log("RankList!!!");
                    Debug.Log("RankItemsCount" + RankItems.Count.ToString());
                    if (RankItems.Count >= i + 1) //存在数据
                    {
                        // On page one the first three rows show an icon instead of a rank number;
                        // every other row shows its number.
                        rankView.RankList[i].gameObject.SetActive(true);
                        //前三名
                        if (CurPage == 1 && i <= 2)
                        {
                            Debug.Log(rankView.RankList[i].Find("RankIcon"));
                            Debug.Log(rankView.RankList[i].Find("RankValueText"));
                            rankView.RankList[i].Find("RankIcon").gameObject.SetActive(true);
                            rankView.RankList[i].Find("RankValueText").gameObject.SetActive(false);
                        }
                        else
                        {
                            rankView.RankList[i].Find("RankIcon").gameObject.SetActive(false);
                            rankView.RankList[i].Find("RankValueText").gameObject.SetActive(true);
                            // Turns the row index into an overall rank assuming five rows per
                            // page, the size the paging buttons request: page 2, row 0 gives
                            // (2-1)*5+0+1 = 6.
                            rankView.RankList[i].Find("RankValueText").GetComponent<Text>().text = ((CurPage - 1) * 5 + i + 1).ToString();
                        }
                        Debug.Log("Show Data");
                        rankView.RankList[i].Find("NameText").GetComponent<Text>().text = RankItems[i].name;
                        rankView.RankList[i].Find("ScoreText").GetComponent<Text>().text = RankItems[i].userscore.ToString(); 
                    }
                    else //不存在数据
                    {
                        rankView.RankList[i].Find("RankIcon").gameObject.SetActive(false);
                        rankView.RankList[i].Find("RankValueText").gameObject.SetActive(false);
                        rankView.RankList[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // An empty reply after Next steps CurPage back, e.g. from 4 to 3, so the stored
                // page matches the rows still on screen; after Previous or Search the page is left
                // alone.
                if (lastOperateFlag == OperateFlag.Next)
                {
                    CurPage -= 1;
                }
                Alert.Instance.ShowWarn("没有更多了！");
            }
        }

        /// <summary>
        /// 关闭当前页面
        /// </summary>
        private void OnClose()
        {
            GlobalController.Instance.OnClickButton();
            // Sets Time.timeScale back to 1 so the game runs at normal speed once the panel is
            // closed.
            Time.timeScale = 1f;
            // The callback is cleared after it runs, so a second close does not invoke it again.
            closeCallBack?.Invoke();
            closeCallBack = null;
            curScore = 0;
            rankView?.Hide();
        }
        
        private void OnClickPreviousPage()
        {
            GlobalController.Instance.OnClickButton();

            // Stops at page one so that a page 0 is never requested.
            if (CurPage == 1)
            {
                Alert.Instance.ShowWarn("已经是最开始了！");
                return;
            }
            GlobalController.Instance.ShowLoading("");
            lastOperateFlag = OperateFlag.Previous;
            // The pre-decrement updates CurPage before sending, so the stored page and the
            // requested page agree.
            rankModel.ReqRanklist(GlobalController.Instance.GameInfo.gameId, --CurPage, 5);
        }

        private void OnClickNextPage()
        {
            GlobalController.Instance.OnClickButton();
            GlobalController.Instance.ShowLoading("");
            lastOperateFlag = OperateFlag.Next;
            // The page is advanced before it is known to exist; UpdateRankList steps it back if
            // the reply is empty.
            rankModel.ReqRanklist(GlobalController.Instance.GameInfo.gameId, ++CurPage, 5);
        }


        /// <summary>
        /// 关闭按钮事件添加
        /// </summary>
        private void InitButtonClick()
        {
            rankView.CloseButton.onClick.AddListener(OnClose);
            rankView.PrePageButton.onClick.AddListener(OnClickPreviousPage);
            rankView.NextPageButton.onClick.AddListener(OnClickNextPage);
        }
    }
}
