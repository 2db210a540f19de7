/*
 * Looks up the ranking panel's close button, row transforms, own-score area and paging controls by
 * child path, then hides the panel and hands itself to RankController.InitWithView. Start
 * publishes the static Instance first and fills the fields before the controller receives the
 * view, so the controller finds them set.
 */
using System.Collections.Generic;
using Scripts.Home.Recharge;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Common
{
    public class RankView : BaseView
    {   
        RankView() { }
        public static RankView Instance;

        [HideInInspector]public Button CloseButton;

        [HideInInspector]public List<Transform> RankList;

        [HideInInspector] public Transform MyScoreTransform;

        public RankController rankController;

        [HideInInspector]public Button PrePageButton,NextPageButton;

        [HideInInspector]public Text PageText;

        void Awake()
        {
        }

        private void Start()
        {
            Instance = this;
            InitUI();
            rankController = RankController.Instance;
            rankController.InitWithView(this);

        }

        /// <summary>
        /// 获取界面控件
        /// </summary>
        public void InitUI()
        {
            CloseButton = transform.Find("CloseBtn").GetComponent<Button>();
            RankList=new List<Transform>();
            MyScoreTransform = transform.Find("MyScore");
            // Each child of Rank5 becomes one row entry, in sibling order, so the number of rows
            // available equals that child count.
            for (int i = 0; i < transform.Find("Rank5").childCount; i++)
            {
                RankList.Add(transform.Find("Rank5").GetChild(i));
            }

            PrePageButton = transform.Find("Paging/PrePageButton").GetComponent<Button>();
            PageText = transform.Find("Paging/PageText").GetComponent<Text>();
            NextPageButton = transform.Find("Paging/NextPageButton").GetComponent<Button>();
            transform.gameObject.SetActive(false);
        }
    }
    
}
