using System;
using System.Drawing;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;

// Proxies that ctlChart2 and the classes it reaches call and no class held, written from their calls. Key-switched ones hold only
// the keys their calls pin; an unpinned key does nothing / returns null.
namespace Charting
{
    // The handler the strategy engine hands the chart's Invoke with the script's message text (AppendLog's shape).
    internal delegate void ChartTextHandler(string text);

    internal sealed partial class StrategySettingsForm
    {
        // The tab strip's control-box colour chosen by the canvas luminance, as 009's twin ChartSettingsForm sets
        // ControlBoxDefault.Image.
        internal static void SetBoxImage<T0>(T0 table, Color color, int key1, char key2) where T0 : SuperTabControlBoxStateColorTable
        {
            table.Image = color;
        }
    }

    internal sealed partial class ChartOptionsPanel
    {
        // The bar's date (ChartExtensions reads each source bar's date through it).
        internal static DateTime GetBarDate<T0>(T0 bar, int key1, char key2) where T0 : DataFeed.BarInterface
        {
            return bar.Date;
        }
    }

    // The holder of two of DataEditForm's grid proxies; no file holds it. Its designer sets the grid panel's
    // properties in name order, as 009's twin BarDataForm does: after GroupByRow comes Header (the one member
    // there with a text) and MultiSelect (the twin sets it false there).
    internal static partial class ChartSettingsControl
    {
        internal static GridHeader GetHeader<T0>(T0 panel, int key1, int key2) where T0 : GridPanel
        {
            return panel.Header;
        }

        internal static void SetMultiSelect<T0>(T0 panel, bool value, char key1, int key2) where T0 : GridPanel
        {
            panel.MultiSelect = value;
        }
    }

    internal sealed partial class ControllerSelectionForm
    {
        // The progress panel's designer sets the bar's properties in name order: after Style comes Value.
        internal static void InitializeProgressBar<T0>(T0 bar, int value, char key1, char key2) where T0 : DevComponents.DotNetBar.Controls.ProgressBarX
        {
            bar.Value = value;
        }
    }

    internal sealed partial class SignalColorEditor
    {
        // ParamEditorForm's designer sets the layout's properties in name order: this comes first, before its
        // resources are applied (as ProgressPanel's designer sets BackColor through ParameterInputForm.SetBackColor).
        internal static void SetControlColors(System.Windows.Forms.Control control, Color color, char key1, int key2)
        {
            control.BackColor = color;
        }
    }

    internal sealed partial class DataEditForm
    {
        // The edited bars written back to the chart's source (its SaveHistory takes the bar list by reference).
        internal static bool SaveChartHistory(DataFeed.IChartSource source, ref System.Collections.Generic.List<DataFeed.Bar> bars, int key1, int key2)
        {
            return source.SaveHistory(ref bars);
        }
    }

    internal partial class BacktestChartPanel
    {
        // Joins the chosen trading room, as 009's twin (ctlChart_.SelectTradingRoom through
        // ChartSelectionExtensions.ConnectItemToRoom) does with the same arguments.
        internal static void ConnectTradingRoom<T0, T1>(T0 controller, T1 room, int key1, char key2) where T0 : TradingRoom.ControllerItem where T1 : class
        {
            TradingRoom.TradingRoom.ConnectToRoom(controller, (string)(object)room);
        }
    }

    internal sealed partial class OrderSignalHandler
    {
        // The trades the strategy ran with: the chart template stores them (ctlChart2.CurrentTemplate) and
        // StrategyPanel.LoadTemplate hands them back to ValidateTrades, which keeps them in chartHost.Trades.
        internal System.Collections.Generic.List<PrinoTec.EasyScript.Trade> GetOrders()
        {
            return chartHost.Trades;
        }
    }

    internal sealed partial class ExpertListControl
    {
        // Empties the advisor list, as the list's own load does before it fills it again.
        public void Clear()
        {
            this.experts.Clear();
            this.lstExperts.Items.Clear();
            this.lblEmpty.Visible = this.experts.Count == 0;
        }
    }

    internal sealed partial class ChartGroupForm
    {
        // The strategy script of the chosen name, as 009's twin (StrategyEditorPanel through
        // VolumeOverlayPanel.GetStrategyScript) gives it.
        internal static beeScripts.StrategyScript GetStrategyScript(string name, int key1, char key2)
        {
            return jallaLix.EditorFileList.GetSignal(name);
        }
    }

    internal sealed partial class ExportHelpers
    {
        // Starts drawing the command's study under its identifier, as 009's twin (StyleOptionsPanel.DrawStudyLine)
        // does with the same arguments.
        internal static void DrawStudyLine<T0, T1>(T1 chart, STOCKCHARTXLib.StudyType study, T0 key, int key1, int key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
            chart.DrawLineStudy(study, (string)(object)key);
        }
    }

    internal sealed partial class OptimizerPanel
    {
        // The count input's value-changed handler; its twins (SettingsPanel, ChartSettingsPanel2, StrategyPanel
        // through frmSelectChart.ResetVisualInput) recalculate the input's layout.
        internal static void ResetEditorInput<T0>(T0 input, int key1, char key2) where T0 : DevComponents.Editors.VisualControlBase
        {
            input.RecalcLayout();
        }
    }
}

namespace App.Optimization
{
    // OptimizeParameterForm's icon path and size, as 009's twin OptimizeParameterForm builds them: the application
    // folder's icon file (Path.Combine of AppDomain.CurrentDomain.BaseDirectory and two names) and Size(400, 230).
    internal static partial class KeyLookup
    {
        internal static object Combine<T0, T1, T2>(T0 first, T1 second, T2 third, char key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return System.IO.Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
        }
    }

    // The holder of the form's application-domain proxy; no file holds it.
    internal static partial class ItemStyleApplier
    {
        internal static AppDomain GetCurrentDomain(char key1, int key2)
        {
            return AppDomain.CurrentDomain;
        }
    }

    // The holder of the value input's value-changed proxy; no file holds it. As its twins (see OptimizerPanel
    // above), it recalculates the input's layout.
    internal static partial class PanelStyler
    {
        internal static void RecalcLayout<T0>(T0 input, char key1, int key2) where T0 : DevComponents.Editors.VisualControlBase
        {
            input.RecalcLayout();
        }
    }

    internal sealed partial class OptimizationEstimatePanel
    {
        // Writes the shifted date back to the bar (SeriesExtensions' collision rule).
        internal static void SetDate(DataFeed.BarInterface bar, DateTime date, int key1, int key2)
        {
            bar.Date = date;
        }
    }
}

namespace beeChart
{
    internal sealed partial class frmSelectChartGroup
    {
        // The default theme's colours the chart takes (ctlChart2.UpdateChartColors).
        internal static ChartTemplate LoadDefaultThemeTemplate(char key1, char key2)
        {
            return ChartTemplate.GetDefaultThemeColorsTemplate();
        }
    }
}

namespace beeChart.Resources
{
    internal sealed partial class frmObjectProperties
    {
        internal static string GetBaseDirectory<T0>(T0 domain, int key1, char key2) where T0 : class
        {
            return ((AppDomain)(object)domain).BaseDirectory;
        }
    }

    internal sealed partial class beeOptimizationDialogManager
    {
        // The chart's save dialog is set up as beeUI's Globals.SaveDialog sets its own, in the same order:
        // filter, title, CheckFileExists false, initial directory, file name.
        internal static void ConfigureFileDialog<T0>(T0 dialog, bool value, int key1, int key2) where T0 : System.Windows.Forms.FileDialog
        {
            dialog.CheckFileExists = value;
        }
    }

    internal static partial class ctlSidebarAlerts
    {
        // Key-switched (key1 ^ key2): a fixed parameter gets a zero range (OptimizationRunner: this, then the end
        // value, then this again); in the parameter's order (start, end, step, as Param's constructor and
        // frmOrderCancelOrder.GetParamValue's keys 99/100 give it) key 76 is the start and key 77 the step.
        internal static void SetParamRange(beeScripts.Param param, double value, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 76:
                    param.StartValue = value;
                    break;
                case 77:
                    param.ParamStep = value;
                    break;
            }
        }

        // Key-switched (key1 ^ key2): key 87 is TextWrapper.ToString's (009's twin TextWrapper gives the file
        // name without extension, through DataManager.GetFileBaseName); key 88 is the export's file-name cleaner
        // (the chart title's invalid file characters made into a regex character class: they are escaped).
        internal static string GetNameKey<T0>(T0 text, char key1, char key2) where T0 : class
        {
            switch (key1 ^ key2)
            {
                case 87:
                    return System.IO.Path.GetFileNameWithoutExtension((string)(object)text);
                case 88:
                    return System.Text.RegularExpressions.Regex.Escape((string)(object)text);
                default:
                    return null;
            }
        }
    }
}

namespace beeChart.Properties
{
    internal static partial class Resources
    {
        // StrategyPanel's designer sets its grid panel's properties in name order, as 009's twin BarDataForm
        // does: AllowEdit false, AllowRowHeaderResize true (frmSelectChartGroup.ApplyGridPanelFlags), then this
        // one, AllowRowResize true.
        internal static void ConfigureGridPanel(DevComponents.DotNetBar.SuperGrid.GridPanel panel, bool value, int key1, char key2)
        {
            panel.AllowRowResize = value;
        }

        // The optimizer panel's final status label gets this height (009's twins OptimizationProgressPanel and
        // ChartSettingsPanel set the same label's Height to 160 there).
        internal static void SetHeight<T0>(T0 control, int height, int key1, char key2) where T0 : System.Windows.Forms.Control
        {
            control.Height = height;
        }
    }
}

internal static partial class ContainerHelper
{
    // OptimizeParameterForm's Shown handler sizes the form (009's twin sets base.Size = new Size(400, 230)).
    internal static void SetSize<T0>(T0 form, Size size, int key1, int key2) where T0 : System.Windows.Forms.Form
    {
        form.Size = size;
    }
}
