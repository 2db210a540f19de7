/*
 * Runs a five-sample alignment measurement. A red marker shakes at the centre and then at four
 * corners, and the user steers a blue box onto it with the mouse or arrow keys. Each confirm, by
 * button or Enter, records the offset from the marker to the box. InitWithView binds the singleton
 * to a NormalCheckView, wires its buttons and starts two shake coroutines, and the view then
 * forwards OnEnable and Update to it. After the fifth sample, OnCompleteCheck fills the result
 * table and writes averages into CheckDialogController's shared checkData, and OnFinish resets
 * everything and opens the next dialog.
 */
using DG.Tweening;
using Scripts.Entity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Amblyopia;

public class NormalCheckController
{
    /// <summary>
    /// Created once and shared: every view instance binds to this same object and its fields.
    /// </summary>
    private static readonly NormalCheckController singleInstance = new NormalCheckController();

    /// <summary>
    /// Confirmed samples so far, from 0 to 5. After each increment it selects the marker's next
    /// position, and reaching 5 ends the check.
    /// </summary>
    public uint checkCount = 0;

    /// <summary>
    /// Samples are stored in the order centre, left-top, left-bottom, right-top, right-bottom. The
    /// list is created in InitWithView, which must run before OnEnable or OnFinish clear it.
    /// </summary>
    private List<Vector2> normalList;

    private NormalCheckView normalCheckView;

    /// <summary>
    /// 协程迭代器
    /// </summary>
    private System.Collections.IEnumerator redIEnumerator;

    private System.Collections.IEnumerator blueIEnumerator;

    /// <summary>
    /// Centre of the red marker's shake. RedShake repositions the marker from these every 0.1 s, so
    /// these offsets, not anchoredPosition, decide where it stays.
    /// </summary>
    private float xOffset = 0;

    private float yOffset = 0;

    // 是否启动鼠标移动
    public bool MouseMove = true;

    public bool KeyMove = true;

    private int moveDistance = 6; 

    System.Random random = new System.Random();

    /// <summary>
    /// Captured when the singleton is built, so corner positions use the screen size at that
    /// moment, not the current one.
    /// </summary>
    private Vector2 screenSize = new Vector2(Screen.width, Screen.height);

    private NormalCheckController()
    {
        

    }

    public static NormalCheckController Instance
    {
        get
        {
            return singleInstance;
        }
    }

    /// <summary>
    /// Sets up one view: wires its buttons, shows the tip, hides the result panel, and turns off
    /// mouse following on Android or iPhone. The sample list and both iterators are created here
    /// before the shake loops start.
    /// </summary>
    public void InitWithView(BaseView view)
    {
        this.normalCheckView = view as NormalCheckView;

        this.InitButtonClick();

        this.OnShowTip();

        this.ResetUI();

        // 如果是手机就关闭鼠标移动
        if (UnityEngine.Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
            MouseMove = false;

            // 关闭看视频界面的全局点击事件，因为会遮挡提示框的按钮
            this.normalCheckView.InteractionLayer.enabled = false;
        }
        

        this.normalList = new List<Vector2>();

        redIEnumerator = this.RedShake(this.normalCheckView.redTransform);
        blueIEnumerator = this.BlueShake(this.normalCheckView.blueTransform);

        this.normalCheckView.StartCoroutine(redIEnumerator);
        this.normalCheckView.StartCoroutine(blueIEnumerator);
    }

    /// <summary>
    /// On confirm, replaces the shared checkData with a new CheckData, which discards every field
    /// recorded so far, including values from earlier check steps, then hides the view.
    /// </summary>
    public void OnBack()
    {
        GlobalController.Instance.OnClickButton();

        libx.MessageBox.Show("退出", "检查未完成，若退出则本次检查结果将丢失，确认要退出？", (confirm) =>
        {
            if (confirm)
            {
                CheckDialogController.Instance.checkData = null;

                CheckDialogController.Instance.checkData = new CheckData();

                this.normalCheckView.Hide();
            }
        }, "确认", "取消");
    }

    public void OnClose()
    {
        GlobalController.Instance.OnClickButton();
    }

    public Transform GetBlue()
    {
        return this.normalCheckView.blueBoxTransform;
    }

    /// <summary>
    /// Hides the results, clears the samples and recentres the marker and its shake offsets. It
    /// then stops both shake loops and loads the blend detection dialog before hiding the view.
    /// Values that OnCompleteCheck wrote to checkData are kept.
    /// </summary>
    public void OnFinish()
    {
        GlobalController.Instance.OnClickButton();

        this.normalCheckView.stepTwoTransform.gameObject.SetActive(false);

        // 复位相关数据
        this.checkCount = 0;
        this.normalList.Clear();

        this.normalCheckView.redTransform.anchorMin = new Vector2(0.5f, 0.5f);
        this.normalCheckView.redTransform.anchorMax = new Vector2(0.5f, 0.5f);
        this.normalCheckView.redTransform.anchoredPosition = new Vector3(0, 0, 0);

        // Without zeroing these, the marker would jump back to the last corner once RedShake
        // resumes.
        xOffset = 0;
        yOffset = 0;

        this.normalCheckView.StopCoroutine(redIEnumerator);
        this.normalCheckView.StopCoroutine(blueIEnumerator);

        Tool.LoadDialog("Check/CheckItem/BlendDetection", HomeController.Instance.GetTopLayerNode());

        this.normalCheckView.Hide();
    }

    public void OnHideTip()
    {
        GlobalController.Instance.OnClickButton();
        this.normalCheckView.tipDialogGameObject.SetActive(false);
    }

    public void OnShowTip()
    {
        GlobalController.Instance.OnClickButton();
        this.normalCheckView.tipDialogGameObject.SetActive(true);
    }

    /// <summary>
    /// The world-space gap from the marker to the box is scaled by 1.75/28 on each axis. For
    /// example, a box 56 units right of the marker gives x = 56 / 28 * 1.75 = 3.5. The marker's
    /// current jitter is part of the gap. The fifth sample goes to OnCompleteCheck instead of
    /// moving the marker.
    /// </summary>
    public void SetCheckData()
    {
        GlobalController.Instance.OnClickButton();

        checkCount++;

        // 获取红蓝两球的位置
        var blueBoxPos = this.normalCheckView.blueBoxTransform.position;
        var redPos = this.normalCheckView.redTransform.position;

        float xDistance = (blueBoxPos.x - redPos.x) / 28f * 1.75f;
        float yDistance = (blueBoxPos.y - redPos.y) / 28f * 1.75f;

        normalList.Add(new Vector2(xDistance, yDistance));

        Debug.Log(string.Format("x:{0}--y:{1}", xDistance, yDistance));

        if (checkCount == 5)
        {
            this.OnCompleteCheck();
        } else {
            // Corners sit at 60% of the half screen minus 150 from the centre. On 1920×1080 this
            // gives x = 960 * 0.6 - 150 = 426 and y = 540 * 0.6 - 150 = 174. After sample 1 the
            // marker goes to left-top (-426, 174), then to left-bottom, right-top and
            // right-bottom.
            switch (checkCount)
            {
                case 1:
                    this.xOffset = -(this.screenSize.x / 2 * 60 / 100 - 150);
                    this.yOffset = this.screenSize.y / 2 * 60 / 100 - 150;
                    this.normalCheckView.redTransform.anchoredPosition = new Vector3(xOffset, yOffset);
                    break;
                case 2:
                    this.xOffset = -(this.screenSize.x / 2 * 60 / 100 - 150);
                    this.yOffset = -(this.screenSize.y / 2 * 60 / 100 - 150);
                    this.normalCheckView.redTransform.anchoredPosition = new Vector3(xOffset, yOffset);
                    break;
                case 3:
                    this.xOffset = this.screenSize.x / 2 * 60 / 100 - 150;
                    this.yOffset = this.screenSize.y / 2 * 60 / 100 - 150;
                    this.normalCheckView.redTransform.anchoredPosition = new Vector3(xOffset, yOffset);
                    break;
                case 4:
                    this.xOffset = this.screenSize.x / 2 * 60 / 100 - 150;
                    this.yOffset = -(this.screenSize.y / 2 * 60 / 100 - 150);
                    this.normalCheckView.redTransform.anchoredPosition = new Vector3(xOffset, yOffset);
                    break;
            }
        }
    }

    /// <summary>
    /// Labels each sample and averages each axis. Values whose absolute size is over 10 are shown
    /// but left out of the average, and the sum of the rest is divided by 5 minus the excluded
    /// count. For example, x = 2, 4, 12, -1, 3 excludes 12 and gives 8 / 4 = 2, shown as "BI 2.00"
    /// and stored as "2.00".
    /// </summary>
    public void OnCompleteCheck()
    {
        float xSum = 0;
        float ySum = 0;

        int xInvalidCount = 0;
        int yInvalidCount = 0;

        float xAvg = 0;
        float yAvg = 0;

        string xData = "0";
        string yData = "0";

        for(int i = 0; i < this.normalList.Count; i++)
        {
            // Positive x reads "BI" and negative x "BO"; positive y reads "L/R" and negative y
            // "R/L". Exactly zero shows only "0", and the cells add the absolute value to two
            // decimals.
            xData = this.normalList[i].x == 0 ? "0" : this.normalList[i].x > 0 ? "BI" : "BO";
            yData = this.normalList[i].y == 0 ? "0" : this.normalList[i].y > 0 ? "L/R" : "R/L";

            // ① 判断某轴每个位置的数据中，如果绝对值>10，那么只记录数据，不在该轴进行运算。
            if (Math.Abs(this.normalList[i].x) > 10)
            {
                xInvalidCount++;
            } else {
                xSum += this.normalList[i].x; 
            }

            if (Math.Abs(this.normalList[i].y) > 10)
            {
                yInvalidCount++;
            } else {
                ySum += this.normalList[i].y;
            }
            
            switch (i)
            {
                case 0:
                    this.normalCheckView.middleCenterHorizontalText.text = xData == "0" ? xData : xData + " " + Math.Abs(this.normalList[i].x).ToString("f2");
                    this.normalCheckView.middleCenterVerticalText.text = yData == "0" ? yData : yData + " " + Math.Abs(this.normalList[i].y).ToString("f2");
                    break;

                case 1:
                    this.normalCheckView.leftTopHorizontalText.text = xData == "0" ? xData : xData + " " + Math.Abs(this.normalList[i].x).ToString("f2");
                    this.normalCheckView.leftTopVerticalText.text = yData == "0" ? yData : yData + " " + Math.Abs(this.normalList[i].y).ToString("f2");
                    break;

                case 2:
                    this.normalCheckView.leftBottomHorizontalText.text = xData == "0" ? xData : xData + " " + Math.Abs(this.normalList[i].x).ToString("f2");
                    this.normalCheckView.leftBottomVerticalText.text = yData == "0" ? yData : yData + " " + Math.Abs(this.normalList[i].y).ToString("f2");
                    break;

                case 3:
                    this.normalCheckView.rightTopHorizontalText.text = xData == "0" ? xData : xData + " " + Math.Abs(this.normalList[i].x).ToString("f2");
                    this.normalCheckView.rightTopVerticalText.text = yData == "0" ? yData : yData + " " + Math.Abs(this.normalList[i].y).ToString("f2");
                    break;

                case 4:
                    this.normalCheckView.rightBottomHorizontalText.text = xData == "0" ? xData : xData + " " + Math.Abs(this.normalList[i].x).ToString("f2");
                    this.normalCheckView.rightBottomVerticalText.text = yData == "0" ? yData : yData + " " + Math.Abs(this.normalList[i].y).ToString("f2");
                break;
            }
        }

        Debug.Log("xInvalidCount :" + xInvalidCount);
        Debug.Log("yInvalidCount :" + yInvalidCount);

        // If all five values are excluded this is 0f / 0f, which is NaN; the Real fields below
        // store that case as 0.
        xAvg = xSum / (5 - xInvalidCount);
        yAvg = ySum / (5 - yInvalidCount);

        Debug.Log("xAvg :" + xAvg);
        Debug.Log("yAvg :" + yAvg);

        // 如果某轴有3个或以上绝对值>10，则斜视度为：显斜
        if (xInvalidCount >= 3)
        {
            this.normalCheckView.avgHorizontalText.text = "显斜";

            CheckDialogController.Instance.checkData.horizontal = "999";
        } else {
            if (!double.IsNaN(xAvg))
            {
                xData = xAvg == 0 ? "0" : xAvg > 0 ? "BI" : "BO";
                this.normalCheckView.avgHorizontalText.text = xData == "0" ? xData : xData + " " + Math.Abs(xAvg).ToString("f2");
                CheckDialogController.Instance.checkData.horizontal = xAvg.ToString("f2");
            } else {
                this.normalCheckView.avgHorizontalText.text = "0";
                CheckDialogController.Instance.checkData.horizontal = "0";
            }
        }

        if (yInvalidCount >= 3)
        {
            this.normalCheckView.avgVerticalText.text = "显斜";

            CheckDialogController.Instance.checkData.vertical = "999";
        } else {
            if (!double.IsNaN(yAvg))
            {
                yData = yAvg == 0 ? "0" : yAvg > 0 ? "L/R" : "R/L";
                this.normalCheckView.avgVerticalText.text = yData == "0" ? yData : yData + " " + Math.Abs(yAvg).ToString("f2");
                CheckDialogController.Instance.checkData.vertical = yAvg.ToString("f2");
            } else {
                this.normalCheckView.avgVerticalText.text = "0";
                CheckDialogController.Instance.checkData.vertical = "0";
            }
        }

        this.normalCheckView.stepTwoTransform.gameObject.SetActive(true);

        // These keep the numeric average of the values within 10, even when the text fields hold
        // "999".
        CheckDialogController.Instance.checkData.RealHorizontal = double.IsNaN(xAvg) ? 0f : xAvg;
        CheckDialogController.Instance.checkData.RealVertical = double.IsNaN(yAvg) ? 0f : yAvg;
    }

    public void ResetUI()
    {
        this.normalCheckView.stepTwoTransform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Called every frame by the view. Holding an arrow key moves the box 6 units and turns mouse
    /// following off; with several keys held, only the first of up, left, right, down applies. The
    /// result is clamped to half the screen size either way from the parent origin, e.g. ±960 by
    /// ±540.
    /// </summary>
    public void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
        {
            if (KeyMove)
            {
                MouseMove = false;

                Vector3 currentPosition = normalCheckView.blueBoxTransform.localPosition;

                if (Input.GetKey(KeyCode.UpArrow))
                    currentPosition.y += moveDistance;
                else if (Input.GetKey(KeyCode.LeftArrow))
                    currentPosition.x -= moveDistance;
                else if (Input.GetKey(KeyCode.RightArrow))
                    currentPosition.x += moveDistance;
                else if (Input.GetKey(KeyCode.DownArrow))
                    currentPosition.y -= moveDistance;

                normalCheckView.blueBoxTransform.localPosition = new Vector3(
                    Mathf.Clamp(currentPosition.x, -Screen.width / 2, Screen.width / 2),
                    Mathf.Clamp(currentPosition.y, -Screen.height / 2, Screen.height / 2),
                    0
                );
            }
        }

        // The arrow-key branch above runs first, so a key press stops mouse following within the
        // same frame.
        if (MouseMove)
        {
            normalCheckView.blueBoxTransform.position = Input.mousePosition;
        }

        // 小键盘回车 和 回车
        if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
        {
            this.SetCheckData();
        }
    }

    /// <summary>
    /// Runs on each activation: clears the samples, recentres the marker, resumes both shake loops
    /// and shows the tip. The direction controls and confirm button appear only on Android and
    /// iPhone; the Windows cases hide them and other platforms leave them as they are.
    /// </summary>
    public void OnEnable()
    {
        this.checkCount = 0;
        this.normalList.Clear();

        this.normalCheckView.redTransform.anchorMin = new Vector2(0.5f, 0.5f);
        this.normalCheckView.redTransform.anchorMax = new Vector2(0.5f, 0.5f);
        this.normalCheckView.redTransform.anchoredPosition = new Vector3(0, 0, 0);

        xOffset = 0;
        yOffset = 0;

        this.normalCheckView.StartCoroutine(redIEnumerator);
        this.normalCheckView.StartCoroutine(blueIEnumerator);

        this.OnShowTip();

        switch (Application.platform) {
            // PC
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                this.normalCheckView.Directions.SetActive(false);
                this.normalCheckView.confirmButton.gameObject.SetActive(false);
                break;
            // 手机
            case RuntimePlatform.Android:
            case RuntimePlatform.IPhonePlayer:
                this.normalCheckView.Directions.SetActive(true);
                this.normalCheckView.confirmButton.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Every 0.1 s, places the marker at its shake centre plus a random x shift of -5 to 4, since
    /// Next's upper bound is exclusive; y stays at yOffset. The loop has no end and stops only
    /// through StopCoroutine.
    /// </summary>
    public IEnumerator RedShake(RectTransform transform)
    {
        while (true) {
            yield return new WaitForSeconds(0.1f);
            
            transform.anchoredPosition = new Vector3(random.Next(-5, 5) + xOffset, this.yOffset, 0);
        }
    }

    /// <summary>
    /// Uses the same timing for the Blue child around its parent's centre. Samples measure the box,
    /// so this jitter does not enter them.
    /// </summary>
    public IEnumerator BlueShake(RectTransform transform)
    {
        while (true) {
            yield return new WaitForSeconds(0.1f);
            
            transform.anchoredPosition = new Vector3(random.Next(-5, 5), 0, 0);
        }
    }

    private void InitButtonClick()
    {
        this.normalCheckView.backButton.onClick.AddListener(OnBack);
        this.normalCheckView.finishButton.onClick.AddListener(OnFinish);
        this.normalCheckView.confirmButton.onClick.AddListener(SetCheckData);
        this.normalCheckView.maskLayerButton.onClick.AddListener(OnHideTip);
        this.normalCheckView.tipCloseButton.onClick.AddListener(OnHideTip);
        this.normalCheckView.tipButton.onClick.AddListener(OnShowTip);
    }
    
}
