/*
 * Shows a rest dialog that counts down whole seconds and then tells the caller it may go on.
 * Instance creates the dialog on first use. Show resets the countdown and stores the callback.
 * Update takes seconds off mTotalTime and redraws four digit boxes through RefreshTime and
 * GetSecond. At zero it starts TakeARestOver, which swaps the lock icon, waits five seconds,
 * invokes the callback and hides the dialog.
 */
using System.Collections;
using Amblyopia;
using UnityEngine;
using UnityEngine.UI;

public class TakeARest : MonoBehaviour
{
    private static TakeARest mInstance;
    private Image mLockSign;
    private Text mCFCBg_1_Text;
    private Text mCFCBg_2_Text;
    private Text mCFCBg_3_Text;
    private Text mCFCBg_4_Text;
    private Text mContentText;
    private float mTempTime;//缓存时间；间隔时间是1s；
    private int mTotalTime;
    private System.Action mCallback;
    /// <summary>
    /// Handle of the pending TakeARestOver, kept so Show and Hide can stop it; null when none is
    /// waiting.
    /// </summary>
    private Coroutine mCoroutine;

    public static TakeARest Instance
    {
        get
        {
            // On first access the prefab is loaded under the CommonCanvas object and its local
            // transform is reset. AddComponent runs Awake before InitView fills the UI references.
            if (mInstance == null)
            {
                GameObject takeARest = Instantiate(Resources.Load<GameObject>("Prefabs/TakeARest/TakeARest"),
                    GameObject.Find("CommonCanvas").transform);
                takeARest.transform.localPosition = Vector3.zero;
                takeARest.transform.localScale = Vector3.one;
                takeARest.transform.localRotation = Quaternion.identity;
                mInstance = takeARest.AddComponent<TakeARest>();
                mInstance.InitView();
            }

            return mInstance;
        }
    }

    private void Awake()
    {
        DontDestroyOnLoad(this);
    }

    private void InitView()
    {
        mLockSign = transform.Find("Dialog/LockSign").GetComponent<Image>();
        mCFCBg_1_Text = transform.Find("Dialog/CFCBg_1/Text").GetComponent<Text>();
        mCFCBg_2_Text = transform.Find("Dialog/CFCBg_2/Text").GetComponent<Text>();
        mCFCBg_3_Text = transform.Find("Dialog/CFCBg_3/Text").GetComponent<Text>();
        mCFCBg_4_Text = transform.Find("Dialog/CFCBg_4/Text").GetComponent<Text>();
        mContentText = transform.Find("Dialog/ContentText").GetComponent<Text>();
        // As the last sibling, the dialog draws over the other children of the canvas.
        transform.SetAsLastSibling();
    }

    private void Update()
    {
        mTempTime += Time.deltaTime;
        // Only whole seconds are taken off and the remainder carries over, so a 1.3 s total leaves
        // 0.3 s toward the next tick. At 0 the count stops until Show resets it.
        if (mTempTime >= 1f)
        {
            if (mTotalTime > 0)
            {
                mTempTime = mTempTime - 1f;
                mTotalTime -= 1;
                RefreshTime(mTotalTime);
                if (mTotalTime <= 0)
                {
                    // Runs once, on the tick that brings the count to zero.
                    mCoroutine = StartCoroutine(TakeARestOver());
                }
            }
        }
    }

    public void Show(System.Action callback, int second = 60)
    {
        // Time.deltaTime is scaled by timeScale, so a paused game would freeze the countdown.
        Time.timeScale = 1f;
        mCallback = callback;
        mTotalTime = second;
        mTempTime = 0f;
        mLockSign.sprite = Resources.Load<Sprite>($"Sprites/Home/TakeARest/close");
        mLockSign.SetNativeSize();
        mContentText.text = "尊敬的用户，适当的休息能消除视觉疲劳，休息" + "<color=#ff8c46>1分钟</color>" + "后再继续吧";
        gameObject.SetActive(true);
        // A finish sequence left over from an earlier rest is stopped, so its callback and Hide
        // cannot end this rest early.
        if (mCoroutine != null)
        {
            StopCoroutine(mCoroutine);
            mCoroutine = null;
        }

        RefreshTime(mTotalTime);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        if (mCoroutine != null)
        {
            StopCoroutine(mCoroutine);
            mCoroutine = null;
        }
    }

    //休息结束，继续训练
    IEnumerator TakeARestOver()
    {
        AudioController.Instance.PlayAudio(AudioController.Instance.TakeARestOverAC);
        mLockSign.sprite = Resources.Load<Sprite>($"Sprites/Home/TakeARest/open");
        mLockSign.SetNativeSize();
        mContentText.text = "尊敬的用户，休息时间已到，请继续训练吧";
        yield return new WaitForSeconds(5f);
        mCallback?.Invoke();
        Hide();
    }

    private void RefreshTime(int time)
    {
        GetSecond(time, out string decadeM, out string unitsM, out string decadeS, out string unitsS);
        mCFCBg_1_Text.text = decadeM;
        mCFCBg_2_Text.text = unitsM;
        mCFCBg_3_Text.text = decadeS;
        mCFCBg_4_Text.text = unitsS;
    }

    /// <summary>
    /// 转几分几秒
    /// </summary>
    /// <param name="second"></param>
    /// <param name="decadeM"></param>
    /// <param name="unitsM"></param>
    /// <param name="decadeS"></param>
    /// <param name="unitsS"></param>
    private void GetSecond(int second, out string decadeM, out string unitsM, out string decadeS, out string unitsS)
    {
        // Example: 90 s is 1 minute 30 seconds, padded to "01" and "30", so the boxes read 0, 1,
        // 3, 0. TimeSpan.Minutes is only the minute part, so whole hours do not appear.
        System.TimeSpan ts = new System.TimeSpan(0, 0, second);
        string m = ts.Minutes.ToString().PadLeft(2, '0');
        decadeM = m.Substring(0, 1);
        unitsM = m.Substring(1);
        string s = ts.Seconds.ToString().PadLeft(2, '0');
        decadeS = s.Substring(0, 1);
        unitsS = s.Substring(1);
    }
}
