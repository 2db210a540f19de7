/*
 * Fills one row of the integral list UI. Init caches the row's Bg, IDText and ScoreText child
 * components, and must run before ShowItem. ShowItem then picks a background sprite and text
 * colors from the row's stage, and writes either fixed header labels or the item's loginName and
 * integral.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntegralExchangeItemView : MonoBehaviour
{
    private Image mBg;
    private Text mIDText;
    private Text mScoreText;
    private SomeIntegrallistItemData mSomeIntegrallistItemData;
    /// <summary>
    /// Unity colors take 0..1 channels, so each byte value is divided by 255; for example, 89
    /// becomes about 0.349.
    /// </summary>
    private Color COLOR_59200C = new Color(89.0f / 255.0f, 32.0f / 255.0f, 12.0f / 255.0f);
    private Color COLOR_FF6A06 = new Color(255.0f / 255.0f, 106.0f / 255.0f, 6.0f / 255.0f);

    public void Init() {
        InitView();
    }

    /// <summary>
    /// show
    /// </summary>
    /// <param name="data"></param>
    /// <param name="stage">-1: header, 0: middle, 1: last</param>
    public void ShowItem(SomeIntegrallistItemData data, int stage) {
        mSomeIntegrallistItemData = data;

        //bg show
        mBg.sprite = Resources.Load<Sprite>("Sprites/Integral/" + (stage == -1 ? "shang" : (stage == 1 ? "xia" : "zhong")));

        // Only the header's ID text uses the dark brown color; body rows show the ID in orange.
        mIDText.color = stage == -1 ? COLOR_59200C : COLOR_FF6A06;
        mScoreText.color = COLOR_59200C;
        //show columnar stage
        if (stage == -1) {
            // Header rows ignore the data, which is still stored above.
            mIDText.text = "登陆卡号";
            mScoreText.text = "积分";
        } else {
            mIDText.text = data.loginName;
            mScoreText.text = data.integral.ToString();
        }
    }




    /// <summary>
    /// init view
    /// </summary>
    private void InitView() {
        // Paths are relative to this row's own transform.
        mBg = transform.Find("Bg").GetComponent<Image>();
        mIDText = transform.Find("IDText").GetComponent<Text>();
        mScoreText = transform.Find("ScoreText").GetComponent<Text>();
    }
}
