/*
 * Drives the check dialog and each eye check through the text console of a ProgramSession against
 * a ServerStandIn. The tests check what the screens show, what
 * CheckDialogController.Instance.checkData holds and which requests the server logs. OpenCheck
 * brings every test to the open check dialog, and the checks then open as top layers under
 * Canvas/TopLayerNode. A finished check hands on to the next, from simultaneous vision through
 * deviation and fusion to stereopsis, whose end submits the record. Submitted waits for that
 * submission's report and for Home's refresh requests after it, while Has with T reads Text
 * contents out of the show output.
 */
using System;
using System.IO;
using System.Linq;
using Amblyopia.Tests.Driver;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Amblyopia.Tests
{
    public class CheckTests
    {
        /// <summary>
        /// Each path is built from the one holding it, so a renamed node in the scene means
        /// changing only the prefix where it appears.
        /// </summary>
        const string Node = "Canvas/DialogNode/", Check = Node + "CheckDialog(Clone)/Dialog/ScaleLayer/", Buttons = Check + "DialogContent/";
        const string Top = "Canvas/TopLayerNode/", Simult = Top + "SimultaneousVisionCheckTopLayer(Clone)/TopLayerContent/";
        const string Step = Simult + "StepTwoDialog/DialogContent/", Normal = Top + "NormalCheckTopLayer(Clone)/TopLayerContent/";
        const string Result = Normal + "StepTwoDialog/DialogContent/ResultContent/", Blend = Top + "BlendDetection(Clone)/";
        const string Stereo = Top + "StereopsisDetection(Clone)/", List = Node + "ViewReportDialog(Clone)/Dialog/ScaleLayer/DialogContent/";
        const string Detail = Node + "ReportDetailDialog(Clone)/Dialog/ScaleLayer/", Report = Detail + "DialogContent/ReportScrollRect/Viewport/ReportContent";
        /// <summary>
        /// The two arrays are parallel: the direction word the stereopsis check logs at index i
        /// matches the key or button name at the same index, which Answer relies on.
        /// </summary>
        static readonly string[] Shown = { "上", "下", "左", "右" }, Arrows = { "Up", "Down", "Left", "Right" };

        /// <summary>
        /// Builds the line that show prints for a Text: T("Stereopsis", "40″") gives the name, two
        /// spaces and [Text "40″"].
        /// </summary>
        static string T(string name, string text) => name + "  [Text \"" + text + "\"]";

        // Asserts that `show PATH` holds each Text: name, text, name, text...
        static void Has(ProgramSession program, string path, params string[] nameText)
        {
            string shown = program.Show(path);
            // Reads the arguments two at a time, each pair checked against the one show output
            // taken before the loop.
            for (int i = 0; i < nameText.Length; i += 2) Assert.Contains(T(nameText[i], nameText[i + 1]), shown);
        }

        static void Click(ProgramSession program, string path) => program.Run("click " + path);

        // Runs a command and lets some frames pass (the fusion and stereopsis checks build their widgets in Start).
        static void Do(ProgramSession program, string command)
        {
            program.Run(command);
            program.Run("wait 0.2");
        }

        // Logs in, dismisses the start-up tip and opens the check dialog once the clinic info is in.
        static ProgramSession OpenCheck(ServerStandIn server, string account, string password)
        {
            var program = new ProgramSession(server);
            program.Login(account, password);
            // Clicking the sure button before the tip exists would find nothing, so the clinic
            // info and the tip's button are awaited together.
            Assert.True(program.WaitUntil(() => GlobalController.Instance.ClinicInfo != null && program.Show("Canvas/AlertTip").Contains("SureButton")));
            Click(program, "Canvas/AlertTip/SureButton");
            Click(program, "Canvas/Top/TopButtons/Check/CheckButton");
            Assert.Contains("StartCheckButton", program.Show(Check));
            return program;
        }

        // Waits for the report the submission opens and for Home's refresh after the request.
        static void Submitted(ProgramSession program, ServerStandIn server, string request, string stereo)
        {
            Assert.True(program.WaitForText(Report, T("Stereopsis", stereo)), program.Show(Node) + program.Log);
            Assert.True(program.WaitUntil(() =>
            {
                // Searches from the last occurrence of the request, so in a session that submits
                // twice the refresh after the first submission cannot satisfy the second wait.
                int at = server.Log.LastIndexOf(request);
                // Both refresh requests must come after the submission in the log; their order
                // between themselves does not matter.
                return at >= 0 && server.Log.IndexOf("SendUseTrainList", at) > 0 && server.Log.IndexOf("SendUserZhenLiao", at) > 0;
            }), server.Log);
            program.Confirm("AlertTip", "检查完成！");
        }

        // Answers the E shown last (its direction is logged), rightly or wrongly, with a button or an arrow key.
        static void Answer(ProgramSession program, bool right, bool byKey)
        {
            // Takes the last trimmed log line that is exactly one of the four direction words,
            // then its index; a logged 左 gives 2.
            int i = Array.IndexOf(Shown, program.Log.Split('\n').Select(l => l.Trim()).Last(l => Shown.Contains(l)));
            // A wrong answer shifts to the next direction, wrapping the last to the first: 3
            // (Right) becomes 0 (Up).
            if (!right) i = (i + 1) % 4;
            // A key press uses names such as LeftArrow, while a click targets the choose button
            // named by the lower-cased word, e.g. choose/left.
            program.Run(byKey ? "key " + Arrows[i] + "Arrow" : "click " + Stereo + "choose/" + Arrows[i].ToLower());
            // Half a second of frames lets the check show its next E before the log is read again.
            program.Run("wait 0.5");
        }

        [Fact]
        public void CheckDialogShowsClinicVisionGatesTheSimultaneousCheckAndOpensEachCheck()
        {
            using var server = ServerStandIn.Start();
            using var program = OpenCheck(server, "user01", "111111");
            string dialog = program.Show(Check);
            // The dropdown line gives the selected index, its text and the option count: index 8
            // of 16 reads 0.6.
            Assert.Contains("LeftVisionDropdown  [Dropdown 8 \"0.6\" of 16]", dialog);
            Assert.Contains("RightVisionDropdown  [Dropdown 12 \"1.0\" of 16]", dialog);
            // a regular user who had the simultaneous check is told how long to wait, by the start and by its own button
            foreach (var button in new[] { "StartCheckButton", "SimultaneousPerceptionButton" })
            {
                // Both buttons raise the same waiting warning, and neither opens the simultaneous
                // vision layer.
                Click(program, Buttons + button);
                program.Confirm("AlertWarn", "您已经检查过同视功能，距离下次检查还有1天");
            }
            Assert.DoesNotContain("SimultaneousVision", program.Show(Top));
            foreach (var button in new[] { "SpatialFrequency", "FuseCheck", "StereopsisCheck" }) Do(program, "click " + Buttons + button + "Button");
            string checks = program.Show(Top);
            // After the three clicks all three check layers sit under the top layer node at once.
            foreach (var item in new[] { "NormalCheckTopLayer(Clone)", "BlendDetection(Clone)", "StereopsisDetection(Clone)" }) Assert.Contains(item, checks);
            Click(program, Buttons + "ViewReportButton");
            Assert.Contains("SearchButton", program.Show(List));
            Click(program, Check + "CloseButton");
            Assert.DoesNotContain("CheckDialog", program.Show(Node));
            Assert.False(GlobalController.Instance.isDetection);
        }

        [Fact]
        public void SimultaneousVisionCountsImagesAndInHospitalUserSubmitsTheExamRecord()
        {
            using var server = ServerStandIn.Start();
            using var program = OpenCheck(server, "hosp01", "222222");
            Click(program, Buttons + "StartCheckButton"); // in hospital: allowed although checked before
            // checkData is kept in a local, so the steps below watch the controller's object fill
            // in place, and the confirmed Back later swaps in a new object.
            var data = CheckDialogController.Instance.checkData;
            Assert.Equal(("0.4", "0.9"), (data.lefteyedegree, data.righteyedegree));
            // Counting two, three or four images gives simult 0, 1 or 2 with the matching verdict;
            // closing the step dialog returns to the choice.
            foreach (var (count, result, simult) in new[] { ("Two", "左眼被抑制", 0), ("Three", "右眼被抑制", 1), ("Four", "有同时视功能", 2) })
            {
                Click(program, Simult + "ChoiceContent/ChoiceTip/" + count);
                Has(program, Step, "ResultText", "检查结果：" + result);
                Assert.Equal(simult, data.simult);
                Click(program, Simult + "StepTwoDialog/CloseButton");
            }
            // The simultaneous check leaves the other results at their unmeasured values: 999 for
            // fusion and stereopsis, "0" for the horizontal deviation.
            Assert.Equal((999, 999, 999, "0"), (data.divide, data.fucou, data.stere, data.horizontal));
            // Five images asks for a direction; choosing Up and confirming sets simult 5.
            Click(program, Simult + "ChoiceContent/ChoiceTip/Five");
            program.Run("toggle " + Step + "RadioChoice/ToggleGroup/UpToggle on");
            Click(program, Step + "RadioChoice/ConfirmButton");
            Has(program, Step, "ResultText", "检查结果：右上斜");
            Assert.Equal(5, data.simult);
            // back asks first; only the confirmation drops the results
            Click(program, Simult + "BackButton");
            Assert.Contains("检查未完成", program.Show("Canvas/MessageBox"));
            Click(program, "Canvas/MessageBox/No");
            Assert.Contains("ChoiceTip", program.Show(Simult));
            Click(program, Simult + "BackButton");
            Click(program, "Canvas/MessageBox/Yes");
            Assert.DoesNotContain("SimultaneousVision", program.Show(Top));
            Assert.NotSame(data, CheckDialogController.Instance.checkData);

            // Finishing the stereopsis check without an answer gives 1200 and the no-stereopsis
            // text, and this in-hospital account submits SendeExaminerecord where the regular
            // accounts send SendUserAddExamine.
            Do(program, "click " + Buttons + "StereopsisCheckButton");
            Click(program, Stereo + "choose/finish");
            Submitted(program, server, "[10002] SendeExaminerecord [10002,0,0,0,1200,", "无立体视");
            Has(program, Report, "NameText", "李小红");
        }

        [Fact]
        public void StartRunsTheWholeFlowThenSubmitsAndOpensTheNewestReport()
        {
            using var server = ServerStandIn.Start();
            using var program = OpenCheck(server, "old01", "555555"); // regular, never checked
            program.Run("select " + Buttons + "LeftVision/LeftVisionDropdown 8"); // 0.6 and 1.2 in place of the clinic's 0.8 and 1.0
            program.Run("select " + Buttons + "RightVision/RightVisionDropdown 13");
            Click(program, Buttons + "StartCheckButton");
            Click(program, Simult + "ChoiceContent/ChoiceTip/Four");
            Click(program, Step + "ResultContent/NextButton");
            Click(program, Normal + "TipContent/Dialog/ScaleLayer/CloseButton");
            for (int i = 0; i < 5; i++) Do(program, "key Return"); // the blue box stays in the centre
            Do(program, "click " + Result + "FinishButton");
            Click(program, Blend + "hintBG/ScaleLayer/closeBtn");
            // Two pause, wait 8 s and mark rounds set both break points, which the request and the
            // report then carry as -10 and 10.
            for (int i = 0; i < 2; i++)
            {
                Click(program, Blend + "btns/pauseBtn");
                program.Run("wait 8");
                Click(program, Blend + "btns/markBtn");
            }
            Do(program, "click " + Blend + "ResultDialog/DialogContent/ResultContent/FinishButton");
            Click(program, Stereo + "choose/finish");
            // Both deviation values are "999", which the report shows as 显斜, the verdict the
            // deviation test's averaged "999" also gives; the visions chosen above follow as "0.6"
            // and "1.2".
            Submitted(program, server, "[10005] SendUserAddExamine [10005,2,-10,10,1200,\"999\",\"999\",\"0.6\",\"1.2\"]", "无立体视");
            string[] shown = { "Address", "江苏省南京市鼓楼区中山路5号", "CVA_Right", "1.2", "CVA_Left", "0.6",
                "BinocularVisualText", "有同时视", "BV_PositionOfEyeHorizontal", "显斜", "BV_PositionOfEyeVertical", "显斜",
                "Merge_Separate", "-10△", "Merge_Converge", "10△" };
            Has(program, Report, shown);
            // The check time starts with today's date in yyyy-MM-dd, as the report is the one just
            // submitted.
            Assert.Contains("CheckTimeContent  [Text \"" + DateTime.Now.ToString("yyyy-MM-dd"), program.Show(Detail));
            // the stored report, opened from the list, reads the same
            Click(program, Detail + "CloseButton");
            Click(program, Buttons + "ViewReportButton");
            Click(program, List + "Search/SearchButton");
            // The list fills only after the server answers, so frames run until a view button
            // appears before the first item is opened.
            Assert.True(program.WaitForText(List + "ReportScrollContent", "ViewButton"));
            Click(program, List + "ReportScrollContent/Viewport/Content/ReportItem(Clone)/ViewButton");
            Assert.True(program.WaitForText(Report, T("Stereopsis", "无立体视")), program.Show(Detail));
            Has(program, Report, shown);
        }

        [Fact]
        public void DeviationCheckRecordsFivePointsAndComputesTheMeanOrTheSquintVerdict()
        {
            using var server = ServerStandIn.Start();
            using var program = OpenCheck(server, "user01", "111111");
            Click(program, Buttons + "SpatialFrequencyButton");
            Assert.DoesNotContain("Directions", program.Show(Normal)); // the on-screen arrows and confirm are for phones
            Click(program, Normal + "TipContent/Dialog/ScaleLayer/CloseButton");
            // the blue box follows the red dot 30 px below it (6 px a frame) but stays in the middle horizontally
            var moves = new[] { ("Down", 5), ("Up", 29), ("Down", 58), ("Up", 58), ("Down", 58) };
            for (int point = 0; point < 5; point++)
            {
                for (int i = 0; i < moves[point].Item2; i++) program.Run("key " + moves[point].Item1 + "Arrow");
                // Enter records a point; so does a click on the interaction layer (the last one here)
                program.Run(point < 4 ? "key Return" : "click " + Normal + "ShowContent/Interaction");
            }
            // Every cell and the average show the same vertical reading, R/L 1.88.
            foreach (var cell in new[] { "MiddleCenter", "LeftTop", "LeftBottom", "RightTop", "RightBottom", "Avg" })
                Has(program, Result + "ResultTable/" + cell, "VerticalText", "R/L 1.88");
            // The left-top and right-bottom cells read BI and BO of the same size, compared only
            // up to the decimal point.
            Assert.Contains("HorizontalText  [Text \"BI 26.", program.Show(Result + "ResultTable/LeftTop"));
            Assert.Contains("HorizontalText  [Text \"BO 26.", program.Show(Result + "ResultTable/RightBottom"));
            Has(program, Result + "ResultTable/Avg", "HorizontalText", "显斜");
            var data = CheckDialogController.Instance.checkData;
            // The horizontal verdict is stored as "999" and the vertical reading as -1.88,
            // negative although shown as R/L 1.88.
            Assert.Equal(("999", "-1.88"), (data.horizontal, data.vertical));
            // Finishing hands on to the fusion check and removes the deviation layer.
            Do(program, "click " + Result + "FinishButton");
            Assert.Contains("BlendDetection(Clone)", program.Show(Top));
            Assert.DoesNotContain("NormalCheck", program.Show(Top));
        }

        [Fact]
        public void FusionDriftsApartMarksBothBreakPointsAndRatesThemWithTheSettings()
        {
            using var server = ServerStandIn.Start();
            using var program = OpenCheck(server, "user01", "111111");
            const string set = Blend + "Seting/";
            Do(program, "click " + Buttons + "FuseCheckButton");
            Click(program, Blend + "hintBG/ScaleLayer/closeBtn");
            Click(program, set + "btnSetingClose");
            // After the close click the button stays interactable and its label reads 收起.
            Has(program, set, "btnSetingClose  [Button interactable]", "收起");
            program.Run("select " + set + "model/dropdown 1");
            Assert.Contains("按下“左方向键”移动图片", program.Show(Blend + "msg1"));
            // Model and size go back to option 0, position takes 1 and image 2; the result dialog
            // later names these choices.
            foreach (var choice in new[] { "model/dropdown 0", "size/dropdown 0", "pos/dropdown 1", "img/dropdown 2" }) program.Run("select " + set + choice);
            program.Run("slide " + set + "sensitivity/Slider 0.5");
            // Image option 2 shows the image red_3, and the slider at 0.5 reads as sensitivity
            // 1.50.
            Assert.Contains("red  [Image red_3]", program.Show(Blend + "showQuestion"));
            Has(program, set + "sensitivity", "num", "1.50");
            // auto mode, 1.5 x 13.6 px/s apart: 8 s to the divergence break, 12 s to the convergence one
            foreach (var seconds in new[] { 8, 12 })
            {
                // Each round starts the drift, waits and marks; the results, -20 after 8 s and 30
                // after 12 s, both work out to 2.5Δ a second.
                Click(program, Blend + "btns/pauseBtn");
                program.Run("wait " + seconds);
                Click(program, Blend + "btns/markBtn");
            }
            Has(program, Blend + "ResultDialog", "tx_size", "小", "tx_pos", "中心位置", "tx_model", "自动", "tx_sensitivity", "1.50",
                "tx_FK", "-20.00Δ (散开正常)", "tx_FZ", "30.00Δ (集合异常)");
            Do(program, "click " + Blend + "ResultDialog/DialogContent/ResultContent/FinishButton");
            // The marks are kept as integers, divergence negative: -20 and 30.
            Assert.Equal((-20, 30), (CheckDialogController.Instance.checkData.divide, CheckDialogController.Instance.checkData.fucou));
            Assert.Contains("StereopsisDetection(Clone)", program.Show(Top));
        }

        [Fact]
        public void StereopsisRecordsTheLevelReachedAndRefreshesHome()
        {
            using var server = ServerStandIn.Start();
            using var program = OpenCheck(server, "user01", "111111");
            Do(program, "click " + Buttons + "StereopsisCheckButton");
            Click(program, Stereo + "hintImage/ScaleLayer/closeBtn");
            // two right answers pass 800″; one more at 400″, then a wrong one ends there: 400″ not passed, 800″ reached
            foreach (var (right, byKey) in new[] { (true, false), (true, true), (true, false), (false, true) }) Answer(program, right, byKey);
            // The request holds 800 where 1200 stood for no stereopsis, and the report shows 800″.
            Submitted(program, server, "[10001] SendUserAddExamine [10001,0,0,0,800,", "800″");
            Has(program, Report, "BV_PositionOfEyeHorizontal", ""); // a single check leaves the deviation empty
            // all six levels passed: 40″
            Do(program, "click " + Buttons + "StereopsisCheckButton");
            // Two right answers pass a level, so twelve clear all six; even turns answer by key,
            // odd ones by button.
            for (int i = 0; i < 12; i++) Answer(program, true, i % 2 == 0);
            Submitted(program, server, "[10001] SendUserAddExamine [10001,0,0,0,40,", "40″");
        }

        [Fact]
        public void ReportListSearchesPagesAndOpensADecodedReportToSaveAndPrint()
        {
            using var server = ServerStandIn.Start();
            using var program = OpenCheck(server, "user01", "111111");
            Click(program, Buttons + "ViewReportButton");
            // Search types both dates into the pickers' text fields and clicks search, so the list
            // request uses exactly what was typed.
            void Search(string from, string to) // the date picker's calendar is a widget of its own: the console's type sets its text
            {
                program.Run("type " + List + "Search/StartTime/DatePicker/DateText " + from);
                program.Run("type " + List + "Search/EndTime/DatePicker/DateText " + to);
                Click(program, List + "Search/SearchButton");
            }
            // A start later than the end is refused with a warning.
            Search("2026-03-02", "2026-03-01");
            program.Confirm("AlertWarn", "开始时间不能晚于结束时间！");
            // A one-day range with no reports warns and keeps the paging at 1/1.
            Search("2026-03-02", "2026-03-02");
            program.Confirm("AlertWarn", "没有更多了！");
            Has(program, List + "Paging", "Text", "1/1");
            Search("2020-01-01", "2099-12-31");
            Assert.True(program.WaitForText(List + "Paging", T("Text", "1/2")));
            // Ten report items fill the first of the two pages.
            Assert.Equal(10, program.Show(List + "ReportScrollContent").Split('\n').Count(l => l.Contains("ReportItem(Clone)")));
            Click(program, List + "Paging/PreviousPageButton");
            program.Confirm("AlertWarn", "已经是最开始了！");
            program.Run("type " + List + "Search/UserNameInput 王"); // typed, not searched: the pages keep the searched name
            Click(program, List + "Paging/NextPageButton");
            Assert.True(program.WaitForText(List + "Paging", T("Text", "2/2")));
            Click(program, List + "Paging/NextPageButton");
            program.Confirm("AlertWarn", "已经到底了！");
            // Formats a fixed Unix time in local time the way the list and the detail show it, so
            // the comparison holds in any time zone.
            string time = DateTimeOffset.FromUnixTimeSeconds(1780000000).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            Has(program, List + "ReportScrollContent", "CheckTime", time);

            Click(program, List + "ReportScrollContent/Viewport/Content/ReportItem(Clone)/ViewButton");
            Assert.True(program.WaitForText(Detail, T("CheckTimeContent", time)), program.Show(Detail));
            // Opening the item logs a SendUserExamdate request with the user id 10001 first.
            Assert.Contains("[10001] SendUserExamdate [10001,5]", server.Log);
            Has(program, Report, "SexText", "男", "Birthday", "2016-05-12", "UCVA_Right", "0.4", "CVA_Left", "0.5", "RightEye", "2°", "Right_DC", "+1.25",
                "Right_DS", "-90.00", "LeftEye", "-1°", "Left_DS", "+15.00", "PositionOfRightEye", "外斜视", "PositionOfLeftEye", "未选择",
                "AmblyopiaReason", "屈光不正;斜视性弱视;行觉剥夺性弱视(先天性白内障，先天性上睑下垂)", "AmblyopiaEyesDifferent", "双眼弱视",
                "AmblyopiaEyesNystagmus", "是", "BinocularVisualText", "右上斜", "BV_PositionOfEyeHorizontal", "BO 3.5△",
                "BV_PositionOfEyeVertical", "显斜", "Merge_Separate", "", "Merge_Converge", "", "Stereopsis", "60″");
            Has(program, "CanvasScreenshot", "Stereopsis", "60″");

            Click(program, Detail + "DialogContent/Operates/SaveButton");
            program.Confirm("AlertTip", "报告已保存至：");
            // The saved file is named after the check time with colons turned into underscores;
            // its size is read from the PNG header.
            Assert.Equal((1750, 1237), PngSize(Path.Combine(program.Data, "ReportScreenshot", time.Replace(":", "_") + ".png")));
            Do(program, "click " + Detail + "DialogContent/Operates/PrintButton");
            // Printing leaves one page file; Assert.Single fails on none or several and returns
            // the path.
            Assert.Equal((1750, 1237), PngSize(Assert.Single(Directory.GetFiles(Path.Combine(program.Data, "persistent", "PrintedPages")))));
            Click(program, Detail + "CloseButton");
            Assert.DoesNotContain("ReportDetailDialog", program.Show(Node));
        }

        /// <summary>
        /// A PNG starts with an 8-byte signature, then the IHDR chunk's 4-byte length and 4-byte
        /// type, so width and height are the big-endian 32-bit numbers in bytes 16 to 19 and 20 to
        /// 23, which is how (1750, 1237) is read.
        /// </summary>
        static (int, int) PngSize(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            return (b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
        }
    }
}
