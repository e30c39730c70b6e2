// The ribbon's script editor, backtest report, workspace and periodicity jobs of 033_AppRibbon (README "The ribbon jobs
// (033)": 6, 8, 10, 40), run from the window the program's start opens.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests.RibbonProgram
{
    public partial class RibbonJobsTests
    {
        // Job 8: the first tab's btnClose shows the script editor (ShowScriptEditor, frmEditor.Instance): the editor window
        // opens (its icons are files named by hidden text, so they are blank).
        [Fact]
        public void Job08_CloseButton_OpensTheScriptEditor()
        {
            JobResult result = fixture.Run(nameof(OpenScriptEditor));
            Assert.Null(result.Failure);
            Assert.Equal("True", result["editor"]);
        }

        private static void OpenScriptEditor(RibbonJob job)
        {
            job.Click(job.Item(job.Get("AccountFields.Tab"), "OnCloseClick"));
            job.Fact("editor", job.Window("frmEditor") != null);
        }

        // Job 40: the application menu's saveWorkspaceItem writes the workspace to the file its save dialog is given: the
        // file reads back (GlobalWorkspace.LoadFromFile) as a workspace named after the file, holding the ribbon window.
        [Fact]
        public void Job40_SaveWorkspaceItem_WritesTheWorkspaceToTheChosenFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "U033Workspace_" + Guid.NewGuid().ToString("N") + ".w2");
            try
            {
                JobResult result = fixture.Run(nameof(SaveWorkspace), file);
                Assert.Null(result.Failure);
                Assert.Single(result.Dialogs);
                Assert.Equal(Path.GetFileNameWithoutExtension(file), result["name"]);
                Assert.True(int.Parse(result["windows"]) >= 1);
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static void SaveWorkspace(RibbonJob job)
        {
            job.OnDialog(dialog => AnswerFile(dialog, job.Args[0]));
            job.Click(job.Item(job.Get("settingsPanel.applicationButton"), "SaveWorkspaceToFile"));
            brameDor.GlobalWorkspace saved = brameDor.GlobalWorkspace.LoadFromFile(job.Args[0]);
            job.Fact("name", saved.Name);
            job.Fact("windows", saved.MainWindows.Count);
        }

        // Job 10: the application menu's chartItem05 (ForwardChartEventB: InitializeAnalyzer) shows the backtest report window
        // beeAnalyzerUI on the report of the open charts (none here: no backtest); analysisItem03 (ForwardChartEventI:
        // OpenAnalyzerReport) shows another, which asks for a saved project and, once told not to save its own report first,
        // shows the report read from the file it is given; analysisItem04 (ForwardChartEventJ: OpenOptimizationResult) shows a
        // saved optimisation result in ResultAnalyzer, but not a file that names a type no saved result holds.
        [Fact]
        public void Job10_BacktestItems_OpenTheReportWindow_AndTheSavedProject()
        {
            JobResult result = fixture.Run(nameof(OpenBacktestReport));
            Assert.Null(result.Failure);
            Assert.Empty(result.Errors);
            Assert.Equal("True", result["ForwardChartEventB"]);
            Assert.Equal("True|0", result["report"]);
            Assert.Equal("True", result["ForwardChartEventI"]);
            Assert.Equal(new[] { "DialogForm", "frmTaskDialog", "DialogForm", "DialogForm" }, result.Dialogs.Select(d => d.Split('|')[0]));
            Assert.Equal("Saved project", result["project"]);
            Assert.Equal("True", result["optimisation 10"]);
            Assert.Equal("False", result["optimisation 1.2"]);
        }

        private static void OpenBacktestReport(RibbonJob job)
        {
            object menu = job.Get("settingsPanel.applicationButton");
            job.Fact("ForwardChartEventB", job.Click(job.Item(menu, "ForwardChartEventB")));
            var analyzer = (beeAnalyzer.beeAnalyzerUI)job.Window("beeAnalyzerUI");
            job.Fact("report", analyzer?.Visible + "|" + analyzer?.MyReportCompleto.MyBackTestResultCollection.Count);
            analyzer?.Close();
            string file = Path.Combine(Path.GetDirectoryName(job.BarFile), "project.rep");
            using (var zip = new System.IO.Compression.GZipStream(File.Create(file), System.IO.Compression.CompressionMode.Compress))
            using (var writer = new BinaryWriter(zip))
                new fenviLin.CompleteReport(new System.Collections.Generic.List<fenviLin.BackTestResults>()) { ReportName = "Saved project" }.SaveBinaryWriter(writer);
            // The save question's second button (101): open the project without saving the window's report.
            job.OnDialog(dialog => AnswerFile(dialog, file) || AnswerTask(dialog, 101));
            job.Fact("ForwardChartEventI", job.Click(job.Item(menu, "ForwardChartEventI")));
            job.Fact("project", ((beeAnalyzer.beeAnalyzerUI)job.Window("beeAnalyzerUI"))?.MyReportCompleto.ReportName);
            string optimisation = Path.Combine(Path.GetDirectoryName(job.BarFile), "result.binres");
            foreach (object value in new object[] { 10.0, new Version(1, 2) })
            {
                beeOptimizer.OptimizationResult saved = ResultAnalyzerButtons.ResultAnalyzerButtonsTests.Result(10);
                saved.VettoreRisultati[0]._Trades = null;
                saved.ElencoParametri[0] = new beeScripts.Param("LEVEL", "", 0, 0, 0, false, value, "", typeof(double));
                using (var stream = File.Create(optimisation))
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, saved);
                job.OnDialog(dialog => AnswerFile(dialog, optimisation));
                job.Click(job.Item(menu, "ForwardChartEventJ"));
                Form window = job.Window("ResultAnalyzer");
                job.Fact("optimisation " + value, window != null);
                window?.Close();
            }
        }

        // Job 6: the periodicity tab's items set the periodicity of the open strategy view (GetStrategy); its openers are
        // closed to the user here (job 17), so with none open every item's click ends at SetPeriodicity's null check.
        [Fact]
        public void Job06_PeriodicityItems_ActOnTheOpenStrategyOnly()
        {
            JobResult result = fixture.Run(nameof(ClickPeriodicityItems));
            Assert.Null(result.Failure);
            Assert.Equal("", result["strategy"]);
            Assert.Equal("9", result["clicked"]);
            Assert.Empty(result.Errors);
            Assert.Empty(result.Dialogs);
            Assert.Empty(result.Windows);
        }

        private static void ClickPeriodicityItems(RibbonJob job)
        {
            job.Fact("strategy", job.Call(job.Form, "GetStrategy"));
            object tab = job.Get("Contract.PeriodicityTab");
            job.Fact("clicked", new[] { "OneMinute", "FiveMinute", "FifteenMinute", "ThirtyMinute", "Hourly", "TwoUnits", "FourUnits", "Weekly", "Monthly" }
                .Count(period => job.Click(job.Item(tab, "OnSchedule" + period))));
        }

        // A task dialog (beeDialogs.ShowTaskDialog) answered with the button of the result given, as a user clicks it.
        private static bool AnswerTask(Form dialog, int result)
        {
            Control button = Tagged(dialog, result);
            if (!(button is DevComponents.DotNetBar.LabelX))
                return false;
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
            return true;
        }

        private static Control Tagged(Control root, object tag) =>
            root.Controls.Cast<Control>().Select(c => Equals(c.Tag, tag) ? c : Tagged(c, tag)).FirstOrDefault(c => c != null);

        // A file dialog (Mono's form around it) answered with the file, as a user types it and presses the button.
        private static bool AnswerFile(Form dialog, string file)
        {
            if (!(dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)?.GetValue(dialog) is FileDialog owner))
                return false;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).Text = file;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
            return true;
        }
    }
}
