/*
 * Runs a red/blue stereopsis test. A randomly turned E figure is drawn through two materials, with
 * the red layer's sub-texture shifted sideways by an amount that shrinks level by level, and the
 * user picks the figure's direction by button or arrow key. Each answer first passes a debounce: a
 * correct one counts toward the level and redraws, and a wrong one ends the test. Two correct
 * answers in a level move index on to the next smaller shift, and offsetArray and arcSeconds share
 * that index, so the last passed level gives the arc-second score. DetectionFinish writes the
 * score into the shared check data, submits it and hides the object, and OnEnable resets the state
 * for the next run.
 */
using System;
using Amblyopia;
using Scripts.Entity;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using Random = UnityEngine.Random;

public class StereopsisDetection : MonoBehaviour
{
    private Image ImageRed;
    private Image ImageBlue;

    private Texture upOrigin;
    private Texture upRed;
    private Texture upBlue;

    private Texture leftOrigin;
    private Texture leftRed;
    private Texture leftBlue;

    private Texture downOrigin;
    private Texture downRed;
    private Texture downBlue;

    private Texture rightOrigin;
    private Texture rightRed;
    private Texture rightBlue;

    private Material redMaterial;
    private Material blueMaterial;

    /// <summary>
    /// Only x is changed, in GetPixelsToShow; y stays 0, so the red layer moves only horizontally.
    /// </summary>
    Vector2 subTexOffset;

    int baseArrowRedOffsetX = -5;
    int arrowRedOffsetX;

    private Button upBtn;
    private Button downBtn;
    private Button leftBtn;
    private Button rightBtn;
    private Button closeBtn;
    private Button hintClose;
    private Button openHint;
    private Button backBtn;
    private Button finishBtn;
    /// <summary>
    /// Direction code of the figure last drawn; -1 before the first draw so any first random pick
    /// is accepted.
    /// </summary>
    int lastNum = -1;
    private Transform hintImage;
    private Transform tipDialog;
    private Button finishButton;

    /// <summary>
    /// The order here (Up, Down, Left, Right) differs from the int codes kept in direction and
    /// checked by the button handlers: 0 up, 1 left, 2 down, 3 right.
    /// </summary>
    enum DirectionType
    {
        Up, Down, Left, Right
    }

    //result
    private int direction = 0;
    private float offset;
    /// <summary>
    /// Correct answers at the current level; reset to 0 each time two are reached and the level
    /// advances.
    /// </summary>
    private int rightNum = 0;
    private int allRightNum = 0;
    /// <summary>
    /// Stays true until the first level is passed; while it is true, any finish scores 1200.
    /// </summary>
    bool isFirst = true;
    int width;
    int height;
    /// <summary>
    /// Cleared on a correct answer and set again by GetPixelsToShow once the next figure has been
    /// drawn.
    /// </summary>
    bool canChoose = true;
    /// <summary>
    /// Parallel tables: offsetArray[i] is the red shift shown at level i and arcSeconds[i] the
    /// score reported when level i is the last one passed.
    /// </summary>
    float[] offsetArray;
    int[] arcSeconds;
    int index;
    bool isInit = false;
    /// <summary>
    /// Guards DetectionFinish so the result is submitted once per activation; cleared again in
    /// OnEnable.
    /// </summary>
    bool isComplete = false;
    /// <summary>
    /// Textures are loaded and offset is set before the first SetStereopsisImageRotation, since
    /// GetPixelsToShow reads both. isInit is raised last, so the OnEnable that Unity runs before
    /// Start on first activation skips its reset.
    /// </summary>
    void Start()
    {
        GetSprite();
        subTexOffset = new Vector2(0, 0);
        arrowRedOffsetX = baseArrowRedOffsetX;
        canChoose = true;
        isFirst = true;
        offsetArray = new float[6] { 15, 7.5f, 4, 3, 2, 1 };
        arcSeconds = new int[6] { 800, 400, 200, 100, 60, 40 };
        index = 0;
        offset = offsetArray[index];
        ImageRed = transform.Find("showQuestion/ImageRed").GetComponent<Image>();
        ImageBlue = transform.Find("showQuestion/ImageBlue").GetComponent<Image>();
        redMaterial = ImageRed.material;
        blueMaterial = ImageBlue.material;
        
        hintImage = transform.Find("hintImage");
        upBtn = transform.Find("choose/up").GetComponent<Button>();
        downBtn = transform.Find("choose/down").GetComponent<Button>();
        leftBtn = transform.Find("choose/left").GetComponent<Button>();
        rightBtn = transform.Find("choose/right").GetComponent<Button>();
        openHint = transform.Find("choose/hintBtn").GetComponent<Button>();
        finishBtn = transform.Find("choose/finish").GetComponent<Button>();
        closeBtn = hintImage.Find("ScaleLayer/closeBtn").GetComponent<Button>();
        backBtn = transform.Find("choose/backBtn").GetComponent<Button>();
        hintClose = hintImage.GetComponent<Button>();
        tipDialog = transform.Find("TipDialog");
        finishButton = tipDialog.Find("ResultContent/FinishButton").GetComponent<Button>();
        finishButton.onClick.AddListener(OnComplete);
        // Each lambda passes its own button so the handler can debounce exactly that button.
        upBtn.onClick.AddListener(() => { OnUpBtn(upBtn); });
        downBtn.onClick.AddListener(() => { OnDownBtn(downBtn); });
        leftBtn.onClick.AddListener(() => { OnLeftBtn(leftBtn); });
        rightBtn.onClick.AddListener(() => { OnRightBtn(rightBtn); });
        finishBtn.onClick.AddListener(DetectionFinish);
        closeBtn.onClick.AddListener(SetHintPage);
        hintClose.onClick.AddListener(SetHintPage);
        openHint.onClick.AddListener(SetHintPage);
        backBtn.onClick.AddListener(OnBack);
        hintImage.gameObject.SetActive(true);
        SetStereopsisImageRotation();
        isInit = true;
        Resize();
    }

    /// <summary>
    /// Asks for confirmation. On confirm it hides the test and replaces the controller's checkData
    /// with a new empty CheckData, dropping anything gathered so far.
    /// </summary>
    void OnBack()
    {
        GlobalController.Instance.OnClickButton();
        libx.MessageBox.Show("退出", "检查未完成，若退出则本次检查结果将丢失，确认要退出？", (bool confirm) =>
        {
            if (confirm)
            {
                transform.gameObject.SetActive(false);
                CheckDialogController.Instance.checkData = null;
                CheckDialogController.Instance.checkData = new CheckData();
            }
        }, "确认", "取消");
    }
    
    /// <summary>
    /// Scales the hint layer uniformly against a 1920x1080 reference using the smaller ratio. For
    /// example, a 2560x1080 canvas gives xScale 1.33 and yScale 1, so the scale is 1 and the layer
    /// fits without stretching.
    /// </summary>
    void Resize()
    {
        Vector2 sizeDelta = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        float xScale = sizeDelta.x / 1920f;
        float yScale = sizeDelta.y / 1080f;
        float min = Mathf.Min(xScale, yScale);
        hintImage.Find("ScaleLayer").GetComponent<RectTransform>().localScale = new Vector3(min, min, min);
    }
    /// <summary>
    /// Debounce: returns false if the button is already disabled; otherwise it disables the button
    /// for 0.4 s and returns true. Handlers call it before checking canChoose, so even an ignored
    /// press starts the cooldown.
    /// </summary>
    bool ClickDisabled(Button target)
    {
        if (!target.enabled) return false;
        target.enabled = false;
        Tool.AddDelayAction(.4f, () =>
        {
            ClickEnabled(target);
        });
        return true;
    }
    void ClickEnabled(Button target)
    {
        target.enabled = true;
    }
    /// <summary>
    /// E1 to E4 map to left, right, up and down; each direction has an origin texture plus red and
    /// blue variants.
    /// </summary>
    void GetSprite()
    {
        upOrigin = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E3");
        downOrigin = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E4");
        leftOrigin = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E1");
        rightOrigin = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E2");
        upRed = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E3_red");
        downRed = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E4_red");
        leftRed = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E1_red");
        rightRed = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E2_red");
        upBlue = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E3_blue");
        downBlue = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E4_blue");
        leftBlue = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E1_blue");
        rightBlue = Resources.Load<Texture>("Sprites/Check/CheckItem/Stereopsis/E2_blue");
    }

    void SetHintPage()
    {
        GlobalController.Instance.OnClickButton();
        hintImage.gameObject.SetActive(!hintImage.gameObject.activeSelf);
    }
    /// <summary>
    /// Correct only when direction code is 0. RightAddUp runs before the redraw, so a level change
    /// already applies its new offset to the next figure.
    /// </summary>
    void OnUpBtn(Button target)
    {
        if (!ClickDisabled(target)) return;
        if (!canChoose) return;
        GlobalController.Instance.OnClickButton();
        if (this.direction == 0)
        {
            canChoose = false;
            RightAddUp();
            SetStereopsisImageRotation();
        }
        else
        {
            ErrorAddUp();
        }
    }

    /// <summary>
    /// Same flow as OnUpBtn, correct when the code is 2.
    /// </summary>
    void OnDownBtn(Button target)
    {
        if (!ClickDisabled(target)) return;
        if (!canChoose) return;
        GlobalController.Instance.OnClickButton();
        if (this.direction == 2)
        {
            canChoose = false;
            RightAddUp();
            SetStereopsisImageRotation();
        }
        else
        {
            ErrorAddUp();
        }
    }

    /// <summary>
    /// Same flow as OnUpBtn, correct when the code is 1.
    /// </summary>
    void OnLeftBtn(Button target)
    {
        if (!ClickDisabled(target)) return;
        if (!canChoose) return;
        GlobalController.Instance.OnClickButton();
        if (this.direction == 1)
        {
            canChoose = false;
            RightAddUp();
            SetStereopsisImageRotation();
        }
        else
        {
            ErrorAddUp();
        }
    }

    /// <summary>
    /// Same flow as OnUpBtn, correct when the code is 3.
    /// </summary>
    void OnRightBtn(Button target)
    {
        if (!ClickDisabled(target)) return;
        if (!canChoose) return;
        GlobalController.Instance.OnClickButton();
        if (this.direction == 3)
        {
            canChoose = false;
            RightAddUp();
            SetStereopsisImageRotation();
        }
        else
        {
            ErrorAddUp();
        }

    }

    void OnComplete()
    {
        GlobalController.Instance.OnClickButton();
        tipDialog.gameObject.SetActive(false);
        transform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Picks a random code from 0 to 3 (the int overload of Random.Range excludes 4) and draws it.
    /// If the code equals lastNum, it recurses and picks again, so two figures in a row never share
    /// a direction.
    /// </summary>
    void SetStereopsisImageRotation()
    {

        int num = UnityEngine.Random.Range(0, 4);
        if (num != lastNum)
        {
            lastNum = num;
            if (num == 0)//向上
            {
                Debug.Log("上");
                this.direction = 0;
                GetPixelsToShow(DirectionType.Up);
            }
            else if (num == 1)//向左 逆时针
            {
                Debug.Log("左");
                this.direction = 1;
                GetPixelsToShow(DirectionType.Left);
            }
            else if (num == 2)//向下
            {
                Debug.Log("下");
                this.direction = 2;
                GetPixelsToShow(DirectionType.Down);
            }
            else//向右 顺时针
            {
                Debug.Log("右");
                this.direction = 3;
                GetPixelsToShow(DirectionType.Right);
            }
        }
        else
        {
            SetStereopsisImageRotation();
        }
    }

    /// <summary>
    /// Two correct answers pass the level. isFirst is cleared before SeparateImage so that a finish
    /// at the last level takes the scoring path. rightNum is reset only after SeparateImage, so
    /// DetectionFinish still sees 2 there.
    /// </summary>
    void RightAddUp()
    {
        rightNum += 1;
        allRightNum += 1;
        if(rightNum >= 2)
        {
            isFirst = false;
            SeparateImage();
            rightNum = 0;
        }
    }

    /// <summary>
    /// Moves to the next level and its smaller offset. At index 5 no level is left, so the test
    /// ends instead and scores arcSeconds[5] = 40, because rightNum is still 2.
    /// </summary>
    void SeparateImage()
    {
        if(index >= 5)
        {
            DetectionFinish();
            return;
        }
        index++;
        offset = offsetArray[index];
    }

    void ErrorAddUp()
    {
        DetectionFinish();
    }

    /// <summary>
    /// Also bound to the finish button. Scores 1200 if no level was passed, otherwise the last
    /// passed level. Example: after levels 0 and 1 are passed, index is 2, and a wrong answer with
    /// rightNum 0 or 1 gives passed = 1 and 400 arc-seconds.
    /// </summary>
    void DetectionFinish()
    {
        if(isComplete) return;
        isComplete = true;
        GlobalController.Instance.OnClickButton();
        if(isFirst)
        {
            Debug.Log("检测完成，无立体视");
            CheckDialogController.Instance.checkData.stere = 1200;
        }
        else
        {
            // index - 1 is at least 0 here, because isFirst turns false only when a level is
            // passed, which raises index to 1 or more.
            int passed = rightNum >= 2 ? index : index - 1; //正在检测的等级未通过时，结果为上一级
            Debug.Log("检测完成，上传数据"+arcSeconds[passed]);
            CheckDialogController.Instance.checkData.stere = arcSeconds[passed];
        }
        CheckDialogController.Instance.OnSubmitCheckData();
        this.transform.gameObject.SetActive(false);
        Alert.Instance.ShowTip("检查完成！", null);
    }

    /// <summary>
    /// Only the red material's _SubTex is shifted; blue stays at 0. The horizontal gap between the
    /// layers is offset * 0.0013333333 in texture units: offset 15 gives x = -0.02, and offset 1
    /// gives about -0.0013.
    /// </summary>
    private void GetPixelsToShow(DirectionType directionType)
    {
        subTexOffset.x = offset * 0.0013333333f * (-1);
        redMaterial.SetTextureOffset("_SubTex", subTexOffset);
        blueMaterial.SetTextureOffset("_SubTex", new Vector2(0,0));

        switch (directionType)
        {
            case DirectionType.Up:
                redMaterial.SetTexture("_SubTex", upRed);
                redMaterial.SetTexture("_ArrowTex", upOrigin);
                blueMaterial.SetTexture("_SubTex", upBlue);
                blueMaterial.SetTexture("_ArrowTex", upOrigin);
                break;
            case DirectionType.Down:
                redMaterial.SetTexture("_SubTex", downRed);
                redMaterial.SetTexture("_ArrowTex", downOrigin);
                blueMaterial.SetTexture("_SubTex", downBlue);
                blueMaterial.SetTexture("_ArrowTex", downOrigin);
                break;
            case DirectionType.Left:
                redMaterial.SetTexture("_SubTex", leftRed);
                redMaterial.SetTexture("_ArrowTex", leftOrigin);
                blueMaterial.SetTexture("_SubTex", leftBlue);
                blueMaterial.SetTexture("_ArrowTex", leftOrigin);
                break;
            case DirectionType.Right:
                redMaterial.SetTexture("_SubTex", rightRed);
                redMaterial.SetTexture("_ArrowTex", rightOrigin);
                blueMaterial.SetTexture("_SubTex", rightBlue);
                blueMaterial.SetTexture("_ArrowTex", rightOrigin);
                break;
        }
        // Answering is re-enabled only after both materials hold the new figure.
        canChoose = true;
    }
    /// <summary>
    /// Arrow keys call the same handlers with the matching button, so they share that button's 0.4
    /// s debounce.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            OnUpBtn(upBtn);
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            OnDownBtn(downBtn);
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            OnLeftBtn(leftBtn);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            OnRightBtn(rightBtn);
        }
    }

    /// <summary>
    /// Leaves offset as it is; OnEnable sets it from the reset index right after this call.
    /// </summary>
    void ReSetData()
    {
        rightNum = 0;
        allRightNum = 0;
        isFirst = true;
        index = 0;
        canChoose = true;
        lastNum = -1;
        hintImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs on each activation. On the first one, before Start, isInit is false and only isComplete
    /// is cleared.
    /// </summary>
    void OnEnable()
    {
        isComplete = false;
        if (isInit )
        {
            ReSetData();
            offset = offsetArray[index];
            SetStereopsisImageRotation();
        }
    }

}
