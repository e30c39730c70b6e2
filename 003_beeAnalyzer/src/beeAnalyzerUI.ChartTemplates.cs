/*
 * Handles ribbon commands for the report window: saving and printing the chart stored in the
 * selected tab's Tag, loading, saving and restoring the general report template, copying the dock
 * layout, and adjusting the quick-access customize dialog. Chart commands read
 * GetSelectedTab().Tag and act only when it is one of the report types they test for. Loading and
 * restoring a template assign it to MyReportCompleto and then call
 * _myUiController.RefreshGeneralTemplate. Saving, printing and the default-template lookup catch
 * exceptions and report them in message boxes, while the template load handler lets them escape.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using fenviLin;


using beeUI;
using Itenso.TimePeriod;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI : RibbonForm
    {
        /// <summary>
        /// Prompts for a file name and writes the selected tab's chart image there via
        /// SalvaImmagine, first making sure the default image folder exists.
        /// </summary>
        private void SaveChartImageButton_Click(object sender, EventArgs e)
        {
            if (!Information.IsNothing(((BaseItem)GetSelectedTab()).Tag) && ((BaseItem)GetSelectedTab()).Tag is BackTestReport_ChartDotNet_SingleNewMeasure)
            {
                BackTestReport_ChartDotNet_SingleNewMeasure chart = (BackTestReport_ChartDotNet_SingleNewMeasure)((BaseItem)GetSelectedTab()).Tag;
                FileDialog dialog = new SaveFileDialog();
                // A missing folder, or one equal to the fixed string from ႣႣ, is replaced by
                // Application.CommonAppDataPath and stored back on myUiController, so later saves
                // start there too.
                if (Information.IsNothing(myUiController.DefaultImageSave_Folder) | Operators.CompareString(myUiController.DefaultImageSave_Folder, BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 16, 1061735885), false) == 0)
                {
                    myUiController.DefaultImageSave_Folder = Application.CommonAppDataPath;
                }

                // If CreateDirectory fails, only a message is shown. Execution continues and the
                // dialog still opens in that folder.
                try
                {
                    Directory.CreateDirectory(myUiController.DefaultImageSave_Folder);
                }
                catch (Exception ex)
                {
                    // SetProjectError records the exception for Visual Basic's Err object, and
                    // ClearProjectError resets it once the message has been shown.
                    ProjectData.SetProjectError(ex);
                    MessageBox.Show(BackTestReport_Summary.ႳႳ(7, 1568489702, typeof(global::ႷႷ.ႠႷႨ)));
                    ProjectData.ClearProjectError();
                }

                dialog.InitialDirectory = myUiController.DefaultImageSave_Folder;
                dialog.FileName = BackTestReportBase_Aggregate.Ⴓ(null, 286983425, 7);
                dialog.Filter = BackTestReportBase_Aggregate.Ⴓ(null, 286983430, 8);
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    string fileName = dialog.FileName;
                    try
                    {
                        if (!Information.IsNothing(chart))
                        {
                            chart.SalvaImmagine(fileName);
                        }

                        // The success message and return skip the second save sequence below.
                        MessageBox.Show(Informative.Ⴈ(2, 1284032252, null));
                        return;
                    }
                    catch (Exception ex)
                    {
                        // After a failed save, control falls out of this block and reaches the
                        // repeated prompt below. The same happens when the dialog returns
                        // something other than OK or Cancel.
                        ProjectData.SetProjectError(ex);
                        MessageBox.Show(ex.Message, Informative.Ⴈ(6, 1284032235, null));
                        ProjectData.ClearProjectError();
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            // This point is reached when the tag is not a SingleNewMeasure chart, in which case
            // one of these two returns exits, or when the block above did not return. It repeats
            // the folder check, prompt and save with its own strings.
            if (Information.IsNothing(((BaseItem)GetSelectedTab()).Tag))
            {
                return;
            }

            if (!(((BaseItem)GetSelectedTab()).Tag is BackTestReport_ChartDotNet_SingleNewMeasure))
            {
                return;
            }

            BackTestReport_ChartDotNet_SingleNewMeasure chartToSave = (BackTestReport_ChartDotNet_SingleNewMeasure)((BaseItem)GetSelectedTab()).Tag;
            SaveFileDialog saveDialog = new SaveFileDialog();
            bool folderMissing = Information.IsNothing(myUiController.DefaultImageSave_Folder);
            bool folderEmpty = Operators.CompareString(myUiController.DefaultImageSave_Folder, BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 7, 1061735881), false) == 0;
            if (folderMissing | folderEmpty)
            {
                myUiController.DefaultImageSave_Folder = Application.CommonAppDataPath;
            }

            try
            {
                Directory.CreateDirectory(myUiController.DefaultImageSave_Folder);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show(BackTestReport_Summary.ႳႳ(5, 1568489700, typeof(BackTestReport_ChartDotNet.ႣႷႨႥ)));
                ProjectData.ClearProjectError();
            }

            saveDialog.InitialDirectory = myUiController.DefaultImageSave_Folder;
            saveDialog.FileName = BackTestReportBase_Aggregate.Ⴓ(null, 286983424, 6);
            saveDialog.Filter = BackTestReportBase_Aggregate.Ⴓ(null, 286983434, 4);
            DialogResult saveResult = saveDialog.ShowDialog();
            // Any result other than OK, including Cancel, ends the handler without saving.
            if (saveResult != DialogResult.OK)
            {
                return;
            }

            string saveFileName = saveDialog.FileName;
            try
            {
                if (!Information.IsNothing(chartToSave))
                {
                    chartToSave.SalvaImmagine(saveFileName);
                }

                MessageBox.Show(Informative.Ⴈ(4, 1284032250, null));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show(ex.Message, Informative.Ⴈ(3, 1284032238, null));
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Prints the chart in the selected tab. A SingleNewMeasure chart is tried first, then an
        /// AGGREGATE_SingleNewMeasure report. Each path shows its own caption when printing throws.
        /// </summary>
        private void PrintChartImageButton_Click(object sender, EventArgs e)
        {
            if (!Information.IsNothing(((BaseItem)GetSelectedTab()).Tag) && ((BaseItem)GetSelectedTab()).Tag is BackTestReport_ChartDotNet_SingleNewMeasure)
            {
                BackTestReport_ChartDotNet_SingleNewMeasure chart = (BackTestReport_ChartDotNet_SingleNewMeasure)((BaseItem)GetSelectedTab()).Tag;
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
                    MessageBox.Show(ex.Message, BackTestReport_Summary.ႳႳ(8, 1568491655, typeof(BackTestReport_ChartDotNet_SingleNewMeasure)));
                    ProjectData.ClearProjectError();
                }

                // Returning here keeps the aggregate check from also running for a chart tag.
                return;
            }

            if (Information.IsNothing(((BaseItem)GetSelectedTab()).Tag))
            {
                return;
            }

            // The as-cast yields null for any other tag type, so those tabs do nothing.
            BackTestReport_AGGREGATE_SingleNewMeasure aggregateTag = ((BaseItem)GetSelectedTab()).Tag as BackTestReport_AGGREGATE_SingleNewMeasure;
            if (aggregateTag == null)
            {
                return;
            }

            BackTestReport_AGGREGATE_SingleNewMeasure aggregateReport = (BackTestReport_AGGREGATE_SingleNewMeasure)((BaseItem)GetSelectedTab()).Tag;
            try
            {
                if (!Information.IsNothing(aggregateReport))
                {
                    aggregateReport.StampaImmagineChart();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show(ex.Message, BackTestReport_Summary.ႳႳ(3, 1568491660, typeof(My.MyApplication)));
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Returns the template read from ႰႥႳ, falling back to built-in defaults. A file holding a
        /// template is returned as is. If the load gives Nothing, the Vari default is used. If
        /// anything throws, ReportGeneralTemplate's own default is used.
        /// </summary>
        public ReportGeneralTemplate Template_GetDefaultReportTemplate()
        {
            object template;
            try
            {
                object loaded = MyChart.Load_FromFile<string>(ႰႥႳ, 326, 'Ŏ');
                // This direct cast throws InvalidCastException when the loaded object is another
                // type. The catch below turns that into the default template.
                if (!Information.IsNothing((ReportGeneralTemplate)loaded))
                {
                    template = loaded as ReportGeneralTemplate;
                }
                else
                {
                    template = BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.Get_Default_ReportGeneralTemplate_brameDor(733, 740);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                template = ReportGeneralTemplate.Get_Default_ReportGeneralTemplate_brameDor();
                ProjectData.ClearProjectError();
            }

            return (ReportGeneralTemplate)template;
        }

        private void LoadTemplateButton_Click(object sender, EventArgs e)
        {
            // Configures the object from ႤႷႼ() and, on OK, loads the chosen file as the report's
            // general template, then refreshes the UI controller.
            ႤႷႼ().InitialDirectory = DefaultGeneralTemplateFolder;
            ႤႷႼ().Filter = BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 5, 1061733524);
            ႤႷႼ().FilterIndex = 0;
            ႤႷႼ().FileName = Informative.Ⴈ(8, 1284030817, null);
            BackTestReport_Daily.SetRestoreDirectory<FileDialog>(ႤႷႼ(), true, 'ä', 132);
            BackTestReport_Annual.SetTitle<FileDialog, string>(ႤႷႼ(), BackTestReport_Summary.ႳႳ(3, 1568492541, typeof(SingletonImagesManager)), '\u0382', 992);
            if (ႤႷႼ().ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Load errors are not caught here. Because the result is assigned with as, a file
            // holding another type sets the report's template to null before the refresh.
            object template = ReportGeneralTemplate.Load_FromFile(ႤႷႼ().FileName);
            MyReportCompleto.MyReportGeneralTemplate = template as ReportGeneralTemplate;
            _myUiController.RefreshGeneralTemplate();
        }

        private void SaveTemplateButton_Click(object sender, EventArgs e)
        {
            string message = BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 22, 1061735885);
            // Configures the object from ႤႷႰ() and, on OK, saves the current general template to
            // the chosen file.
            ႤႷႰ().InitialDirectory = DefaultGeneralTemplateFolder;
            ႤႷႰ().Filter = BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 6, 1061733527);
            ႤႷႰ().FilterIndex = 0;
            BackTestReport_Annual.SetTitle<FileDialog, string>(ႤႷႰ(), BackTestReport_Summary.ႳႳ(8, 1568492518, typeof(ChartTAG)), 'ț', 633);
            BackTestReport_Daily.SetRestoreDirectory<FileDialog>(ႤႷႰ(), true, 'ļ', 348);
            // This replaces the InitialDirectory set above, so this value is the one the dialog
            // opens in.
            ႤႷႰ().InitialDirectory = BackTestReport_Summary.ႳႷ(531609767, 6, 15L);
            ႤႷႰ().AddExtension = true;
            if (ႤႷႰ().ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string fileName = ႤႷႰ().FileName;
            // The message is passed by ref to Save_inFile, but it is not displayed afterwards.
            MyReportCompleto.MyReportGeneralTemplate.Save_inFile(fileName, ref message);
        }

        private void SaveDefaultTemplateButton_Click(object sender, EventArgs e)
        {
            string message = BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 24, 1061735883);
            // Writes the current report's template to ႰႥႳ. The message is shown only when
            // Save_inFile returns true, and it is shown as Save_inFile left it through the ref
            // parameter.
            if (!FORM_AggregateChart_GANTT_Settings.Save_inFile<string, ReportGeneralTemplate>(global::ႷႷ.ႼႨ.GetMyReportGeneralTemplate<CompleteReport>(MyReportCompleto, 602, 619), ႰႥႳ, ref message, 627, 617))
            {
                return;
            }

            using (InformativaPersonalizzata info = new InformativaPersonalizzata(message))
            {
                global::ႷႷ.ႼႠ.ႷႤ<Form>(info, true, 382, 'Ġ');
                info.ShowDialog();
            }
        }

        private void RestoreDefaultTemplateButton_Click(object sender, EventArgs e)
        {
            // Only the OK result is used here. The template is read from ႰႥႳ, not from a file name
            // chosen in the dialog.
            if (ႤႷႼ().ShowDialog() != DialogResult.OK)
            {
                return;
            }

            object template = MyChart.Load_FromFile<string>(ႰႥႳ, 471, 'ǟ');
            // A load that yields Nothing or a non-template object shows an informative message and
            // leaves the current template unchanged.
            if (Information.IsNothing(template as ReportGeneralTemplate))
            {
                using (InformativaPersonalizzata info = new InformativaPersonalizzata(global::ႷႷ.ႼႠ.Ⴀ(1376379451, 5, typeof(beeAnalyzerUI.ႣႷႨႰ))))
                {
                    info.ShowDialog();
                }

                return;
            }

            // Installs the loaded template on MyReportCompleto before refreshing, so the refresh
            // sees the new template.
            BackTestReport_ChartDotNet.ႣႷႨႤ.SetReportTemplate<ReportGeneralTemplate, CompleteReport>(MyReportCompleto, (ReportGeneralTemplate)template, 592, 'ȟ');
            _myUiController.RefreshGeneralTemplate();
        }

        private void CopyDockLayout_MouseClick(object sender, MouseEventArgs e)
        {
            // Puts the layout definition of the DotNetBarManager from ႳႥႰ() on the clipboard as
            // text.
            Clipboard.SetText(BackTestReportBase_Aggregate.GetLayoutDefinition<DotNetBarManager>(ႳႥႰ(), 1014, 1020));
        }

        private void Ribbon_BeforeQatCustomizeDialog(object sender, QatCustomizeDialogEventArgs e)
        {
            // The direct cast throws if the dialog is another type, so the null check only covers
            // a missing dialog. SetEnableGlass is then called on it with false.
            DevComponents.DotNetBar.Ribbon.QatCustomizeDialog dialog = (DevComponents.DotNetBar.Ribbon.QatCustomizeDialog)(object)e.Dialog;
            if (dialog != null)
            {
                BackTestReport_Annual.SetEnableGlass<RibbonForm>(dialog, false, 991, 1012);
            }
        }
    }
}
