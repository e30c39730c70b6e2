/*
 * Shows a strategy's trigger price levels and related figures in a grid of labels, driven by a
 * TriggerLevelsCalculator that holds the strategy. Each redraw copies the price basis from the
 * combo box and the tick increment from the numeric input into the calculator, runs the
 * calculation, then writes formatted calculator values into caption labels and up to eight up and
 * eight down levels into two label columns. Redraws come from the base class or, after StartTimer,
 * once per second; when the strategy yields no underlying, symbol or option chain, the result
 * labels are cleared instead. The calculator's skew-selection event updates the expiry labels and
 * the tick input's value and step. The apply button mirrors the payoff template's
 * ShowTriggerLevels flag, and the IsInitialized flag keeps programmatic syncs from being written
 * back.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Globalization;
using calneVo;
using IxroLio.UI;
using IxroLio.Tools;

namespace IxroLio.Volatility.Controls.Views
{
    public partial class CtlPriceLevelsView : AbstractPartControl
    {
        /// <summary>
        /// Holds the apply button, the IsInitialized flag, a component container and several labels
        /// that this view fills alongside its own. IsInitialized is true except while the Strategy
        /// setter syncs the apply button.
        /// </summary>
        private readonly VolatilityCharts.ImpliedVolatilityChart.LayoutControls internalContainer = new VolatilityCharts.ImpliedVolatilityChart.LayoutControls();

        /// <summary>
        /// Designer fields assigned by InitializeComponent; the constructor calls it before it
        /// touches any of them.
        /// </summary>
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblExpiryText;
        private System.Windows.Forms.Label lblExpiry;
        private System.Windows.Forms.Label lblCaption01;
        private System.Windows.Forms.Label lblCaption02;
        private System.Windows.Forms.Label lblExpiration;
        private System.Windows.Forms.Label lblCaption03;
        private System.Windows.Forms.Label lblCaption04;
        private System.Windows.Forms.Label lblCaption05;
        private System.Windows.Forms.Label lblCaption06;
        private System.Windows.Forms.Label lblCaption07;
        private System.Windows.Forms.Label lblCaption08;
        private System.Windows.Forms.Label lblCaption09;
        private System.Windows.Forms.Label lblCaption10;
        private System.Windows.Forms.Label lblCaption11;
        private System.Windows.Forms.Label lblCaption12;
        private System.Windows.Forms.Label lblCaption13;
        private System.Windows.Forms.Label lblCaption14;
        private System.Windows.Forms.Label lblCaption15;
        private System.Windows.Forms.Label lblCaption16;
        private System.Windows.Forms.Label lblCaption17;
        private System.Windows.Forms.Label lblUpLevel2;
        private System.Windows.Forms.Label lblUpLevel3;
        private System.Windows.Forms.Label lblUpLevel5;
        private System.Windows.Forms.Label lblUpLevel6;
        private System.Windows.Forms.Label lblUpLevel7;
        private System.Windows.Forms.Label lblDownLevel1;
        private System.Windows.Forms.Label lblDownLevel3;
        private System.Windows.Forms.Label lblDownLevel4;
        private System.Windows.Forms.Label lblDownLevel6;
        private System.Windows.Forms.Label lblDownLevel7;
        private System.Windows.Forms.Label lblDownLevel8;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        /// <summary>
        /// Its Value is copied into calculator.PriceRounding on every redraw and is rewritten by
        /// the skew-selection handler, so the two stay in step.
        /// </summary>
        private beeUI.beeDoubleInput nupTickIncrement;
        /// <summary>
        /// Selects the price basis: holds exactly two items after construction, read by INT_Redraw
        /// as index 1 for VWAP and anything else for Last.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx darkComboBox1;
        private DevComponents.DotNetBar.ButtonX btnFirstStrike;

        #region --- MAIN STRATEGY DEPENDENCIES ---
        /// <summary>
        /// Created in the constructor and set to null in Dispose; the event handlers and INT_Redraw
        /// check for null so they do nothing after disposal.
        /// </summary>
        private TriggerLevelsCalculator calculator = null;
        public override galdaLio.Strategies.StrategyContext Strategy
        {
            // The strategy lives only in the calculator, so this getter needs calculator to be
            // non-null.
            get { return calculator.Strategy; }
            set
            {
                // Skips reassigning the calculator when the same strategy is set again, but the
                // apply-button sync below still runs every time.
                if (value != calculator.Strategy)
                {
                    calculator.Strategy = value;
                }
                // Lowering IsInitialized first makes ApplyButton_CheckedChanged return early, so
                // loading the button state does not write straight back into the template. The
                // button ends checked only when the strategy and its PayoffTemplate are non-null
                // and ShowTriggerLevels is true.
                internalContainer.IsInitialized = false; internalContainer.ApplyButton.Checked = (value ?.PayoffTemplate ?.ShowTriggerLevels == true);
                internalContainer.IsInitialized = true;
            }
        }
        #endregion

        /// <summary>
        /// Fixed eight-entry columns assigned in the constructor; position i receives UpLevels[i]
        /// or DownLevels[i] on each redraw, so reordering an array moves values between labels.
        /// </summary>
        private readonly System.Windows.Forms.Label[] upLevelLabels = null;
        private readonly System.Windows.Forms.Label[] downLevelLabels = null;

        /// <summary>
        /// Stays null until StartTimer runs and is set back to null in Dispose.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer = null;
        /// <summary>
        /// Starts the timer that periodically redraws the price levels.
        /// </summary>
        public void StartTimer()
        {
            // Repeated calls are no-ops, so only one timer and one Tick subscription exist at a
            // time.
            if (refreshTimer is object) return;
            refreshTimer = new System.Windows.Forms.Timer();
            // 1000 ms gives one redraw per second; a Windows Forms timer raises Tick on the UI
            // thread, so the handler can update labels directly.
            refreshTimer.Interval = 1000;
            {
                refreshTimer.Tick += new EventHandler(RefreshTimer_Tick);
                refreshTimer.Enabled = true;
            }
        }

        public CtlPriceLevelsView()
        {
            // Left true from the start so that user clicks on the apply button reach its handler;
            // only the Strategy setter lowers it, and only briefly.
            internalContainer.IsInitialized = true;
            InitializeComponent();
            nupTickIncrement.Value = 1d;
            // The lower bound is the smallest positive double, so zero and negative tick sizes
            // fall below the minimum.
            nupTickIncrement.MinValue = double.Epsilon;
            StringTable.SetAutoSetIncrement(nupTickIncrement, true, 'ʎ', 647);
            // Cleared first so the list holds exactly the two entries added next, at indices 0 and
            // 1.
            darkComboBox1.Items.Clear();
            darkComboBox1.Items.Add(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604672865));
            darkComboBox1.Items.Add(IxroLio.Volatility.Properties.Resources.LookupString(2, null, 684264309, typeof(IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.ConeState)));
            // Index 0 is the Last price basis; INT_Redraw maps index 1 to VWAP and every
            // other index to Last.
            darkComboBox1.SelectedIndex = 0;

            // Maps levels to labels: for example UpLevels[3] goes to internalContainer.RankLabel,
            // DownLevels[1] to NoteLabel and DownLevels[4] to FooterLabel.
            upLevelLabels = new System.Windows.Forms.Label[] { internalContainer.SkewLabel, lblUpLevel2, lblUpLevel3, internalContainer.RankLabel, lblUpLevel5, lblUpLevel6, lblUpLevel7, internalContainer.BiasLabel };
            downLevelLabels = new System.Windows.Forms.Label[] { lblDownLevel1, internalContainer.NoteLabel, lblDownLevel3, lblDownLevel4, internalContainer.FooterLabel, lblDownLevel6, lblDownLevel7, lblDownLevel8 };

            var metroParameters = VolatilityCharts.ImpliedVolatilityChart.GetMetroParameters(1004, 947);
            // Picks one of two palettes once at construction: when the returned value exceeds 127
            // each label gets a color from a lookup, otherwise fixed named colors are used.
            // Changing the canvas later does not recolor the labels.
            if (IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.GetLuminance(metroParameters.CanvasColor, 667, 736) > 127)
            {
                internalContainer.SpreadLabel.ForeColor = VolatilityCharts.ColorPickerForm.GetDefaultColor(143, 180); internalContainer.SkewLabel.ForeColor = VolatilityCharts.ColorPickerForm.GetDefaultColor(718, 757);
                lblUpLevel2.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u001B', 62); lblUpLevel3.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ǜ', 510);
                internalContainer.RankLabel.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u0358', 893);
                lblUpLevel5.ForeColor = VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ǵ', 407); lblUpLevel6.ForeColor = VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ʌ', 750);
                lblUpLevel7.ForeColor = VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ǐ', 434); internalContainer.BiasLabel.ForeColor = VolatilityCharts.ImpliedVolatilityChart.ColorForCode('˅', 679);

                lblDownLevel1.ForeColor = VolatilityCharts.ColorPickerForm.GetDefaultColor(650, 689); internalContainer.NoteLabel.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u038B', 942);
                lblDownLevel3.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u0096', 179); lblDownLevel4.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ŵ', 336);
                internalContainer.FooterLabel.ForeColor = VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ƣ', 449); lblDownLevel6.ForeColor = VolatilityCharts.ImpliedVolatilityChart.ColorForCode('Ͳ', 784);
                lblDownLevel7.ForeColor = VolatilityCharts.ImpliedVolatilityChart.ColorForCode('Χ', 965); lblDownLevel8.ForeColor = VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ˢ', 640);

                lblExpiration.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('m', 72); internalContainer.ValueLabel.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u0333', 790);
                internalContainer.VolumeLabel.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ø', 221); internalContainer.TitleLabel.ForeColor = VolatilityCharts.ImpliedVolatilityChart.ColorForCode('Ȫ', 584);
                internalContainer.DateLabel.ForeColor = System.Drawing.Color.Maroon; internalContainer.HighLabel.ForeColor = System.Drawing.Color.Maroon;
            }
            else
            {
                // In each level column the first label is yellow, the next three are pale green
                // and the last four are coral; SpreadLabel matches the yellow.
                internalContainer.SpreadLabel.ForeColor = System.Drawing.Color.Yellow; internalContainer.SkewLabel.ForeColor = System.Drawing.Color.Yellow;
                lblUpLevel2.ForeColor = System.Drawing.Color.PaleGreen; lblUpLevel3.ForeColor = System.Drawing.Color.PaleGreen; internalContainer.RankLabel.ForeColor = System.Drawing.Color.PaleGreen;
                lblUpLevel5.ForeColor = System.Drawing.Color.Coral; lblUpLevel6.ForeColor = System.Drawing.Color.Coral; lblUpLevel7.ForeColor = System.Drawing.Color.Coral;
                internalContainer.BiasLabel.ForeColor = System.Drawing.Color.Coral; lblDownLevel1.ForeColor = System.Drawing.Color.Yellow; internalContainer.NoteLabel.ForeColor = System.Drawing.Color.PaleGreen;
                lblDownLevel3.ForeColor = System.Drawing.Color.PaleGreen; lblDownLevel4.ForeColor = System.Drawing.Color.PaleGreen; internalContainer.FooterLabel.ForeColor = System.Drawing.Color.Coral;
                lblDownLevel6.ForeColor = System.Drawing.Color.Coral; lblDownLevel7.ForeColor = System.Drawing.Color.Coral; lblDownLevel8.ForeColor = System.Drawing.Color.Coral;
                lblExpiration.ForeColor = System.Drawing.Color.PaleGreen; internalContainer.ValueLabel.ForeColor = System.Drawing.Color.PaleGreen; internalContainer.VolumeLabel.ForeColor = System.Drawing.Color.PaleGreen;
                internalContainer.TitleLabel.ForeColor = System.Drawing.Color.Coral; internalContainer.DateLabel.ForeColor = System.Drawing.Color.Coral; internalContainer.HighLabel.ForeColor = System.Drawing.Color.Coral;
            }

            // Created after the label arrays and colors; nothing before this line may read
            // Strategy, since its getter goes through the calculator.
            calculator = new TriggerLevelsCalculator();

            // The calculator subscription is removed again in Dispose before the calculator is
            // disposed.
            calculator.OnChangedSkewSelection += Calculator_OnChangedSkewSelection;
            internalContainer.ApplyButton.CheckedChanged += ApplyButton_CheckedChanged;
            btnFirstStrike.Click += BtnFirstStrike_Click;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void BtnFirstStrike_Click(object sender, EventArgs e)
        {
            // Copies the field to a local so the null check and the call use the same reference;
            // after Dispose the click does nothing.
            var X = calculator;
            if (X is null) return;
            IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.RecalculateTriggerLevels(X, 'ī', 358);
        }

        private void ApplyButton_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores the change while the Strategy setter is loading the button state.
            if (!internalContainer.IsInitialized) return;
            // Walks calculator, strategy and payoff template with null-conditional access, so a
            // missing link at any step just leaves the template untouched.
            var X = calculator; var SC = X?.Strategy; var payoffTemplate = SC?.PayoffTemplate;
            if (payoffTemplate is null) return;
            payoffTemplate.ShowTriggerLevels = internalContainer.ApplyButton.Checked;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (calculator is object)
                {
                    // Unsubscribes before disposing so the handler cannot run against a disposed
                    // calculator; nulling the field makes the other guards return early.
                    calculator.OnChangedSkewSelection -= Calculator_OnChangedSkewSelection; calculator.Dispose(); calculator = null;
                }

                if (refreshTimer is object)
                {
                    // Disposing the timer stops further ticks, so no redraw runs on a disposed
                    // control.
                    refreshTimer.Dispose(); refreshTimer = null;
                }

                if (internalContainer.Components is object)
                {
                    // The container is disposed once and its reference cleared, so a second
                    // Dispose call skips this block.
                    internalContainer.Components.Dispose();
                    internalContainer.Components = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Timer event, redraws the control
        /// </summary>
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            FullRedraw();
        }

        /// <summary>
        /// A full redraw does no more work than an ordinary redraw here.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            INT_Redraw();
        }

        protected override void INT_Redraw()
        {
            // Each lookup runs only if the previous step produced a value, so a null strategy
            // yields null underlying, symbol and chain without further calls.
            var strategy = this.Strategy; var underlying = (strategy is null) ? null : IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 608, 617);
            DataFeed.SymbolSelection stock = (underlying is null) ? null : IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetSecuritySymbol(underlying, 663, 676);
            DataFeed.OptionChain chain = (underlying is null) ? null : VolatilityCharts.ImpliedVolatilityChart2.GetOptionsChain(underlying, '7', 26);

            // The chain is only tested for null here; when any input is missing the labels are
            // cleared rather than left showing the last strategy's values.
            if (chain is null || stock == null || calculator is null)
            {
                ClearLabels();
                return;
            }

            // SelectedIndex 1 means VWAP; 0 and -1 (no selection) both mean Last.
            calculator.PriceType = (darkComboBox1.SelectedIndex == 1) ? TriggerLevelsCalculator.PriceTypeEnum.VWAP : TriggerLevelsCalculator.PriceTypeEnum.Last;
            // Taking the rounding from the input on every redraw means a user edit shows up on the
            // next tick.
            calculator.PriceRounding = nupTickIncrement.Value;
            // Must run after PriceType and PriceRounding are set, so the values read below reflect
            // the current inputs.
            VolatilityCharts.ImpliedVolatilityChart2.RunCalculation(calculator, 667, '˳');

            // This and the next five labels each get a composite format string from resources,
            // filled with numbers read from the calculator; each number uses its own format string
            // and culture lookup.
            lblExpiration.Text = string.Format(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604672265),
                IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetTriggerVolatility(calculator, 'Õ', 138).ToString(IxroLio.Volatility.Properties.Resources.LookupString(8, null, 684263904, typeof(CtlPriceLevelsView)), VolatilityCharts.SnapshotCache.GetCulture('Ǿ', 494)),
                VolatilityCharts.UiPropertyHelpers.GetTriggerDelta(calculator, 700, 'ʄ').ToString(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604672316), VolatilityCharts.SnapshotCache.GetCulture('ʐ', 640)));

            internalContainer.TitleLabel.Text = string.Format(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604672269),
                VolatilityCharts.ColorPickerForm.GetTriggerVolatility(calculator, 116, 'Y').ToString(IxroLio.Volatility.Properties.Resources.LookupString(5, null, 684263917, typeof(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.AxisStyler)), VolatilityCharts.SnapshotCache.GetCulture('\u0008', 24)),
                VolatilityCharts.ColorPickerForm.GetTriggerVolatility(calculator, 904, 'Φ').ToString(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604672310), VolatilityCharts.SnapshotCache.GetCulture('¸', 168)));

            internalContainer.ValueLabel.Text = string.Format(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604672268),
                VolatilityCharts.ColorPickerForm.GetTriggerVolatility(calculator, 180, '\u009B').ToString(IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684263912, typeof(IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.ChartLoader)), VolatilityCharts.SnapshotCache.GetCulture('ʂ', 658)),
                VolatilityCharts.UiPropertyHelpers.GetTriggerDelta(calculator, 181, '\u008C').ToString(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604672314), VolatilityCharts.SnapshotCache.GetCulture('Ɛ', 384)));

            internalContainer.DateLabel.Text = string.Format(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604672266),
                VolatilityCharts.ColorPickerForm.GetTriggerVolatility(calculator, 749, '˝').ToString(IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263918, typeof(IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport)), VolatilityCharts.SnapshotCache.GetCulture('Ɂ', 593)),
                VolatilityCharts.UiPropertyHelpers.GetTriggerDelta(calculator, 984, 'Ϣ').ToString(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604672319), VolatilityCharts.SnapshotCache.GetCulture('@', 80)));

            // VolumeLabel and HighLabel are filled with a single value each, unlike the two-value
            // labels above.
            internalContainer.VolumeLabel.Text = string.Format(IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684264368, typeof(VolatilityCharts.ႨႷႥ)),
                VolatilityCharts.ColorPickerForm.GetTriggerVolatility(calculator, 959, 'Ύ').ToString(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604672319), VolatilityCharts.SnapshotCache.GetCulture('þ', 238)));

            internalContainer.HighLabel.Text = string.Format(IxroLio.Volatility.Properties.Resources.LookupString(5, null, 684264373, typeof(IxroLio.Volatility.Classes.TVolatilityViewData)),
                IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetTriggerVolatility(calculator, 'Ƶ', 469).ToString(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604672313), VolatilityCharts.SnapshotCache.GetCulture('ͽ', 877)));

            // Uses the symbol's own price formatting, so it follows the basis chosen in the combo
            // box through LastOrVWAP.
            internalContainer.SpreadLabel.Text = stock.GetPriceString(calculator.LastOrVWAP);

            // The level format is derived from the tick size: if GetDecimalDigits returns 0 or
            // less, a fixed format string is used; if it returns 2, the prefix is followed by
            // "##", allowing up to two optional decimal digits.
            int tickRounding = calculator.PriceRounding.GetDecimalDigits();
            string priceFormat_Standard = (tickRounding <= 0) ? StringTable.LookupString(1L, 3, 1668618966, null) : (IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673232) + new string('#', tickRounding));

            var upLevels = calculator.UpLevels;
            var downLevels = calculator.DownLevels;

            // Either side may be missing; a null label array or level list skips that column
            // without clearing it.
            if (upLevelLabels is object && upLevels is object)
            {
                // Only the overlap is written: with 5 up levels and 8 labels, labels 5 to 7 keep
                // whatever text they had; with 10 levels, levels 8 and 9 are not shown. When the
                // count is 0 the loop bound is -1 and nothing runs.
                int upLevelLabelsN = System.Math.Min(upLevelLabels.Length, upLevels.Count);
                for (int i = 0, loopTo = upLevelLabelsN - 1; i <= loopTo; i++)
                {
                    var lbl = upLevelLabels[i];
                    // Levels always use the invariant culture, while the caption labels above use
                    // the culture lookups.
                    if (lbl is object) lbl.Text = upLevels[i].ToString(priceFormat_Standard, System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            if (downLevelLabels is object && downLevels is object)
            {
                int downLevelLabelsN = System.Math.Min(downLevelLabels.Length, downLevels.Count);
                for (int i = 0, loopTo1 = downLevelLabelsN - 1; i <= loopTo1; i++)
                {
                    var lbl = downLevelLabels[i];
                    // The type test also excludes null entries, matching the null check in the
                    // up-level loop.
                    if (lbl is System.Windows.Forms.Label) lbl.Text = downLevels[i].ToString(priceFormat_Standard, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }
        
        /// <summary>
        /// Resets the result labels when there is nothing to calculate: four captions get lookup
        /// strings, the others and all sixteen level labels are emptied. The expiry labels are left
        /// alone because only the skew-selection handler sets them.
        /// </summary>
        private void ClearLabels()
        {
            lblExpiration.Text = StringTable.LookupString(13L, 7, 1668618962, null);
            internalContainer.TitleLabel.Text = StringTable.LookupString(5L, 4, 1668618961, null);
            internalContainer.ValueLabel.Text = StringTable.LookupString(0L, 5, 1668618960, null);
            internalContainer.DateLabel.Text = StringTable.LookupString(0L, 3, 1668618966, null);
            internalContainer.VolumeLabel.Text = string.Empty;
            internalContainer.HighLabel.Text = string.Empty;
            internalContainer.SpreadLabel.Text = string.Empty;

            if (upLevelLabels is object)
            {
                int count = upLevelLabels.Length;
                for (int i = 0; i < count; i++)
                {
                    if (upLevelLabels[i] is object) upLevelLabels[i].Text = string.Empty;
                }
            }

            if (downLevelLabels is object)
            {
                int count = downLevelLabels.Length;
                for (int i = 0; i < count; i++)
                {
                    if (downLevelLabels[i] is object) downLevelLabels[i].Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Runs when the calculator reports a new skew selection: refreshes both expiry labels and
        /// reloads the tick input from the calculator's PriceRounding.
        /// </summary>
        private void Calculator_OnChangedSkewSelection(object sender, System.EventArgs e)
        {
            if (calculator is null) return;

            lblExpiryText.Text = IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.GetExpiryText(calculator, 928, 983);
            lblExpiry.Text = StringTable.GetExpiry(calculator, 448, 406);

            // Convert.ToDecimal on a double throws OverflowException for NaN, infinity or
            // magnitudes beyond the decimal range.
            decimal value = System.Convert.ToDecimal(calculator.PriceRounding);
            int decimals = value.GetDecimalDigits();
            // The step is one unit in the last decimal place: 2 decimals give 0.01, 0 decimals
            // give 1.
            double increment = System.Math.Pow(10d, -decimals);
            // With more than 8 decimals the value is formatted with a resource format string and
            // parsed back; only if parsing succeeds are the value, decimal count and step
            // recomputed from the parsed result.
            if (decimals > 8)
            {
                decimal parsed;
                if (decimal.TryParse(value.ToString(IxroLio.Volatility.Properties.Resources.LookupString(7, null, 684264313, typeof(VolatilityCharts.SnapshotCache.LoadState)), VolatilityCharts.SnapshotCache.GetCulture('ˆ', 726)), System.Globalization.NumberStyles.Any, VolatilityCharts.SnapshotCache.GetCulture('̲', 802), out parsed))
                {
                    value = parsed;
                    decimals = parsed.GetDecimalDigits();
                    increment = System.Math.Pow(10d, -decimals);
                }
            }
            // The next INT_Redraw reads this Value back into calculator.PriceRounding, closing the
            // loop between the calculator and the input.
            this.nupTickIncrement.Value = (double)value;
            this.nupTickIncrement.Increment = increment;
            // Called last, after both the value and the step have been set.
            nupTickIncrement.SetDisplayFormat();
        }

        /// <summary>
        /// Groups a busy flag, a splitter and the two group panels it separates; the class has no
        /// behavior of its own.
        /// </summary>
        internal sealed class PanelGroupHolder
        {
            internal calneVo.ThreadSafeBool isBusy;
            internal DevComponents.DotNetBar.ExpandableSplitter splitter;
            internal DevComponents.DotNetBar.Controls.GroupPanel leftGroup;
            internal DevComponents.DotNetBar.Controls.GroupPanel rightGroup;

            internal PanelGroupHolder()
            {
            }
        }
    }
}
