/*
 * Singleton model for the ranking panel: it sends the paged ranking request and the user's own
 * game-data request through NetHelper, and receives replies 21112 and 21251 through the handlers
 * built in AddCallBack. Each handler queues its work with ToolLoom.QueueOnMainThread, hides the
 * loading indicator, parses the JSON, stores the result on RankController and then asks the
 * controller to redraw. Init must run first, since it registers the handlers and caches the
 * controller they write to.
 */
using System.Collections.Generic;
using Custom;
using Newtonsoft.Json;
using Scripts.Common;
using Scripts.Entity;
using Scripts.NetWork;
using UnityEngine;

namespace Scripts.Home.Recharge
{
    public class RankModel : BaseModel
    {
        public RankModel()
        {

        }
        private static readonly RankModel singleInstance = new RankModel();

        public static RankModel Instance
        {
            get { return singleInstance; }
        }

        public override void Init()
        {
            AddCallBack();
            RegisterCallBack();
            rankController = RankController.Instance;
        }

        /// <summary>
        /// 排行榜 gameid curpage pagecon
        /// </summary>
        public void ReqRanklist(uint gameId, uint curpage, uint pagecon)
        {
            NetHelper.Instance.ReqRanklist(gameId, curpage, pagecon);
        }
        
        /// <summary>
        /// 请求用户游戏数据
        /// </summary>
        public void ReqGameData()
        {
            NetHelper.Instance.SendUserGameRankReq();
        }
        
        /// <summary>
        /// Shape of the ranking reply; Json.NET fills totalnum and itemList from JSON keys of the
        /// same names, matching case-insensitively.
        /// </summary>
        public class RankList
        {
            public int totalnum;

            public List<RankItem> itemList { set; get; }
        }
        
        public void RankListCallBack(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                GlobalController.Instance.HideLoading();
                var rankList = JsonConvert.DeserializeObject<RankList>(data);
                if (rankList != null)
                {
                    // Both fields are set before UpdateRankList so the redraw sees the new total
                    // and the new page together; a reply that parses to null leaves the previous
                    // data and skips the redraw.
                    rankController.CountNum = rankList.totalnum;
                    rankController.RankItems = rankList.itemList;
                    rankController.UpdateRankList();
                }
            });
        }
        
        /// <summary>
        /// 请求游戏个人用户数据回调
        /// </summary>
        public void UserGameDataCallBack(string data)
        {
            ToolLoom.QueueOnMainThread(() =>
            {
                GlobalController.Instance.HideLoading();
                var historyGameData = JsonConvert.DeserializeObject<GameHistoryData>(data);
                if (historyGameData != null)
                {
                    // Same pattern as the ranking reply: store first, then UpdateSelfGrade reads
                    // the stored data.
                    rankController.HistoryGameData = historyGameData;
                    rankController.UpdateSelfGrade();
                }
            });
        }

        private List<NetAction> netActions;
        private RankController rankController;
        public override void AddCallBack()
        {
            netActions = new List<NetAction>
                        {
                                    new NetAction(21112,RankListCallBack),//排行榜回调
                                    
                                    new NetAction(21251,UserGameDataCallBack),//用户游戏数据回调
                                    
                        };
        }

        public override void RegisterCallBack()
        {
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }
    }
}
