/*
 * Holds the plumbing behind the history risk/reward chart control. It has static helpers that each
 * read or write one property of a DotNetBar or WinForms control, holder classes that bundle
 * control references, a cache of selectors that turn chart points and keyed pairs into doubles,
 * and closures that carry state into asynchronous work. One closure swaps in a new DpdCalculator
 * when an underlying's data download completes. Another rebuilds the payoff chart data and trigger
 * levels, then publishes the finished ChartState to the owner's shared state and posts a message
 * to the owner's window handle, so the work method must run before the completion method.
 */
using galdaLio;
using galdaLio.Strategies;

using DataFeed;

using IxroLio.GammaExposure.Classes;
using IxroLio.OpenInterest;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.Tools;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : IxroLio.UI.AbstractPartControl
    {
        public partial class InfoBarData
        {
            /// <summary>
            /// Each of these generic helpers does a single property get or set on its first
            /// argument. The constraint lets any subclass of the named control type be passed in
            /// without a cast.
            /// </summary>
            internal static DevComponents.DotNetBar.SuperTabCloseBox GetCloseBox<T0>(T0 box, int check1, int check2) where T0 : DevComponents.DotNetBar.SuperTabControlBox
            {
                return box.CloseBox;
            }

            internal static void SetChecked<T0>(T0 checkBox, bool value, int check1, short check2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
            {
                checkBox.Checked = value;
            }

            internal static void SetSelectedTabIndex<T0>(T0 tabControl, int index, short check1, short check2) where T0 : DevComponents.DotNetBar.SuperTabControl
            {
                tabControl.SelectedTabIndex = index;
            }

            internal static void SetSelectedColor<T0>(T0 picker, Color color, int check1, int check2) where T0 : DevComponents.DotNetBar.ColorPickerButton
            {
                picker.SelectedColor = color;
            }

            internal static void SetStyleClass<T0, T1>(T0 style, T1 className, int check1, int check2) where T0 : DevComponents.DotNetBar.ElementStyle where T1 : class
            {
                // The double cast through object converts the generic argument to a string at run
                // time. A T1 that is not a string throws InvalidCastException, while a null
                // reference goes through and clears Class.
                style.Class = (string)(object)className;
            }

            internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, char check1, short check2) where T0 : DevComponents.DotNetBar.BaseItemControl
            {
                return control.BackgroundStyle;
            }

            internal static void SetPopupStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, int check1, char check2) where T0 : DevComponents.DotNetBar.PopupItemControl
            {
                control.Style = style;
            }

            internal static void SetDrawMode<T0>(T0 comboBox, DrawMode mode, short check1, char check2) where T0 : ComboBox
            {
                comboBox.DrawMode = mode;
            }

            internal static void SetIntegerValue<T0>(T0 input, int value, short check1, short check2) where T0 : DevComponents.Editors.IntegerInput
            {
                input.Value = value;
            }

            internal static void SetTextAlign<T0>(T0 label, ContentAlignment alignment, short check1, int check2) where T0 : Label
            {
                label.TextAlign = alignment;
            }

            /// <summary>
            /// Bundles the settings object, template control and group panel so they can be passed
            /// around as one reference; the field names do not follow the field types.
            /// </summary>
            internal sealed class GroupPanelState
            {
                internal Support.PayoffTemplateSettings Context;
                internal Support.PayoffTemplateControl Images;
                internal DevComponents.DotNetBar.Controls.GroupPanel Panel;
            }

            /// <summary>
            /// Groups the container, the two buttons, the tab item and the panels of one settings
            /// page into one object.
            /// </summary>
            internal sealed class ControlSet
            {
                internal IContainer Components;
                internal DevComponents.DotNetBar.ButtonX ApplyButton;
                internal DevComponents.DotNetBar.ButtonX CancelButton;
                internal DevComponents.DotNetBar.SuperTabItem PageTab;
                internal Support.ColorSettingsPanel Layout;
                internal Support.OpenInterestPayoffPanel Resources;
                internal DevComponents.DotNetBar.PanelEx Panel;
            }
        }

        /// <summary>
        /// Instance is a shared singleton whose methods match the signatures of the static delegate
        /// fields below, so those fields can be bound to its methods.
        /// </summary>
        [Serializable]
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// These delegate fields are not given a value here, so each stays null until assigned
            /// elsewhere.
            /// </summary>
            public static Func<DataPoint, double> DataPointSelector;
            public static Func<KeyValuePair<double, double>, double> ValueKeySelector;
            public static Func<KeyValuePair<double, double>, double> StrikeKeySelector;
            public static Func<KeyValuePair<double, OpenInterestByStrike.ChartDataItem>, double> CallValueSelector;
            public static Func<KeyValuePair<double, OpenInterestByStrike.ChartDataItem>, double> PutValueSelector;
            public static Func<KeyValuePair<double, GammaExposureData>, double> GammaLevelSelector;
            public static Func<KeyValuePair<double, GammaExposureData>, double> GammaValueSelector;
            public static Action<ToolStripMenuItem, PeriodicityPair> PeriodicityApplier;

            /// <summary>
            /// Reads the X value of a chart DataPoint through the owner's ReadPointXValue helper
            /// rather than from the point directly.
            /// </summary>
            internal double GetDataPointX(DataPoint point)
            {
                return ctlXHistoryRiskReward.ReadPointXValue<DataPoint>(point, 113, '@');
            }

            internal double GetValueKey(KeyValuePair<double, double> pair)
            {
                return pair.Key;
            }

            /// <summary>
            /// Same body as GetValueKey; the two exist so the value and strike selectors can be
            /// cached separately.
            /// </summary>
            internal double GetStrikeKey(KeyValuePair<double, double> pair)
            {
                return pair.Key;
            }

            internal double GetCallValue(KeyValuePair<double, OpenInterestByStrike.ChartDataItem> pair)
            {
                return pair.Value.Call;
            }

            internal double GetPutValue(KeyValuePair<double, OpenInterestByStrike.ChartDataItem> pair)
            {
                return pair.Value.Put;
            }

            /// <summary>
            /// GetGammaValue and GetGammaLevel call the same GetGammaExposureValue helper and
            /// differ only in the numeric arguments they pass.
            /// </summary>
            internal double GetGammaValue(KeyValuePair<double, GammaExposureData> pair)
            {
                return frmPayoffTemplateSettings.GetGammaExposureValue<GammaExposureData>(pair.Value, 659, 649);
            }

            internal double GetGammaLevel(KeyValuePair<double, GammaExposureData> pair)
            {
                return frmPayoffTemplateSettings.GetGammaExposureValue<GammaExposureData>(pair.Value, 1008, 1003);
            }

            /// <summary>
            /// Meant to be applied to each periodicity menu item in turn, so that only the item
            /// matching the current periodicity ends up checked.
            /// </summary>
            internal void ApplyPeriodicityChecked(ToolStripMenuItem item, PeriodicityPair current)
            {
                if (item == null)
                    return;

                // The item is unchecked before any test, so an item whose tag is not a
                // PeriodicityPair, or a null current value, leaves it unchecked rather than stale.
                Support.PayoffTemplateControl.SetChecked<ToolStripMenuItem>(item, false, 236, 238);

                PeriodicityPair pair = ctlPortfolioHistoryDataColors.GetItemTag<ToolStripItem>(item, 990, 1022) as PeriodicityPair;
                if (pair == null || current == null)
                    return;

                // Matching is by Seconds only. For example, a tag of 60 seconds with a current
                // value of 60 checks the item, while a current value of 300 leaves it cleared.
                item.Checked = pair.Seconds == current.Seconds;
            }
        }

        private sealed class DownloadCompleteClosure
        {
            public ctlXHistoryRiskReward Owner;
            public galdaLio.Underlyings.Underlying.OnDataDownloadCompleteDelegate DownloadCallback;

            /// <summary>
            /// The download callback is handed to the detach helper first. The new calculator is
            /// built from the underlying's data feed and symbol selection, with false as its third
            /// argument, and replaces chartContext.Calculator.
            /// </summary>
            internal void AttachDpdCalculator(galdaLio.Underlyings.Underlying underlying)
            {
                ctlXHistoryRiskReward.DetachDataDownloadHandler<galdaLio.Underlyings.Underlying.OnDataDownloadCompleteDelegate, galdaLio.Underlyings.Underlying>(underlying, DownloadCallback, 414, 430);
                Owner.chartContext.Calculator = new DpdCalculator(
                    frmPayoffTemplateSettings.GetSecurityDataFeed<Security>(underlying, 'ϓ', 'Ϥ'),
                    Support.PayoffSettingsControl.ToSymbolSelection<Security>(underlying, 'ͥ', 863),
                    false);
                // The redraw subscription is made on the newly created calculator, so its redraws
                // reach the owner's OnRedraw.
                Owner.chartContext.Calculator.OnRedraw += new DpdCalculator.OnRedrawDelegate(Owner.OnRedraw);
            }
        }

        private sealed class StrategyRefreshClosure
        {
            public ctlXHistoryRiskReward Owner;
            public ctlXHistoryRiskReward.ChartState Levels;
            public DateTime StartDate;
            public DateTime EndDate;
            public bool UseDefaultRange;

            internal void RefreshStrategyState()
            {
                DateTime now = ctlPayoffTemplateGammaExposure.GetTimestamp('Ʋ', 'ǲ');

                // The flag stays null when there is no strategy or no payoff template, and
                // GetValueOrDefault(true) then turns it on.
                bool? displayFlag;
                StrategyContext context = Owner.strategy;
                if (context == null)
                {
                    displayFlag = null;
                }
                else
                {
                    PayoffChartTemplate template = ctlComparisonPayoff.GetPayoffTemplate<StrategyContext>(context, 891, 'ͬ');
                    if (template == null)
                        displayFlag = null;
                    else
                        displayFlag = Support.PayoffColorSettingsPanel.GetDisplayFlag<PayoffChartTemplate>(template, 'Ζ', 'φ');
                }

                bool showFlag = displayFlag.GetValueOrDefault(true);
                // Chart data is built over the range from Levels.minX to Levels.maxX with
                // Levels.count points. StartDate, now and EndDate are passed by ref, so the call
                // may change this closure's dates.
                Levels.chartData = Support.PayoffTemplateControl.CreatePayoffChartData<StrategyContext>(Owner.strategy, Levels.maxX, Levels.minX, Levels.count, ref StartDate, ref now, ref EndDate, true, false, showFlag, 698, 718);

                // When UseDefaultRange is false, or when no trigger calculator exists, yValues and
                // xValues keep whatever they held before.
                if (!UseDefaultRange)
                    return;

                if (Owner.chartContext.TriggerCalculator == null)
                    return;

                ctlPayoffTemplateOpenInterest.CalculateAndRelease<TriggerLevelsCalculator>(Owner.chartContext.TriggerCalculator, 821, 805);
                // The up levels go into yValues and the down levels into xValues, after
                // CalculateAndRelease has run on the trigger calculator.
                Levels.yValues = Owner.chartContext.TriggerCalculator.UpLevels;
                Levels.xValues = Owner.chartContext.TriggerCalculator.DownLevels;
            }

            /// <summary>
            /// Publishes Levels and posts the window message without reading the task, so the same
            /// steps run whether the refresh succeeded or faulted.
            /// </summary>
            internal void OnRefreshCompleted(Task task)
            {
                Owner.sharedState.Set(Levels);
                ctlComparisonPayoff.SendWindowMessage(Owner.HWND, 1027u, IntPtr.Zero, IntPtr.Zero, 48, ',');
            }
        }

        private sealed partial class PointFilter
        {
            /// <summary>
            /// Plain public fields with no checks, so nothing here keeps MinY and Lower in any
            /// order.
            /// </summary>
            public double MinY;
            public double Lower;
        }
    }
}
