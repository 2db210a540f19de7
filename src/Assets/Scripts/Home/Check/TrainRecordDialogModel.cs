/*
 * Runs three training-record queries and turns their replies into list updates: a paged record
 * list for a time range, the type list for a record id, and the game list for a creation time,
 * type id and dir. Each request method only forwards its arguments to NetHelper. Each reply
 * handler parses one of the private wrapper classes with Json.NET. Then, on the main thread, it
 * hides the loading indicator and pushes the items into the cached TrainRecordDialogController.
 * Only the record-list reply also carries totalnum into the controller, as sumRow.
 */
using System.Collections.Generic;
using Amblyopia;
using Custom;
using Newtonsoft.Json;
using Scripts.Entity;
using Scripts.NetWork;

namespace Scripts.Home.Check
{
    /// <summary>
    /// 训练记录界面模型层
    /// </summary>
    class TrainRecordDialogModel : BaseModel
    {

        public static TrainRecordDialogModel Instance => singleInstance;

        private static readonly TrainRecordDialogModel singleInstance = new TrainRecordDialogModel();

        private List<NetAction> netActions;
        private TrainRecordDialogController trainRecordDialogController;

        private TrainRecordDialogModel() { }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // AddCallBack must come first, because RegisterCallBack hands netActions to NetHelper.
            AddCallBack();
            RegisterCallBack();
            trainRecordDialogController = TrainRecordDialogController.Instance;
        }

        public void SearchCureReport(uint startTime, uint endTime, uint curPage, uint pageCon)
        {
            // All four values go to NetHelper unchanged and are not range-checked here.
            NetHelper.Instance.SendUserTrainrecord(startTime, endTime, curPage, pageCon);
        }

        public void SendUserTrainRecordType(uint id)
        {
            NetHelper.Instance.SendUserTrainRecordType(id);
        }

        public void SendUserTrainRecordGame(uint creattime,uint typeid,uint dir)
        {
            // creattime, typeid and dir are passed on exactly as given.
            NetHelper.Instance.SendUserTrainRecordGame(creattime, typeid, dir);
        }

        /// <summary>
        /// 训练记录列表
        /// </summary>
        /// <param name="data"></param>
        public void OnTrainRecordList(string data)
        {
            
            // On a null payload nothing is queued, so HideLoading is not called for this reply.
            if (data != null)
            {
                // Parsing happens on the calling thread; only the controller updates are queued.
                TrainRecordList trainRecord = JsonConvert.DeserializeObject<TrainRecordList>(data);
                ToolLoom.QueueOnMainThread(() =>
                {
                    // sumRow and TrainRecords are both set before UpdateTrainList runs, so the
                    // refresh sees the new count and rows together. For example, a reply with
                    // totalnum 25 and 10 items gives sumRow 25 and 10 records.
                    trainRecordDialogController.sumRow = trainRecord.totalnum;  //总条数
                    trainRecordDialogController.TrainRecords = trainRecord.itemList;    //记录内容
                    GlobalController.Instance.HideLoading();
                    trainRecordDialogController.UpdateTrainList();
                });
            }
        }

        /// <summary>
        /// 训练记录类型列表
        /// </summary>
        /// <param name="data"></param>
        public void OnTrainRecordTypeList(string data)
        {
            if (data != null)
            {
                TrainRecordTypeList trainRecordTypeList = JsonConvert.DeserializeObject<TrainRecordTypeList>(data);

                ToolLoom.QueueOnMainThread(() =>
                {
                    GlobalController.Instance.HideLoading();
                    // Only itemList is handed over; the totalnum of the type list is not used.
                    trainRecordDialogController.UpdateTrainTypeList(trainRecordTypeList.itemList);
                });
            }
        }
        /// <summary>
        /// 训练记录列表内容
        /// </summary>
        /// <param name="data"></param>
        public void OnTrainRecordGameList(string data)
        {
            if (data != null)
            {
                TrainRecordGameList trainRecordGameList = JsonConvert.DeserializeObject<TrainRecordGameList>(data);

                ToolLoom.QueueOnMainThread(() =>
                {
                    GlobalController.Instance.HideLoading();
                    // Same sequence as the type list: hide loading, then pass only the items.
                    trainRecordDialogController.UpdateTrainGameList(trainRecordGameList.itemList);
                });
            }
        }
        /// <summary>
        /// 添加接受事件
        /// </summary>
        public override void AddCallBack()
        {
            // Each reply code maps to exactly one handler in this list.
            netActions = new List<NetAction>
            {
               new NetAction(21122,OnTrainRecordList),
               new NetAction(21132,OnTrainRecordTypeList),
               new NetAction(21142,OnTrainRecordGameList)
            };
        }

        /// <summary>
        /// 注册接受事件
        /// </summary>
        public override void RegisterCallBack()
        {
            NetHelper.Instance.RegisterCallBacks(netActions);
        }

        /// <summary>
        /// 卸载接受事件
        /// </summary>
        public override void UnRegisterCallBack()
        {
            NetHelper.Instance.UnRegisterCallBacks(netActions);
        }

        /// <summary>
        /// 矫正训练记录
        /// </summary>
        private class TrainRecordList
        {
            /// <summary>
            /// The three wrappers share the same shape, a total count plus a typed item list, which
            /// Json.NET fills by name.
            /// </summary>
            public int totalnum;
            public List<TrainRecord> itemList { get; set; }
        }
        /// <summary>
        /// 训练记录类型
        /// </summary>
        private class TrainRecordTypeList
        {
            public int totalnum;
            public List<TrainRecordType> itemList { get; set; }
        }
        /// <summary>
        /// 训练记录列表内容
        /// </summary>
        private class TrainRecordGameList
        {
            public int totalnum;
            public List<TrainRecordGame> itemList { get; set; }
        }

    }
}
