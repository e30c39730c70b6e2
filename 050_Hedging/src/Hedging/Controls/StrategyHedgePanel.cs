/*
 * Shows a strategy's hedge frequency in a numeric input and its delta in a color-coded note label,
 * and writes edits back to the strategy's settings. INT_FullRedraw fills the input and the
 * currency title with isRunning cleared, so input events fired while loading update the settings
 * without raising Completed. INT_Redraw colors the note by the sign of the delta.
 * ValueInput_ValueChanged and ApplyHedgeFrequency both store the input into
 * Settings.HedgeFrequencyValue and raise Completed. Each static helper does at most one property
 * access or call, chosen by the XOR of its two key arguments.
 */
#region Usings

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using IxroLio.Hedging.Properties;
using IxroLio.Hedging.Resources;
using IxroLio.Hedging.SubViews;
using IxroLio.Payoff.Controls;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

#endregion

namespace Hedging.Controls
{
    internal sealed partial class StrategyHedgePanel : ControlHelpers
    {
        //--- Fields

        private Color positiveColor;
        /// <summary>
        /// Foreground for a delta whose magnitude is below double.Epsilon; positiveColor is used
        /// for deltas above it and panelControls.AccentColor for negative ones.
        /// </summary>
        private Color neutralColor;

        private System.Windows.Forms.Label statusLabel;
        private PanelEx headerPanel;
        /// <summary>
        /// Holds the value input, the title and hint labels, the negative-delta accent color and
        /// the component holder that Dispose releases.
        /// </summary>
        private Resources.SettingsPanelControls panelControls;

        //--- Construction

        public StrategyHedgePanel()
        {
            panelControls = new Resources.SettingsPanelControls();

            // These theme-derived colors are only the starting values; the luminance check at the
            // end of the constructor can replace all three.
            positiveColor = HedgingOptionsView.ChooseColor('\u0136', '\u0120');
            MetroColorGeneratorParameters colorParameters;
            Color accentColor = HedgeFrequencyPanel.GetColorForIndex(557, 573);
            panelControls.AccentColor = accentColor;
            neutralColor = HedgingOptionsView.ChooseColor('\u029F', '\u0288');

            InitializeComponent();

            TradeStatisticsPanel.SetTextAndName<Control, string>(noteLabel,
                Resources.LookupString(1417209242, 0, 7, typeof(HedgeFrequencyPanel2)), '\u00C0', '\u0094');

            colorParameters = ctlSubviewCharts.GetMetroColorParameters('\u0230', 602);
            // A canvas color with luminance above 127 replaces the theme colors with fixed green
            // for positive, red for negative and black for neutral deltas.
            if (calneVo.Extensions.Luminance(HedgingSettingsPanel2.GetCanvasColor(ref colorParameters, 774, 830)) > 127)
            {
                positiveColor = Color.Green;
                panelControls.AccentColor = Color.Red;
                neutralColor = Color.Black;
            }
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static helper is called, so the
        /// resource resolver is in place before resource strings are looked up.
        /// </summary>
        static StrategyHedgePanel()
        {
            HedgeSettingsPanel.EnsureResourceResolver();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The holder is nulled after disposal, so a second Dispose(true) call skips it
                // rather than disposing it again.
                if (panelControls.ComponentHolder != null)
                {
                    panelControls.ComponentHolder.Dispose();
                    panelControls.ComponentHolder = null;
                }
            }

            base.Dispose(disposing);
        }

        protected override void INT_FullRedraw()
        {
            if (strategy == null) return;
            if (strategy.Settings == null) return;

            // Clearing isRunning here keeps the value-changed handler from raising Completed while
            // the stored frequency is loaded into the input; it is set again once loading ends.
            isRunning = false;

            ctlSettingsWizardSecurities.ApplyNumericSettings<DoubleInput>(panelControls.ValueInput,
                Resources.GetHedgeFrequency<StrategySettings>(strategy.Settings, 973, 968), 880, 809);

            TradeStatisticsPanel.SetTextAndName<Control, string>(panelControls.TitleLabel,
                HedgingSettingsPanel2.GetCurrencySymbol<StrategyContext>(strategy, 805, '\u035C'), '\u0150', '\u0104');

            // When exchange info is present, its currency symbol overrides the symbol set just
            // above.
            if (HedgeSettingsPanel.GetMonetaryExchangeInfo<StrategyContext>(strategy, 530, 542) != null)
                panelControls.TitleLabel.Text = strategy.MonetaryExchangeInfo.CurrencySymbol;

            // The hint always mirrors the final title text, so it must be copied after the
            // override.
            panelControls.HintLabel.Text = panelControls.TitleLabel.Text;

            isRunning = true;
        }

        protected override void INT_Redraw()
        {
            if (strategy == null) return;

            var delta = HedgingOptionsView.GetDeltaProtect<StrategyContext>(strategy, '\u0089', 238);
            TradeStatisticsPanel.SetTextAndName<Control, string>(noteLabel,
                strategy.FormattedPropertiesMap[StrategyContext.Properties.Currency](), '\u0362', '\u0336');

            // A delta whose magnitude is below double.Epsilon counts as zero. Example: delta 0.25
            // is colored positive, -0.25 takes the accent color, and 0 takes the neutral color.
            if (HedgeFrequencyPanel2.GetAbsoluteValue(delta, '\u0215', '\u0257') < double.Epsilon)
                HedgeSettingsControl.SetControlColors<Control>(noteLabel, neutralColor, 'a', 'y');
            else if (delta > double.Epsilon)
                noteLabel.ForeColor = positiveColor;
            else noteLabel.ForeColor = panelControls.AccentColor;
        }

        private void ValueInput_ValueChanged(object sender, EventArgs e)
        {
            if (strategy == null) return;
            if (strategy.Settings == null) return;

            // The setting is written even while isRunning is false, so loading the input also
            // keeps Settings in step with it.
            strategy.Settings.HedgeFrequencyValue =
                ctlSubviewCharts.GetDoubleValue<DoubleInput>(panelControls.ValueInput, 260, 347);

            // Completed is raised only for edits made after a full redraw has finished.
            if (!isRunning) return;

            RaiseCompleted(this, EventArgs.Empty);
        }

        public void ApplyHedgeFrequency()
        {
            if (strategy == null) return;
            if (strategy.Settings == null) return;

            // Applies only when the hedge frequency mode is OnDate; any other mode leaves the
            // settings unchanged.
            if (HedgeSettingsControl.GetHedgeFrequency<StrategySettings>(strategy.Settings, '\u02DF', 680) != HedgeFrequency.OnDate) return;

            var d = ctlSubviewCharts.GetDoubleValue<DoubleInput>(panelControls.ValueInput, 774, 857);
            // Written as a negated comparison, so a NaN on either side also exits. Example: stored
            // 5 and input 5 exit here; input 7 stores 7, raises Completed and redraws.
            if (!(Math.Abs(d - Resources.GetHedgeFrequency<StrategySettings>(strategy.Settings, 708, 705)) > double.Epsilon)) return; //Nothing changed, exit

            strategy.Settings.HedgeFrequencyValue = d;
            RaiseCompleted(this, EventArgs.Empty);
            // Redraw runs after Completed, so the note reflects any handling done by Completed
            // subscribers.
            INT_Redraw();
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        //--- Helpers

        internal static StrategySettings GetStrategySettings<T>(T context, short key1, short key2) where T : StrategyContext
        {
            // Returns Settings only for a key pair whose XOR is 125; any other pair yields null.
            if ((key1 ^ key2) - 125 == 0)
                return context.Settings;

            return null;
        }

        internal static void SetAxisBound<T>(T axis, double value, short key1, int key2) where T : Axis
        {
            // An XOR of 41 sets Minimum and 42 sets Maximum; any other pair leaves the axis
            // untouched.
            switch ((key1 ^ key2) - 41)
            {
                case 0:
                    axis.Minimum = value;
                    break;
                case 1:
                    axis.Maximum = value;
                    break;
            }
        }

        internal static NRange1DD GetRange<T>(T slider, char key1, char key2) where T : NRangeSlider
        {
            // Any key pair whose XOR is not 120 yields the default range.
            if ((key2 ^ key1) - 120 == 0)
                return slider.Range;

            return default(NRange1DD);
        }

        internal static bool IsValidHedgeValue(double value, short key1, char key2)
        {
            // An XOR of 89 tests for infinity and 90 tests price validity; any other pair returns
            // false.
            switch ((key2 ^ key1) - 89)
            {
                case 0:
                    return double.IsInfinity(value);
                case 1:
                    return calneVo.Extensions.IsValidPrice(value);
                default:
                    return false;
            }
        }

        internal static Series GetHitSeries<T>(T hitResult, short key1, int key2) where T : HitTestResult
        {
            // Any key pair whose XOR is not 61 yields null.
            if ((key2 ^ key1) - 61 == 0)
                return hitResult.Series;

            return null;
        }

        internal static void ApplyGridOptions<T>(T container, bool value, char key1, char key2) where T : GridContainer
        {
            // An XOR of 7, 8 or 9 sets ReadOnly, ShowCheckBox or ShowTreeButton respectively.
            switch ((key1 ^ key2) - 7)
            {
                case 0:
                    container.ReadOnly = value;
                    break;
                case 1:
                    container.ShowCheckBox = value;
                    break;
                case 2:
                    container.ShowTreeButton = value;
                    break;
            }
        }

        internal static void ApplyResourcesTo<TName, TTarget, TManager>(TManager manager, TTarget target, TName name, char key1, char key2)
            where TName : class
            where TManager : ComponentResourceManager
        {
            // The name is passed as a string; a non-string name is passed as null.
            if ((key2 ^ key1) - 109 == 0)
                manager.ApplyResources(target, name as string);
        }

        internal static void ApplyGridLayout<T>(T panel, int value, int key1, short key2) where T : GridPanel
        {
            // An XOR of 127, 128 or 129 sets the default row height, the row header index offset
            // or the row header width.
            switch ((key1 ^ key2) - 127)
            {
                case 0:
                    panel.DefaultRowHeight = value;
                    break;
                case 1:
                    panel.RowHeaderIndexOffset = value;
                    break;
                case 2:
                    panel.RowHeaderWidth = value;
                    break;
            }
        }

        internal static string HedgingViews<T>(T text, short key1, int key2) where T : class
        {
            // The cast assumes the argument is a string; an XOR of 22 returns its upper-case form.
            if ((key1 ^ key2) - 22 == 0)
                return ((string) (object) text).ToUpper();

            return null;
        }

        internal static bool AreGuidsEqual(Guid first, Guid second, char key1, short key2)
        {
            // An XOR of 71 returns inequality and 72 returns equality; any other pair returns
            // true.
            switch ((key2 ^ key1) - 71)
            {
                case 0:
                    return first != second;
                case 1:
                    return first == second;
                default:
                    return true;
            }
        }

        internal static void SetHedgeSmartMove<TSecurity, TMove>(TSecurity security, TMove move, char key1, char key2)
            where TSecurity : Security
            where TMove : OrderSmartMove
        {
            if ((key2 ^ key1) - 18 == 0)
                security.HedgeSmartMove = move;
        }

        internal static int GetMoveTicks<T>(T move, char key1, char key2) where T : OrderSmartMove
        {
            if ((key2 ^ key1) - 31 == 0)
                return move.MoveTicks;

            // Returns 7 instead of the move's tick count when the XOR of the keys is not 31.
            return 7;
        }

        internal static void ClearText<T>(T textBox, char key1, short key2) where T : TextBoxBase
        {
            if ((key1 ^ key2) - 6 == 0)
                textBox.Clear();
        }

        internal static string PadText<T>(T text, int totalWidth, short key1, int key2) where T : class
        {
            // An XOR of 20 right-pads the string with spaces to totalWidth; any other pair yields
            // null.
            if ((key2 ^ key1) - 20 == 0)
                return ((string) (object) text).PadRight(totalWidth);

            return null;
        }

        internal static void SetAlignment<T>(T style, StringAlignment alignment, int key1, int key2) where T : DevComponents.DotNetBar.ItemStyle
        {
            if ((key1 ^ key2) - 28 == 0)
                style.Alignment = alignment;
        }

        internal static void ApplyChartActions<T>(T charts, int key1, short key2) where T : ctlChartsCompound
        {
            // An XOR of 51 resets the payoff zoom and pan; 52 saves the charts as an image.
            switch ((key2 ^ key1) - 51)
            {
                case 0:
                    charts.ResetPayoffZoomPan();
                    break;
                case 1:
                    charts.SaveAsImage();
                    break;
            }
        }

        internal sealed class PanelComponents
        {
            internal IContainer components;
            internal beeUI.beeTableLayoutPanel layoutPanel;
            internal ButtonX actionButton;

            internal PanelComponents()
            {
            }
        }
    }
}
