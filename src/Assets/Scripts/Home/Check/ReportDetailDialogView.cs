/*
 * Binds a report detail dialog's buttons and text fields to children of its own hierarchy and then
 * hands the view to a shared controller. On Awake, InitUI first scales the dialog's ScaleLayer to
 * the canvas and then resolves each button and Text by a fixed child path. Only after that does
 * ReportDetailDialogController.Instance receive this view, so the controller sees every reference
 * already filled. Three string helpers turn refraction values and axis angles into display text.
 */
using System;
using JALRERA.Tools;
using UnityEngine;
using UnityEngine.UI;

public class ReportDetailDialogView : DialogBaseView
{
    /// <summary>
    /// None of the HideInInspector fields is meant to be set in the Inspector: InitUI overwrites
    /// each one from a hard-coded path under Dialog/ScaleLayer. Renaming or moving a child in the
    /// prefab makes its Find return null, and the GetComponent call then throws a
    /// NullReferenceException.
    /// </summary>
    [HideInInspector]
    public Button closeButton;
    [HideInInspector]
    public Button saveButton;
    [HideInInspector]
    public Button printButton;
    [HideInInspector]
    public Text examDate;
    [HideInInspector]
    public Text userNameText;
    [HideInInspector]
    public Text sexText;
    [HideInInspector]
    public Text birthdayText;
    [HideInInspector]
    public Text phoneText;
    [HideInInspector]
    public Text ucva_righteyeText;
    [HideInInspector]
    public Text ucva_lefteyeText;
    [HideInInspector]
    public Text addressText;
    [HideInInspector]
    public Text redress_sight_righteyeText;
    [HideInInspector]
    public Text redress_sight_lefteyeText;
    [HideInInspector]
    public Text rquguangText;
    [HideInInspector]
    public Text rDcText;
    [HideInInspector]
    public Text rDsText;
    [HideInInspector]
    public Text lquguangText;
    [HideInInspector]
    public Text lDcText;
    [HideInInspector]
    public Text lDsText;
    [HideInInspector]
    public Text rNormlText;
    [HideInInspector]
    public Text lNormlText;
    [HideInInspector]
    public Text resionText;
    [HideInInspector]
    public Text eyetypeidText;
    [HideInInspector]
    public Text nystagmusText;
    [HideInInspector]
    public Text simultText;
    [HideInInspector]
    public Text horizontalText;
    [HideInInspector]
    public Text verticalText;
    [HideInInspector]
    public Text divideText;
    [HideInInspector]
    public Text fucouText;
    [HideInInspector]
    public Text stereText;

    [HideInInspector]
    public Text suggestText;

    /// <summary>
    /// Although public, this is assigned in Awake from the controller singleton, so any value set
    /// in the Inspector is replaced.
    /// </summary>
    public ReportDetailDialogController reportDetailDialogController;

    private void Awake()
    {
        // InitUI must run before InitWithView, because the controller receives this view and may
        // read its button and text fields at once.
        InitUI();
        reportDetailDialogController = ReportDetailDialogController.Instance;
        reportDetailDialogController.InitWithView(this);
    }

    public void InitUI()
    {
        Resize();
        closeButton = transform.Find("Dialog/ScaleLayer/CloseButton").GetComponent<Button>();
        saveButton = transform.Find("Dialog/ScaleLayer/DialogContent/Operates/SaveButton").GetComponent<Button>();
        printButton = transform.Find("Dialog/ScaleLayer/DialogContent/Operates/PrintButton").GetComponent<Button>();
        examDate = transform.Find("Dialog/ScaleLayer/DialogContent/CheckTime/CheckTimeContent").GetComponent<Text>();
        userNameText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/NameText").GetComponent<Text>();
        sexText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/SexText").GetComponent<Text>();
        birthdayText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/Birthday").GetComponent<Text>();
        phoneText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/Phone").GetComponent<Text>();
        addressText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/Address").GetComponent<Text>();

        ucva_righteyeText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/UCVA_Right").GetComponent<Text>();
        ucva_lefteyeText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/UCVA_Left").GetComponent<Text>();
        //修正视力
        redress_sight_righteyeText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/CVA_Right").GetComponent<Text>();
        redress_sight_lefteyeText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/CVA_Left").GetComponent<Text>();


        rquguangText =  transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/RightEye").GetComponent<Text>();
        rDcText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/Right_DC").GetComponent<Text>();
        rDsText =  transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/Right_DS").GetComponent<Text>();

        lquguangText =  transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/LeftEye").GetComponent<Text>();
        lDcText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/Left_DC").GetComponent<Text>();
        lDsText =  transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/Left_DS").GetComponent<Text>();

        rNormlText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/PositionOfEye/PositionOfRightEye").GetComponent<Text>();
        lNormlText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/PositionOfEye/PositionOfLeftEye").GetComponent<Text>();

        resionText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/AmblyopiaReason").GetComponent<Text>();
        eyetypeidText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/AmblyopiaEyesDifferent").GetComponent<Text>();
        nystagmusText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/AmblyopiaEyesNystagmus").GetComponent<Text>();

        simultText =  transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/BinocularVisual/BinocularVisualText").GetComponent<Text>();
        horizontalText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/BV_PositionOfEyeHorizontal").GetComponent<Text>();
        verticalText =  transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/BV_PositionOfEyeVertical").GetComponent<Text>();

        divideText =  transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/Merge_Separate").GetComponent<Text>();
        fucouText = transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/Merge_Converge").GetComponent<Text>();

        stereText =  transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/Stereopsis").GetComponent<Text>();

        suggestText =  transform.Find("Dialog/ScaleLayer/DialogContent/ReportScrollRect/Viewport/ReportContent/Suggest").GetComponent<Text>();
    }

    /// <summary>
    /// Only a leading "-" triggers reformatting, and other input is returned untouched. The digits
    /// after the minus are parsed as a float, rounded to two places and written with exactly two
    /// decimals, and then the sign is put back. So "-1.5" becomes "-1.50", while "1.5" stays "1.5".
    /// An empty string makes Substring(0,1) throw, and non-numeric text after the minus makes
    /// float.Parse throw.
    /// </summary>
    public string GetRefractiveStatus(string str){
        if(str.Substring(0,1)=="-"){
            Debug.Log(str.Substring(1,str.Length-1));
            string temp =  Math.Round(float.Parse(str.Substring(1,str.Length-1)),2).ToString("F2");
            str = "-"+temp;
        }
        return str;
    }
    /// <summary>
    /// Unlike GetRefractiveStatus, this always gives a signed, two-decimal result: "0.75" becomes
    /// "+0.75", "2" becomes "+2.00" and "-0.5" becomes "-0.50". The minus is stripped before
    /// parsing and then re-added, so "-0" comes out as "-0.00" and keeps its sign. Empty or
    /// non-numeric input throws, as in GetRefractiveStatus.
    /// </summary>
    public string FormatRefractiveStatus(string str)
    {
        if(str.Substring(0,1)!="-"){
            string temp =  Math.Round(float.Parse(str),2).ToString("F2");
            str="+"+ temp;
        }
        else{
            Debug.Log(str.Substring(1,str.Length-1));
            string temp =  Math.Round(float.Parse(str.Substring(1,str.Length-1)),2).ToString("F2");
            str="-"+temp;
        }
        
        return str;
    }
       /// <summary>
       /// Floors toward negative infinity, not toward zero, before adding a degree sign, so "87.9"
       /// gives "87°" and "-0.5" gives "-1°". float.Parse throws on empty or non-numeric text.
       /// </summary>
       public string FormatRefractive(string str)
    {
        str= Mathf.FloorToInt(float.Parse(str)).ToString();
        return str+"°";
    }
    /// <summary>
    /// Fits the dialog to a 1920x1080 design size by scaling ScaleLayer uniformly by the smaller of
    /// the two ratios, so it keeps its aspect and never overflows either axis. For a 1280x1024
    /// canvas, scaleX is about 0.667 and scaleY about 0.948, so 0.667 is used. It needs an active
    /// object named Canvas with a RectTransform in the scene.
    /// </summary>
    void Resize()
    {
        Vector2 canvasSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        float scaleX = canvasSize.x / 1920.0f;
        float scaleY = canvasSize.y / 1080.0f;
        float scale = Mathf.Min(scaleX, scaleY);
        transform.Find("Dialog/ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(scale, scale, scale);

    }
}
