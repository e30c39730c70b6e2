/*
 * Ribbon handlers for the aggregate "charts" view and the aggregate Gantt view: they save and load
 * chart settings files, open the Gantt settings window, save or print the Gantt image and toggle
 * at-market orders. Each handler first reads the tag of a ribbon item (ႤႠႳ() for the charts view,
 * ႤႼႳ() for the Gantt view). It returns early unless that tag passes a check and is the expected
 * chart type. Save handlers use the dialog from ႤႷႰ() and load handlers the one from ႤႷႼ(),
 * setting it up before ShowDialog. Settings are shared through
 * MyReportCompleto.MyReportGeneralTemplate: saves write the object held there, and loads replace
 * it after applying the file to the chart.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI : RibbonForm
    {
        // salva i setting del grafico aggregate chart in un file .set
        private void AggregateChartCharts_SaveSettings(object sender, EventArgs e)
        {
            // The handler returns when this check on the item's tag passes, so nothing below runs
            // in that case.
            if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.GetTag<BaseItem>(ႤႠႳ(), 621, 559), 499, 426), 505, 'Ʊ'))
            {
                return;
            }
            // An "is" test is false for null as well as for any other type, so only a tag of the
            // aggregate charts type reaches the dialog setup.
            if (!(MyNRichTextLabel.GetTag<BaseItem>(ႤႠႳ(), 428, 494) is BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari))
            {
                return;
            }

            // The dialog is given the charts template folder, a filter, a title and the
            // restore-directory option before it is shown; a cancelled dialog stops the handler
            // before anything is written.
            BackTestReport_AGGREGATE_GANTT.ႰႨ<FileDialog, string>(ႤႷႰ(), DefaultAggregateChart_CHARTS_TemplateFolder, 50, 35);
            beeAnalyzer.My.Resources.Icon_Resource.SetFilter<string, FileDialog>(ႤႷႰ(), BackTestReport_Summary.ႳႳ(4, 1568491584, typeof(global::ႷႷ.ႼႥ)), 477, 499);
            beeAnalyzer.My.Resources.Icon_Resource.SetFilterIndex<FileDialog>(ႤႷႰ(), 0, '«', 226);
            BackTestReport_Annual.SetTitle<FileDialog, string>(ႤႷႰ(), BackTestReport_Summary.ႳႷ(531609900, 3, 3L), '¿', 221);
            BackTestReport_Daily.SetRestoreDirectory<FileDialog>(ႤႷႰ(), true, 'ɸ', 536);
            // With AddExtension set, the dialog appends DefaultExt when the user types a name
            // without an extension.
            ႤႷႰ().DefaultExt = BackTestReportBase_Aggregate.Ⴓ(null, 286983457, 0);
            ႤႷႰ().AddExtension = true;

            if (ႤႷႰ().ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string foo = ႤႷႰ().FileName;
            // The file receives the settings object currently held in the report template, not
            // values read back from the chart on screen.
            MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings.Save_inFile(foo);
        }

        // carica i setting del grafico aggregate chart da un file .set
        private void AggregateChartCharts_LoadSettings(object sender, EventArgs e)
        {
            if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.GetTag<BaseItem>(ႤႠႳ(), 738, 672), 883, 810), 557, 'ɥ'))
            {
                return;
            }
            if (!(MyNRichTextLabel.GetTag<BaseItem>(ႤႠႳ(), 601, 539) is BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari))
            {
                return;
            }

            // The tag is cast to the charts type so that settings can be applied and the chart
            // redrawn after loading.
            var child = (BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari)MyNRichTextLabel.GetTag<BaseItem>(ႤႠႳ(), 331, 265);
            BackTestReport_AGGREGATE_GANTT.ႰႨ<FileDialog, string>(ႤႷႼ(), DefaultAggregateChart_CHARTS_TemplateFolder, 786, 771);
            beeAnalyzer.My.Resources.Icon_Resource.SetFilter<string, FileDialog>(ႤႷႼ(), Informative.Ⴈ(1, 1284030765, null), 115, 93);
            beeAnalyzer.My.Resources.Icon_Resource.SetFilterIndex<FileDialog>(ႤႷႼ(), 0, 'Ȼ', 626);
            InformativaPersonalizzata.Ⴐ<FileDialog, string>(ႤႷႼ(), BackTestReport_Summary.ႳႳ(7, 1568491521, typeof(DialogButtonsCombination)), 489, 476);
            BackTestReport_Daily.SetRestoreDirectory<FileDialog>(ႤႷႼ(), true, '\u0380', 992);
            BackTestReport_Annual.SetTitle<FileDialog, string>(ႤႷႼ(), BackTestReport_Summary.ႳႷ(531609882, 3, 8L), 'ʈ', 746);

            if (ႤႷႼ().ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string fileName = ႤႷႼ().FileName;
            try
            {
                // The file is parsed before anything changes, so a parse failure leaves both the
                // chart and the template untouched.
                var settings = fenviLin.Aggregate_Chart_CHARTS_Settings.Load_FromFile(fileName);
                // The loaded settings are applied to the chart before the template's reference is
                // replaced; if applying throws, the template keeps its previous settings.
                global::ႷႷ.ChartSettingsApplier.Ⴜ(child.ႠႥ(), settings);
                MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings = settings;
                // Redrawing comes last, so the chart is shown with the settings just applied.
                child.RedrawChart();
            }
            catch (Exception exception)
            {
                // Any failure in loading or applying is recorded in the VB project error state and
                // cleared at once, and no message is shown.
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
        }

        // apre la finestra dei setting del grafico gantt
        private void AggregateChartGantt_ShowSettings(object sender, EventArgs e)
        {
            // The Gantt handlers read their tag from ႤႼႳ() rather than ႤႠႳ(), and this check gates
            // the handler the same way as in the charts handlers.
            if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 426, 488), 576, 537), 748, 'ʤ'))
            {
                return;
            }
            if (!(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 86, 20) is BackTestReport_AGGREGATE_GANTT))
            {
                return;
            }

            var child = (BackTestReport_AGGREGATE_GANTT)MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 145, 211);
            // The settings window gets a value derived from the Gantt chart by
            // ChartSettingsApplier.ႭႰ, the chart itself and the report. It is shown non-modally
            // and on top, so this handler returns while the window stays open.
            new FORM_AggregateChart_GANTT_Settings(global::ႷႷ.ChartSettingsApplier.ႭႰ(child.GetMyChart()), child.GetMyChart(), MyReportCompleto) { TopMost = true }.Show();
        }

        // salva i setting del grafico gantt in un file .set
        private void AggregateChartGantt_SaveSettings(object sender, EventArgs e)
        {
            if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 134, 196), 385, 472), 903, 'Ϗ'))
            {
                return;
            }
            if (!(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 218, 152) is BackTestReport_AGGREGATE_GANTT))
            {
                return;
            }

            // Same setup as the charts save, but pointed at the Gantt template folder with its own
            // filter, title and default extension.
            BackTestReport_AGGREGATE_GANTT.ႰႨ<FileDialog, string>(ႤႷႰ(), DefaultAggregateChart_GANTT_TemplateFolder, 898, 915);
            beeAnalyzer.My.Resources.Icon_Resource.SetFilter<string, FileDialog>(ႤႷႰ(), BackTestReport_Summary.ႳႷ(531609870, 4, 14L), 548, 522);
            beeAnalyzer.My.Resources.Icon_Resource.SetFilterIndex<FileDialog>(ႤႷႰ(), 0, 'ɩ', 544);
            BackTestReport_Annual.SetTitle<FileDialog, string>(ႤႷႰ(), BackTestReport_Summary.ႳႷ(531609900, 3, 1L), 'ŷ', 277);
            BackTestReport_Daily.SetRestoreDirectory<FileDialog>(ႤႷႰ(), true, 'ɔ', 564);
            ႤႷႰ().DefaultExt = BackTestresult_Example.Ⴀ(1975287619, 20, 1, 8);
            ႤႷႰ().AddExtension = true;

            if (ႤႷႰ().ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string name = ႤႷႰ().FileName;
            // As with the charts view, the Gantt settings held in the report template are what get
            // written.
            MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_GANTT_Settings.Save_inFile(name);
        }

        // carica i setting del grafico gantt da un file .set
        private void AggregateChartGantt_LoadSettings(object sender, EventArgs e)
        {
            if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 755, 689), 799, 838), 793, '͑'))
            {
                return;
            }
            if (!(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 794, 856) is BackTestReport_AGGREGATE_GANTT))
            {
                return;
            }

            // The Gantt child is needed to apply the loaded settings to its chart and redraw it.
            var item = (BackTestReport_AGGREGATE_GANTT)MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 931, 993);
            BackTestReport_AGGREGATE_GANTT.ႰႨ<FileDialog, string>(ႤႷႼ(), DefaultAggregateChart_GANTT_TemplateFolder, 186, 171);
            beeAnalyzer.My.Resources.Icon_Resource.SetFilter<string, FileDialog>(ႤႷႼ(), BackTestReport_Summary.ႳႷ(531609864, 2, 13L), 917, 955);
            beeAnalyzer.My.Resources.Icon_Resource.SetFilterIndex<FileDialog>(ႤႷႼ(), 0, 'ȳ', 634);
            InformativaPersonalizzata.Ⴐ<FileDialog, string>(ႤႷႼ(), BackTestReport_Summary.ႳႷ(531609932, 5, 1L), 407, 418);
            BackTestReport_Daily.SetRestoreDirectory<FileDialog>(ႤႷႼ(), true, 'ʆ', 742);
            BackTestReport_Annual.SetTitle<FileDialog, string>(ႤႷႼ(), BackTestReport_Summary.ႳႷ(531609885, 4, 9L), '\u0085', 231);

            if (ႤႷႼ().ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string fileName = ႤႷႼ().FileName;
            try
            {
                // Order matters: parse the file, apply it to the Gantt chart, store it in the
                // template, then redraw. A failure at any step skips the steps after it.
                var settings = fenviLin.Aggregate_Chart_GANTT_Settings.Load_FromFile(fileName);
                global::ႷႷ.ChartSettingsApplier.Ⴈ(item.GetMyChart(), settings);
                MyReportCompleto.MyReportGeneralTemplate._MyAggregate_Chart_GANTT_Settings = settings;
                item.RedrawChart();
            }
            catch (Exception exception)
            {
                // Errors are recorded and cleared without any message, as in the charts load.
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
        }

        // salva immagine del grafico gantt nel folder impostato
        private void AggregateChartGantt_SaveImage(object sender, EventArgs e)
        {
            if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 652, 718), 280, 321), 931, 'ϫ'))
            {
                return;
            }
            if (!(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 247, 181) is BackTestReport_AGGREGATE_GANTT))
            {
                return;
            }

            // The dialog here is a new SaveFileDialog created on each call, not one of the dialogs
            // used by the settings handlers.
            var instance = (BackTestReport_AGGREGATE_GANTT)MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 651, 713);
            var SetDialog = new SaveFileDialog();

            // The single "|" evaluates both conditions every time. If the check on the folder
            // passes, or the folder compares equal to the string from ႣႣ, the folder is replaced
            // with the value from ႰႨ, and that value stays stored in myUiController for later
            // calls.
            if (BackTestReport_Weekly.ႨႳ<object>(myUiController.DefaultImageSave_Folder, 113, '9') | BackTestresult_Example.CompareString<string, string>(myUiController.DefaultImageSave_Folder, BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 18, 1061735880), false, 114, 73) == 0)
            {
                myUiController.DefaultImageSave_Folder = BackTestReport_AGGREGATE_SingleNewMeasure.ႰႨ(719, 708);
            }

            try
            {
                // The folder is created before the dialog opens; on failure a message is shown,
                // the error is cleared and the handler still goes on to show the dialog.
                global::ႷႷ.ႼႷ.CreateDirectory<string>(myUiController.DefaultImageSave_Folder, '˴', 701);
            }
            catch (Exception ex1)
            {
                BackTestReport_Weekly.SetProjectError<Exception>(ex1, '[', 118);
                global::ႷႷ.ႼႨ.Show<string>(BackTestReport_Summary.ႳႳ(3, 1568489698, typeof(ChartDataTableHelper)), 663, 695);
                BackTestReport_AGGREGATE_Daily.ClearProjectError(755, 653);
            }

            BackTestReport_AGGREGATE_GANTT.ႰႨ<FileDialog, string>(SetDialog, myUiController.DefaultImageSave_Folder, 14, 31);
            InformativaPersonalizzata.Ⴐ<FileDialog, string>(SetDialog, BackTestReportBase_Aggregate.Ⴓ(null, 286983427, 5), 450, 503);
            beeAnalyzer.My.Resources.Icon_Resource.SetFilter<string, FileDialog>(SetDialog, BackTestReportBase_Aggregate.Ⴓ(null, 286983439, 1), 293, 267);

            // Nothing is saved unless the user confirms with OK.
            DialogResult salvaImmagine = SetDialog.ShowDialog();
            if (salvaImmagine != DialogResult.OK)
            {
                return;
            }

            string filename = SetDialog.FileName;
            try
            {
                // When instance is nothing the save is skipped, yet the message after it is still
                // shown.
                if (!Information.IsNothing(instance))
                {
                    instance.SalvaImmagine(filename);
                }
                // This message appears after any call to SalvaImmagine that does not throw; an
                // exception skips it and shows the exception text instead.
                MessageBox.Show(Informative.Ⴈ(2, 1284032252, null));
            }
            catch (Exception ex2)
            {
                ProjectData.SetProjectError(ex2);
                MessageBox.Show(ex2.Message, Informative.Ⴈ(7, 1284032234, null));
                ProjectData.ClearProjectError();
            }
        }

        // stampa immagine del grafico gantt
        private void AggregateChartGantt_PrintImage(object sender, EventArgs e)
        {
            if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 657, 723), 287, 326), 387, 'ǋ'))
            {
                return;
            }
            if (!(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 847, 781) is BackTestReport_AGGREGATE_GANTT))
            {
                return;
            }

            var childdota = (BackTestReport_AGGREGATE_GANTT)MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 349, 287);
            try
            {
                // The print call runs only when this check on the Gantt child does not pass; an
                // exception from printing is shown as a message box.
                if (!BackTestReport_Weekly.ႨႳ<object>(childdota, 963, '\u038B'))
                {
                    childdota.StampaImmagineChart();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show(ex.Message, BackTestReport_Summary.ႳႳ(4, 1568491659, typeof(BackTestReport_ChartDotNet)));
                ProjectData.ClearProjectError();
            }
        }

        // nasconde/mostra gli ordini at market nel grafico gantt
        private void AggregateChartGantt_ToggleAtMarket(object sender, EventArgs e)
        {
            if (BackTestReport_Weekly.ႨႳ<object>(InformativaPersonalizzata.Ⴍ<object>(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 324, 262), 748, 693), 81, '\u0019'))
            {
                return;
            }
            if (!(MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 340, 278) is BackTestReport_AGGREGATE_GANTT))
            {
                return;
            }

            var child = (BackTestReport_AGGREGATE_GANTT)MyNRichTextLabel.GetTag<BaseItem>(ႤႼႳ(), 864, 802);
            // The button's check state drives the toggle, not the chart's current state. If it is
            // checked, it is unchecked and at-market orders are hidden. Otherwise it is checked
            // and they are shown, so after each click "checked" means the orders are visible.
            if (BackTestReport_AGGREGATE_Daily.GetChecked<ButtonItem>(ႤႼႭ(), 657, 752))
            {
                ႤႼႭ().Checked = false;
                child.Functions_NascondiAtMarket();
            }
            else
            {
                ႤႼႭ().Checked = true;
                child.Functions_MostraAtMarket();
            }
        }
    }
}
