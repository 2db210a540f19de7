/*
 * Fills a report layout that is rendered into a RenderTexture, saves that texture as a PNG and,
 * when asked, prints it. Awake calls InitUI, which picks the default save folder and binds the
 * same report fields as the scaled dialog view, here under Dialog without a ScaleLayer and with no
 * controller. CaptureReport reads the render texture and writes a file named after the exam time
 * text. On Android it asks the media scanner to index the file, and then it either shows the saved
 * path or starts PrintReport, which reloads the file and passes it to PrinterPlugin on Windows.
 */
using System;
using System.Collections;
using System.IO;
using JALRERA.Tools;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class ReportDetailDialogViewScreenshot : DialogBaseView
{
    /// <summary>
    /// As in ReportDetailDialogView, InitUI sets each of these fields from a fixed child path, and
    /// a missing child makes InitUI throw.
    /// </summary>
    [HideInInspector]
    public Button closeButton;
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
    public Text addressText;
    [HideInInspector]
    public Text ucva_righteyeText;
    [HideInInspector]
    public Text ucva_lefteyeText;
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
    /// CaptureReport copies this texture, and its width and height set the pixel size of the saved
    /// PNG.
    /// </summary>
    [Header("渲染的检测报告")]
    public RenderTexture render;
    /// <summary>
    /// This holds the save folder, not a full file name; CaptureReport appends the file name. On
    /// Android, CaptureReport overwrites it with a fixed storage folder, and the field keeps that
    /// value for later calls.
    /// </summary>
    [HideInInspector]
    public string fileName;

    private void Awake()
    {
        InitUI();
    }

    public void InitUI()
    {
        // The default save folder is a ReportScreenshot folder one level above
        // Application.dataPath, so it sits beside the data folder rather than inside it.
        DirectoryInfo directoryInfo = new DirectoryInfo(Application.dataPath + "/../");
        fileName = directoryInfo + "ReportScreenshot/";
        closeButton = transform.Find("Dialog/CloseButton").GetComponent<Button>();
        examDate = transform.Find("Dialog/DialogContent/CheckTime/CheckTimeContent").GetComponent<Text>();
        userNameText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/NameText").GetComponent<Text>();
        sexText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/SexText").GetComponent<Text>();
        birthdayText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/Birthday").GetComponent<Text>();
        phoneText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/Phone").GetComponent<Text>();
        addressText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/Address").GetComponent<Text>();
        redress_sight_righteyeText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/CVA_Right").GetComponent<Text>();
        redress_sight_lefteyeText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/CVA_Left").GetComponent<Text>();
        
        ucva_righteyeText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/UCVA_Right").GetComponent<Text>();
        ucva_lefteyeText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/UCVA_Left").GetComponent<Text>();
        rquguangText =  transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/RightEye").GetComponent<Text>();
        rDcText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/Right_DC").GetComponent<Text>();
        rDsText =  transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/Right_DS").GetComponent<Text>();

        lquguangText =  transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/LeftEye").GetComponent<Text>();
        lDcText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/Left_DC").GetComponent<Text>();
        lDsText =  transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/RefractiveStatus/Left_DS").GetComponent<Text>();

        rNormlText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/PositionOfEye/PositionOfRightEye").GetComponent<Text>();
        lNormlText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/PositionOfEye/PositionOfLeftEye").GetComponent<Text>();

        resionText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/AmblyopiaReason").GetComponent<Text>();
        eyetypeidText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/AmblyopiaEyesDifferent").GetComponent<Text>();
        nystagmusText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/RefractiveStatus/AmblyopiaEyesNystagmus").GetComponent<Text>();
        
        simultText =  transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/BinocularVisual/BinocularVisualText").GetComponent<Text>();
        horizontalText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/BV_PositionOfEyeHorizontal").GetComponent<Text>();
        verticalText =  transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/BV_PositionOfEyeVertical").GetComponent<Text>();

        divideText =  transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/Merge_Separate").GetComponent<Text>();
        fucouText = transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/Merge_Converge").GetComponent<Text>();

        stereText =  transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/Stereopsis").GetComponent<Text>();

        suggestText =  transform.Find("Dialog/DialogContent/ReportScrollRect/Viewport/ReportContent/Suggest").GetComponent<Text>();
    }

    public void CaptureReport(bool isPrint)
    {
        try
        {
          
            GlobalController.Instance.OnClickButton();
            // Android builds save to a fixed external storage folder instead of the path set in
            // InitUI.
            if (Application.platform == RuntimePlatform.Android)
            {
                fileName = "/storage/emulated/0/DCIM/SQ/";
            }
            if (!Directory.Exists(fileName))
            {
                Directory.CreateDirectory(fileName);
            }
            
            // The exam time text names the file, with colons swapped for underscores because
            // Windows does not allow them in file names, so 10:30 becomes 10_30. Two reports with
            // the same time text write the same file, and File.WriteAllBytes replaces the earlier
            // one.
            string date = examDate.text.Replace(":", "_");
            string name = fileName + date + ".png";
            // ReadPixels copies from whichever RenderTexture is active, so render must be made
            // active first. The rectangle covers the whole texture and is written at the new
            // texture's origin.
            RenderTexture.active = render;
            //perforamce修改为32色格式
            Texture2D screenshotTexture = new Texture2D(RenderTexture.active.width, RenderTexture.active.height, TextureFormat.ARGB32, true);    //将图片信息骜出来
            screenshotTexture.ReadPixels(new Rect(0, 0, RenderTexture.active.width, RenderTexture.active.height), 0, 0);
            // Apply uploads the read pixels before encoding. The Texture2D is destroyed right
            // after encoding because only the PNG bytes are needed.
            screenshotTexture.Apply();

            byte[] bytes = screenshotTexture.EncodeToPNG();    //将图片保存至硬盘 
            Destroy(screenshotTexture);
            File.WriteAllBytes(name, bytes);
            if (!isPrint)
            {
                // These replacements only shorten the path shown in the tip; the file has already
                // been written under its full name.
                string str = name.Replace("Amblyopia_Data\\..\\", "");//把output拿掉
                str = str.Replace("Assets\\..\\", "");//把output拿掉
                Alert.Instance.ShowTip("报告已保存至：" + str, null);
            }
            Debug.Log(string.Format("截取报告单: {0}", name));

            GlobalController.Instance.Log("FileName before replace:::" + fileName);
           
            // Media scanning has its own try/catch, so a failure in the Java calls is only logged.
            // It neither skips printing nor triggers the outer save-failed warning.
            try
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    using (AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    using (AndroidJavaClass utilClass = new AndroidJavaClass("com.unity.Tools.UTool"))
                    using (AndroidJavaObject instanceUtil = utilClass.CallStatic<AndroidJavaObject>("instance"))
                    {
                        instanceUtil.Call("Init", curActivity);
                        // The storage root prefix is removed before scanFile is called, so the
                        // Java side receives a path starting at /DCIM/SQ/.
                        name = name.Replace("/storage/emulated/0", "");
                        GlobalController.Instance.Log("FileName after replace:::" + name);
                        
                        instanceUtil.Call("scanFile", name);
                    }
                }
            }
            catch (Exception ex)
            {
                
                GlobalController.Instance.Log("StackTrace::" + ex.StackTrace);
                GlobalController.Instance.Log("Message:::::" + ex.Message);
            }
            
            
            if (isPrint)
            {
                // Only the Windows player and editor actually print. Android, iPhone and macOS
                // show a tip, and any other platform gets no message.
                switch (Application.platform)
            {
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.WindowsEditor:
                    StartCoroutine(PrintReport(name));
                    break;
                case RuntimePlatform.Android:
                    Alert.Instance.ShowTip("移动端无法打印，请移步PC端进行打印！", null);
                    break;
                case RuntimePlatform.IPhonePlayer:
                    Alert.Instance.ShowTip("移动端无法打印！", null);
                    break;
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer:
                    Alert.Instance.ShowTip("暂时无法打印！", null); 
                    break;
            }
            }
        }
        catch (Exception p)
        {
            // Any failure in creating the folder, reading pixels, encoding or writing lands here.
            // It is logged, the user sees a save-failed warning, and no print is started.
            GlobalController.Instance.Log(p.StackTrace);
            GlobalController.Instance.Log("Message:::::" + p.Message);
            Alert.Instance.ShowWarn("报告保存失败！", null);
        }
    }

    /// <summary>
    /// Runs as a coroutine, so the file read and texture load happen at frame ends after
    /// CaptureReport has returned. If the file does not exist, it just waits one frame and ends
    /// with nothing printed.
    /// </summary>
    IEnumerator PrintReport(string filePath)
    {
        if (File.Exists(filePath))
        {
            const int width = 1750;
            const int height = 1237;
            FileStream filestream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            filestream.Seek(0, SeekOrigin.Begin);
            //创建文件长度缓冲区
            byte[] bytes = new byte[filestream.Length];
            //等待渲染结束
            yield return new WaitForEndOfFrame();
            //读取文件
            filestream.Read(bytes, 0, (int)filestream.Length);
            //释放流
            filestream.Close();
            filestream.Dispose();
            yield return new WaitForEndOfFrame();
            //创建Texture
            Texture2D texture2D = new Texture2D(width, height);
            // The fixed width and height only size the initial texture; LoadImage resizes it to
            // the PNG's own dimensions.
            texture2D.LoadImage(bytes);
            Debug.Log("打印报告单");
            // FIT_PAGE scales the loaded image to fit the printed page.
            PrinterPlugin.print(texture2D, true, PrinterPlugin.PrintScaleMode.FIT_PAGE);
        }
        yield return new WaitForEndOfFrame();
    }
}
