/*
 * Drives the program through its text console against a ServerStandIn to check the
 * treatment-improvement charts and the help dialogs. Each test starts a server and a
 * ProgramSession, logs in and clicks dock buttons by their scene paths. It then waits for the
 * server's replies to reach the XCharts LineChart components before reading their x labels and y
 * values as comma-joined strings. Paging is checked both on screen and by counting request lines
 * in the server log. The help dialogs are opened and closed through quoted paths, since their
 * names hold spaces.
 */
using System.Linq;
using Amblyopia.Tests.Driver;
using UnityEngine;
using XCharts;
using Xunit;

namespace Amblyopia.Tests
{
    public class ChartsAndHelpTests
    {
        const string Dock = "Canvas/Bottom/Dock/DockContent/";
        /// <summary>
        /// Improve ends inside the dialog's scale layer, and Main extends it to the content area
        /// where the three chart panels sit.
        /// </summary>
        const string Improve = "Canvas/DialogNode/TreatmentToImprove(Clone)/Dialog/ScaleLayer/";
        const string Main = Improve + "DialogContent/MainContent/";

        /// <summary>
        /// Looks the chart up by its full scene path at call time, so it is called only after the
        /// dialog is open and, for the fusion and stereopsis panels, after their toggle was
        /// clicked.
        /// </summary>
        static LineChart Chart(string panel) => GameObject.Find(Main + panel + "/LineChart").GetComponent<LineChart>();
        /// <summary>
        /// Joins the category labels of the first x axis, so a whole page compares as one string,
        /// e.g. "11次,12次" on the second page.
        /// </summary>
        static string Labels(LineChart chart) => string.Join(",", chart.xAxes[0].data);
        /// <summary>
        /// Takes the number at index 1 of each point of one serie and joins them with commas.
        /// </summary>
        static string Values(LineChart chart, int serie) => string.Join(",", chart.series.list[serie].data.Select(d => d.data[1]));
        /// <summary>
        /// The console prints a Text's content in quotes, which is why callers look for "\"1/2\""
        /// rather than 1/2.
        /// </summary>
        static string PageText(ProgramSession program, string panel) => program.Show(Main + panel + "/Paging/Text");

        /// <summary>
        /// Counts server log lines that contain the request text; it matches substrings, so callers
        /// include the arguments to tell pages apart.
        /// </summary>
        static int Requests(ServerStandIn server, string request) => server.Log.Split('\n').Count(l => l.Contains(request));

        [Fact]
        public void TreatmentImprovementDrawsVisionFusionAndStereopsisPagesAndCloses()
        {
            // Using declarations dispose in reverse order, so the session shuts its engine down
            // before the server stops.
            using var server = ServerStandIn.Start();
            using var program = new ProgramSession(server);
            program.Login("user01", "111111");
            program.Run("click " + Dock + "DockLeft/TreatmentEnhance");
            var vision = Chart("VisionImproveContent");
            // The series arrive only after the server answers, so frames run until both eyes'
            // series exist; on time-out the program's log becomes the failure message.
            Assert.True(program.WaitUntil(() => vision.series.list.Count == 2), program.Log);
            Assert.Equal("初次,2次,3次,4次,5次,6次,7次,8次,9次,10次", Labels(vision));
            Assert.Equal("左眼视力", vision.series.list[0].name);
            Assert.Equal("0.2,0.2,0.25,0.25,0.3,0.3,0.3,0.4,0.4,0.4", Values(vision, 0));
            Assert.Equal("0.6,0.6,0.6,0.7,0.6,0.7,0.7,0.7,0.8,0.8", Values(vision, 1));
            // Twelve visits at ten labels a page give two pages, hence 1/2 here and 2/2 after
            // Next.
            Assert.Contains("\"1/2\"", PageText(program, "VisionImproveContent"));

            // forward to the last page, refused past it, and back
            program.Run("click " + Main + "VisionImproveContent/Paging/NextPageButton");
            Assert.True(program.WaitUntil(() => Labels(vision) == "11次,12次"), Labels(vision));
            Assert.Equal("0.4,0.5", Values(vision, 0));
            Assert.Contains("\"2/2\"", PageText(program, "VisionImproveContent"));
            program.Run("click " + Main + "VisionImproveContent/Paging/NextPageButton");
            program.Confirm("AlertWarn", "已经到底了！");
            program.Run("click " + Main + "VisionImproveContent/Paging/PreviousPageButton");
            Assert.True(program.WaitUntil(() => Labels(vision).StartsWith("初次")));
            // the refused Next sent nothing: page 2 was asked for once before page 1 came again
            Assert.True(program.WaitUntil(() => Requests(server, "SendEyeSightList [10001,1,10]") == 2));
            Assert.Equal(1, Requests(server, "SendEyeSightList [10001,2,10]"));

            // fusion: 999 (not measured) is drawn as 0
            program.Run("click " + Improve + "DialogContent/SideBar/BlendImproveToggle");
            Assert.Contains("BlendImproveTitle", program.Show(Improve + "Titles"));
            Assert.Contains(Main + "VisionImproveContent is inactive", program.Show(Main + "VisionImproveContent"));
            var blend = Chart("BlendImproveContent");
            Assert.True(program.WaitUntil(() => blend.series.list.Count == 2), program.Log);
            Assert.Equal(new[] { "集合", "散开" }, blend.series.list.Select(s => s.name));
            Assert.Equal("0,10,12", Values(blend, 0));
            Assert.Equal("0,3,4", Values(blend, 1));

            // stereopsis: 999 is shown as 1200; one page only
            program.Run("click " + Improve + "DialogContent/SideBar/StereopsisImproveToggle");
            var stereo = Chart("StereopsisImproveContent");
            Assert.True(program.WaitUntil(() => stereo.series.list.Count == 1), program.Log);
            Assert.Equal("初次,2次,3次", Labels(stereo));
            Assert.Equal("1200,600,400", Values(stereo, 0));
            // With three visits the stereopsis chart has a single page, so both paging buttons are
            // refused with a warning.
            program.Run("click " + Main + "StereopsisImproveContent/Paging/PreviousPageButton");
            program.Confirm("AlertWarn", "已经是最开始了！");
            program.Run("click " + Main + "StereopsisImproveContent/Paging/NextPageButton");
            program.Confirm("AlertWarn", "已经到底了！");

            program.Run("click " + Improve + "CloseButton");
            Assert.DoesNotContain("TreatmentToImprove", program.Show("Canvas/DialogNode"));
        }

        [Fact]
        public void OneRecordIsDrawnAsTwoPointsAndNoRecordLeavesTheChartEmpty()
        {
            using var server = ServerStandIn.Start();
            // The two sessions run one after the other in their own blocks, since they share the
            // one engine of the process and each constructor resets it.
            using (var program = new ProgramSession(server))
            {
                program.Login("hosp01", "222222");
                program.Run("click " + Dock + "DockLeft/TreatmentEnhance");
                var vision = Chart("VisionImproveContent");
                Assert.True(program.WaitUntil(() => vision.series.list.Count == 2), program.Log);
                // A single stored record comes out as two labels with equal values, so there are
                // two ends to draw a line between.
                Assert.Equal("初次,2次", Labels(vision));
                Assert.Equal("0.2,0.2", Values(vision, 0));
                Assert.Equal("0.7,0.7", Values(vision, 1));
                program.Run("click " + Improve + "DialogContent/SideBar/StereopsisImproveToggle");
                var stereo = Chart("StereopsisImproveContent");
                Assert.True(program.WaitUntil(() => stereo.series.list.Count == 1), program.Log);
                Assert.Equal("800,800", Values(stereo, 0));
            }
            using (var program = new ProgramSession(server))
            {
                program.Login("new01", "333333");
                program.Run("click " + Dock + "DockLeft/TreatmentEnhance");
                // With no records no series ever appears, so the wait is for the reply's protocol
                // line in the log, and half a second more lets any late drawing happen before the
                // checks.
                Assert.True(program.WaitUntil(() => program.Log.Contains("protocol：21152")), program.Log);
                program.Run("wait 0.5");
                Assert.Empty(Chart("VisionImproveContent").series.list);
                // An empty history gives a page count of 0, shown as "1/0", and no warning alert
                // is raised.
                Assert.Contains("\"1/0\"", PageText(program, "VisionImproveContent"));
                Assert.DoesNotContain("AlertWarn", program.Show());
            }
        }

        [Fact]
        public void FaqAndInstructionsOpenEachPageCloseBackToTheIndexThenCloseAndCopyrightCloses()
        {
            using var server = ServerStandIn.Start();
            using var program = new ProgramSession(server);
            program.Login("user01", "111111");
            // Each tuple holds the dock button, the dialog's object name and the number of the
            // index title to open: 10 for FAQ and 3 for Instructions.
            foreach (var (button, dialog, title) in new[] { ("FAQ", "FAQDialog 1(Clone)", 10), ("Instructions", "InstructionsDialog 1(Clone)", 3) })
            {
                // The dialog names contain a space, so the path starts with a quote here and each
                // use appends the closing quote to keep it one console argument.
                string root = "\"Canvas/DialogNode/" + dialog + "/Dialog/ScaleLayer/";
                program.Run("click " + Dock + "DockRight/" + button);
                program.Run("click " + root + "DialogContent/Paging/All/Content/Title" + title + "\"");
                string content = program.Show(root + "DialogContent\"");
                Assert.Contains("Page" + title, content);
                // Opening a page replaces the index: the page is shown while the first title and
                // any scrollbar are gone.
                Assert.DoesNotContain("Title1", content);
                Assert.DoesNotContain("Scrollbar", content);
                // This first close only returns to the index; the next close of the same button
                // shuts the dialog.
                program.Run("click " + root + "CloseButton\"");
                content = program.Show(root + "DialogContent\"");
                Assert.Contains("Title1", content);
                Assert.DoesNotContain("Page" + title, content);
                // Only the Instructions index shows a vertical scrollbar, so the check expects it
                // there and not in the FAQ.
                Assert.Equal(button == "Instructions", content.Contains("Scrollbar Vertical"));
                program.Run("click " + root + "CloseButton\"");
                Assert.DoesNotContain(dialog, program.Show("Canvas/DialogNode"));
            }

            program.Run("click " + Dock + "DockRight/Copyright");
            Assert.Contains("CopyrightDialog 1(Clone)", program.Show("Canvas/DialogNode"));
            program.Run("click \"Canvas/DialogNode/CopyrightDialog 1(Clone)/Dialog/ScaleLayer/CloseButton\"");
            Assert.DoesNotContain("CopyrightDialog", program.Show("Canvas/DialogNode"));
        }
    }
}
