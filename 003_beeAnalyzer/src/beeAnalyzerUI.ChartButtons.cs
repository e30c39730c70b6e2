/*
 * Handles the ribbon buttons for report charts on the main form. These buttons open chart settings
 * windows, save and load aggregate chart templates as XML, and save or print chart images. The
 * aggregate handlers read the selected tab of SuperTabControl_Reports, stop when its Tag is
 * Nothing, and cast the tab to BackTestReport_AGGREGATE_ChartDotNet_Equity to reach its chart.
 * Loading a template puts the same settings object on that chart and on MyReportCompleto's general
 * template, which is what the save handler writes out. Single-chart saving and printing go through
 * controller.Graphs with myUiController, and both image savers keep their start folder in
 * myUiController.DefaultImageSave_Folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using fenviLin;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI : RibbonForm
    {

        /// <summary>
        /// Opens the settings window for the equity chart on the selected tab, passing the chart's
        /// current settings, the chart itself and the full report. Show() makes the window
        /// modeless, and TopMost keeps it above the main form while the user works on the report.
        /// </summary>
        private void AggregateChartSettings_Click(object sender, EventArgs e)
        {
            BackTestReport_AGGREGATE_ChartDotNet_Equity chart = null;
            // A tab whose Tag is Nothing counts as holding no report, so the handler does nothing.
            if (Information.IsNothing(SuperTabControl_Reports.SelectedTab.Tag))
            {
                return;
            }

            if (SuperTabControl_Reports.SelectedTab is BackTestReport_AGGREGATE_ChartDotNet_Equity)
            {
                chart = (BackTestReport_AGGREGATE_ChartDotNet_Equity)(object)SuperTabControl_Reports.SelectedTab;
            }

            var AggregateChartForm = new FORM_AggregateChart_SettingsForm(chart.Get_MyChart().Aggregate_Chart_Settings, chart.Get_MyChart(), MyReportCompleto);
            AggregateChartForm.TopMost = true;
            AggregateChartForm.Show();
        }

        /// <summary>
        /// Writes the settings held in the report's general template, not anything read from the
        /// selected tab. After a template load both refer to the same object, so the saved file
        /// matches the loaded one.
        /// </summary>
        private void SaveAggregateChartTemplate_Click(object sender, EventArgs e)
        {
            if (Information.IsNothing(SuperTabControl_Reports.SelectedTab.Tag))
            {
                return;
            }

            SaveFileDialog_AggregateTemplate.InitialDirectory = DefaultAggregateChartTemplateFolder;
            SaveFileDialog_AggregateTemplate.Filter = "Aggregate chart template (*.xml)|*.xml";
            SaveFileDialog_AggregateTemplate.FilterIndex = 0;
            SaveFileDialog_AggregateTemplate.Title = "Save aggregate chart template";
            SaveFileDialog_AggregateTemplate.RestoreDirectory = true;
            // With AddExtension on, a name typed without an extension gets ".xml" added, so
            // "mytemplate" becomes "mytemplate.xml".
            SaveFileDialog_AggregateTemplate.DefaultExt = "xml";
            SaveFileDialog_AggregateTemplate.AddExtension = true;
            if (SaveFileDialog_AggregateTemplate.ShowDialog() == DialogResult.OK)
            {
                string fileName = SaveFileDialog_AggregateTemplate.FileName;
                MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Settings.Save_inFile(fileName);
            }
        }

        /// <summary>
        /// Replaces the selected equity chart's settings with settings read from an XML file.
        /// Unlike the settings handler, it returns early when the selected tab is not an aggregate
        /// equity chart.
        /// </summary>
        private void LoadAggregateChartTemplate_Click(object sender, EventArgs e)
        {
            if (Information.IsNothing(SuperTabControl_Reports.SelectedTab.Tag))
            {
                return;
            }

            if (!(SuperTabControl_Reports.SelectedTab is BackTestReport_AGGREGATE_ChartDotNet_Equity))
            {
                return;
            }

            var chart = (BackTestReport_AGGREGATE_ChartDotNet_Equity)(object)SuperTabControl_Reports.SelectedTab;
            OpenFileDialog_AggregateTemplate.InitialDirectory = DefaultAggregateChartTemplateFolder;
            OpenFileDialog_AggregateTemplate.Filter = "Aggregate chart template (*.xml)|*.xml";
            OpenFileDialog_AggregateTemplate.FilterIndex = 0;
            // Clearing FileName stops the name from an earlier load being preselected in the
            // dialog.
            OpenFileDialog_AggregateTemplate.FileName = "";
            OpenFileDialog_AggregateTemplate.RestoreDirectory = true;
            OpenFileDialog_AggregateTemplate.Title = "Load aggregate chart template";
            if (OpenFileDialog_AggregateTemplate.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string fileName = OpenFileDialog_AggregateTemplate.FileName;
            // Both assignments come after Load_FromFile. If reading or parsing throws, neither the
            // chart nor the template changes, and the error is recorded and cleared without any
            // message.
            try
            {
                Aggregate_Chart_Settings settings = Aggregate_Chart_Settings.Load_FromFile(fileName);
                chart.Get_MyChart().Aggregate_Chart_Settings = settings;
                // Storing the same object in the report template lets
                // SaveAggregateChartTemplate_Click write out exactly what was just loaded.
                MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Settings = settings;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Saves the selected aggregate equity chart to a PNG file the user picks, reporting
        /// success or the exception message in a message box.
        /// </summary>
        private void ImageSave_ChartAggregate_Click(object sender, EventArgs e)
        {
            if (Information.IsNothing(SuperTabControl_Reports.SelectedTab.Tag))
            {
                return;
            }

            if (!(SuperTabControl_Reports.SelectedTab is BackTestReport_AGGREGATE_ChartDotNet_Equity))
            {
                return;
            }

            var chart = (BackTestReport_AGGREGATE_ChartDotNet_Equity)(object)SuperTabControl_Reports.SelectedTab;
            var argdialog = new SaveFileDialog();
            // An unset or empty folder falls back to the user's Pictures folder. That value is
            // written back to myUiController, so later image saves start there as well.
            if (Information.IsNothing(myUiController.DefaultImageSave_Folder) | Operators.CompareString(myUiController.DefaultImageSave_Folder, "", false) == 0)
            {
                myUiController.DefaultImageSave_Folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }

            // CreateDirectory does nothing when the folder already exists. A failure only shows a
            // message, and the dialog still opens afterwards.
            try
            {
                Directory.CreateDirectory(myUiController.DefaultImageSave_Folder);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Unable to create the image folder.");
                ProjectData.ClearProjectError();
            }

            argdialog.InitialDirectory = myUiController.DefaultImageSave_Folder;
            argdialog.FileName = "Chart";
            argdialog.Filter = "PNG image (*.png)|*.png";
            var dialogResult = argdialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                string obj__nome_file_salvataggio_immagine = argdialog.FileName;
                // Any exception from SalvaImmagine is caught and its message is shown under the
                // title "Error", so a failed write does not end the click handler.
                try
                {
                    if (!Information.IsNothing(chart))
                    {
                        chart.SalvaImmagine(obj__nome_file_salvataggio_immagine);
                    }

                    MessageBox.Show("Image saved.");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    MessageBox.Show(ex.Message, "Error");
                    ProjectData.ClearProjectError();
                }
            }

        }

        /// <summary>
        /// Prints the selected aggregate equity chart through its own StampaImmagineChart, and
        /// shows any exception message instead of letting it escape.
        /// </summary>
        private void StampaChartAggregate_Click(object sender, EventArgs e)
        {
            if (Information.IsNothing(SuperTabControl_Reports.SelectedTab.Tag))
            {
                return;
            }

            if (!(SuperTabControl_Reports.SelectedTab is BackTestReport_AGGREGATE_ChartDotNet_Equity))
            {
                return;
            }

            var chart = (BackTestReport_AGGREGATE_ChartDotNet_Equity)(object)SuperTabControl_Reports.SelectedTab;
            try
            {
                if (!Information.IsNothing(chart))
                {
                    chart.StampaImmagineChart();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show(ex.Message, "Error");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Uses the same folder fallback and creation steps as the aggregate image save. It has no
        /// tab check, because controller.Graphs resolves the chart to save from myUiController.
        /// </summary>
        private void ImageSave_Single_Click(object sender, EventArgs e)
        {
            var argdialog = new SaveFileDialog();
            if (Information.IsNothing(myUiController.DefaultImageSave_Folder) | Operators.CompareString(myUiController.DefaultImageSave_Folder, "", false) == 0)
            {
                myUiController.DefaultImageSave_Folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }

            try
            {
                Directory.CreateDirectory(myUiController.DefaultImageSave_Folder);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Unable to create the image folder.");
                ProjectData.ClearProjectError();
            }

            argdialog.InitialDirectory = myUiController.DefaultImageSave_Folder;
            argdialog.FileName = "Chart";
            argdialog.Filter = "PNG image (*.png)|*.png";
            if (argdialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string fileName = argdialog.FileName;
            try
            {
                // The success message appears only when SalvaImmagineGrafico returns without
                // throwing.
                controller.Graphs.SalvaImmagineGrafico(myUiController, fileName);
                MessageBox.Show("Image saved.");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show(ex.Message, "Error");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Printing is handed to controller.Graphs, which picks the chart from myUiController; any
        /// failure is shown as a message.
        /// </summary>
        private void StampaChart_Click(object sender, EventArgs e)
        {
            try
            {
                {
                    controller.Graphs.StampaImmagineGrafico(myUiController);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show(ex.Message, "Error");
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Collects the open report charts, orders-stats reports and single-measure reports through
        /// controller.Graphs, and reduces each list to its underlying chart objects. It then opens
        /// the signal chart settings window with these lists and the first report chart's chart.
        /// </summary>
        private void SaveChart_Click(object sender, EventArgs e)
        {
            // The controller returns object, so each result is cast to its concrete List type
            // before it is projected or passed on.
            object mychart = controller.Graphs.GET_BackTestReport_AllOpened_ChartDotNet(myUiController);
            var myCharts = (mychart as List<BackTestReport_ChartDotNet>).Select(ChartDotNet => ChartDotNet.MyChart).ToList();
            object multi_charts = controller.Graphs.GET_BackTestReport_AllOpened_ReportOfT<BackTestReport_OrdersStats>(myUiController);
            var myMultiCharts = ((List<BackTestReport_OrdersStats>)multi_charts).Select(MultiChartStats => MultiChartStats._MyChart).ToList();
            object signal_charts = controller.Graphs.GET_BackTestReport_AllOpened_ReportOfT<BackTestReport_ChartDotNet_SingleNewMeasure>(myUiController);
            var mySignalCharts = ((List<BackTestReport_OrdersStats>)multi_charts).Select(MultiChartStats => MultiChartStats._MyChart).ToList();
            // With no open report charts there is no first chart to pass, so nothing is opened.
            if (((List<BackTestReport_ChartDotNet>)mychart).Count <= 0)
            {
            }
            else
            {
                // Like the aggregate settings window, this one opens modeless and TopMost. It
                // receives both the report wrappers and their extracted charts for each report
                // kind, plus the full report.
                var SignalChartForm = new FORM_SignalChart_SettingsForm((List<BackTestReport_ChartDotNet>)mychart, ((List<BackTestReport_ChartDotNet>)mychart)[0].Get_MyChart(), myCharts, (List<BackTestReport_OrdersStats>)multi_charts, myMultiCharts, MyReportCompleto, (List<BackTestReport_ChartDotNet_SingleNewMeasure>)signal_charts, mySignalCharts);
                SignalChartForm.TopMost = true;
                SignalChartForm.Show();
            }
        }
    }
}
