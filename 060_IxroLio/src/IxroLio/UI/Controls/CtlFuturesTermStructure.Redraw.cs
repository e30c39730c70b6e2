/*
 * Redraws a futures term-structure chart and handles its controls' events. INT_Redraw clears
 * priceSeries and adds one point per symbol in chartHost.AllSymbols, ordered by ResolveDate and
 * then by descending ComputeNotional. When chartHost.HistoryPoints is non-empty, it first filters
 * the symbols against those points. Each point gets a tick-derived price, a date label, a colour
 * and a label showing the price and its percent change against the value of the security from
 * SelectUnderlying. ReleaseSymbolSubscriptions unsubscribes and clears every symbol before
 * BuildTermStructure refills them, and the click handler opens a file when the fourth title is
 * clicked.
 */
namespace IxroLio.UI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using App.OptionStrategyEditors;
    using calneVo;
    using galdaLio;
    using DataFeed;
    using IxroLio.UI.Controls.Parts;
    using IxroLio.UI.Forms.Portfolio;
    using IxroLio.UI.Forms.Securities;

    public sealed partial class CtlFuturesTermStructure : AbstractPartControl
    {
        #region Protected overrides

        protected override void INT_Redraw()
        {
            // With no strategy or no underlying, the chart is reset rather than drawn: NaN bounds
            // return the axes to automatic scaling, and a negative-infinity offset moves the strip
            // line off any visible axis range.
            if (strategy == null || frmSelectOptions.SelectUnderlying(strategy, 'Ƹ', 479) == null)
            {
                CtlStrategyPropertiesHorizontal.GetChartAxis(chartHost.Chart.ChartAreas[0], 1003, 930).LabelStyle.Format = string.Empty;
                CtlStrategyPropertiesHorizontal.GetChartAxis(chartHost.Chart.ChartAreas[0], 271, 326).Minimum = double.NaN;
                CtlStrategyPropertiesHorizontal.GetChartAxis(chartHost.Chart.ChartAreas[0], 481, 424).Maximum = double.NaN;

                expiryStripLine.Text = string.Empty;
                expiryStripLine.IntervalOffset = double.NegativeInfinity;
                return;
            }

            var is_fut = CtlStrategyGreeksChart.GetSecurityType(frmSelectOptions.SelectUnderlying(strategy, 's', 20), 26, 71) == SecurityType.UNDERLYING_FUTURE;
            var udu_price_t = CtlStrategyPropertiesHorizontal.GetSecurityValue(frmSelectOptions.SelectUnderlying(strategy, 'ά', 971), 294, 'Ő');

            chartHost.Chart.Titles[1].Text = DividendsForm.GetSecurityName(frmSelectOptions.SelectUnderlying(strategy, '·', 208), 'Ȳ', 'ɧ');

            // Updates stay suspended for the whole loop, and ResumeUpdates sits after it, so the
            // many continue branches cannot skip the resume. Clearing first stops points from a
            // previous redraw from piling up.
            priceSeries.Points.SuspendUpdates();
            priceSeries.Points.Clear();

            foreach (var sym_sel in chartHost.AllSymbols.OrderBy(SortSelectors.Instance.ResolveDate).ThenByDescending(SortSelectors.Instance.ComputeNotional))
            {
                if (sym_sel == null)
                    continue;

                // The history filter applies only when points exist; a null or empty list lets
                // every non-null symbol through.
                if (chartHost.HistoryPoints != null && chartHost.HistoryPoints.Count > 0)
                {
                    bool is_listed_t = false;

                    foreach (Tuple<string, DateTime, double> hist_t in chartHost.HistoryPoints)
                    {
                        if (hist_t == null)
                            continue;

                        if (!FrmAnalysisOutputSetup.AreStringsEqual(hist_t.Item1, sym_sel.TradingClass, 627, 'ə'))
                            continue;

                        if (hist_t.Item2 != CtlDailyRealizedGeneric.GetEffectiveExpiry(sym_sel, 357, 294))
                            continue;

                        // A symbol matches only when trading class, effective expiry and value all
                        // agree. With PointValue 10 and LotSize 5, only a history value of exactly
                        // 50 matches, because the epsilon tolerance is effectively exact equality.
                        if (Math.Abs(hist_t.Item3 - sym_sel.PointValue * sym_sel.LotSize) < double.Epsilon)
                        {
                            is_listed_t = true;
                            break;
                        }
                    }

                    if (!is_listed_t)
                        continue;
                }

                var tick_t = OptionStrategyEditor.GetCurrentTick(sym_sel, 389, 419);

                if (tick_t == null)
                    continue;

                // Futures prefer the bid/ask average and other types prefer the last price. If the
                // first choice is invalid, the other is tried, and the symbol is dropped only when
                // both fail.
                var price_close_t = is_fut
                    ? OptionStrategyEditor.GetBidAskAverage(tick_t, 617, 598)
                    : IxroLio.UI.Resources.frmEditDividends.GetTickLastPrice(tick_t, 973, 899);

                if (!IxroLio.UI.Resources.frmEditDividends.IsValidPriceValue(price_close_t, 161, 221))
                {
                    price_close_t = is_fut
                        ? IxroLio.UI.Resources.frmEditDividends.GetTickLastPrice(tick_t, 749, 675)
                        : OptionStrategyEditor.GetBidAskAverage(tick_t, 463, 496);

                    if (!IxroLio.UI.Resources.frmEditDividends.IsValidPriceValue(price_close_t, 832, 828))
                        continue;
                }

                // AddY returns the new point's index, and the range check guards the indexer on
                // the next lines.
                int ds_i_t = priceSeries.Points.AddY(price_close_t);

                if (ds_i_t < 0
                    || ds_i_t >= priceSeries.Points.Count)
                    continue;

                var ds_dp_t = priceSeries.Points[ds_i_t];

                if (ds_dp_t == null)
                    continue;

                var expiry_t = CtlDailyRealizedGeneric.GetEffectiveExpiry(sym_sel, 169, 234);
                IxroLio.UI.Resources.frmEditDividends.SetDataPointLabel(ds_dp_t, IxroLio.UI.Resources.ctlStrategyMixedLegs.FormatDate(ref expiry_t, CtlDailyRealizedGeneric.DecodeString(8, null, null, 823595943), 'Į', 355), '\u0323', 770);
                IxroLio.UI.Resources.ctlEditOptionGeneral.SetPointColors(ds_dp_t, chartHost.ChartColor, 12, 'P');

                // The number of decimals comes from the symbol's minimum tick at this price. A
                // tick of 0.05 gives 2 digits, so the format becomes the LookupText prefix
                // followed by "00".
                var digits_t = IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.DecimalDigitsOf(FrmAnalysisOutputSetup.GetMinimumTick(sym_sel, price_close_t, '˦', 'ʝ'), 98, '<');
                var price_format_t = digits_t > 0
                    ? UnderlyingEditor.LookupText(null, 351886390, 4, null) + new string('0', digits_t)
                    : CtlPortfolioHistoryDataChart.DecodeString(31, 26, 1119915182, 0);
                // Percent change relative to the underlying value: a price of 105 against 100
                // gives 5, and 95 gives -5. An underlying value of zero makes the double division
                // produce infinity or NaN, and no exception is thrown.
                var change_pct_t = price_close_t * 100d / udu_price_t - 100d;

                ds_dp_t.Label = string.Format(IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246711, 0L, 8, 6),
                    price_close_t.ToString(price_format_t, CultureInfo.InvariantCulture),
                    change_pct_t.ToString(IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246443, 7L, 6, 3), CultureInfo.InvariantCulture));
                ds_dp_t.IsValueShownAsLabel = true;
            }

            // The strip line marks the underlying value on the axis, labelled with the formatted
            // Last property of the user-defined main underlying.
            expiryStripLine.IntervalOffset = udu_price_t;
            expiryStripLine.Text = (string)((Security)strategy.UserDefinedMainUnderlying).FormattedPropertiesMap[Security.Properties.Last].Invoke();

            priceSeries.Points.ResumeUpdates();

            // Titles 2 and 3 appear only when no point survived the filters, and they are hidden
            // otherwise.
            if (priceSeries.Points.Count >= 1)
            {
                chartHost.Chart.Titles[2].Visible = false;
                chartHost.Chart.Titles[3].Visible = false;
            }

            else
            {
                chartHost.Chart.Titles[2].Visible = true;
                chartHost.Chart.Titles[3].Visible = true;
            }

            RefreshAxisScale();
        }

        /// <summary>
        /// The base full redraw runs before this control's own point rebuild.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            base.INT_FullRedraw();
            INT_Redraw();
        }

        #endregion Protected overrides

        #region Interface event handlers

        void ReleaseSymbolSubscriptions(object sender, EventArgs e)
        {
            // A blank or non-string selection leaves the current symbols and subscriptions
            // untouched.
            var item_t = expiryComboBox.SelectedItem as string;

            if (OptionStrategyEditor.IsBlank(item_t, 333, 'ś'))
                return;

            chartHost.HistoryPoints.Clear();

            // Each symbol is unsubscribed before AllSymbols is cleared, because the list is the
            // only reference used here to reach the feeds. Symbols without a feed are skipped.
            foreach (var t in chartHost.AllSymbols)
            {
                var feed_t = DividendsEditor.GetDataFeed(t, 734, 752);

                if (feed_t == null)
                    continue;

                feed_t.UnSubscribe(t);
            }

            chartHost.AllSymbols.Clear();
            // The term structure is rebuilt for the newly selected item from an empty symbol list.
            BuildTermStructure(item_t);
        }

        void OnChartMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Any left click cancels dragging and resets the item index and total to -1 before the
            // hit test, whatever is clicked.
            isDragging = false;
            chartHost.ItemIndex = -1;
            chartHost.ItemTotal = -1;

            object rst = chartHost.Chart.HitTest(e.X, e.Y);

            if (rst is HitTestResult)
            {
                switch (((HitTestResult)rst).ChartElementType)
                {
                    case ChartElementType.Title:
                        var title_t = ((HitTestResult)rst).Object as Title;

                        if (title_t is Title)
                        {
                            // Only the fourth title reacts. The file chosen depends on whether the
                            // current language is simplified Chinese, and the relative file name
                            // is passed straight to Process.Start.
                            if ((Title)title_t == chartHost.Chart.Titles[3])
                            {
                                if (LanguageSettings.CurrentLanguageID == LanguageSettings.Language.zh_CHS)
                                    Process.Start("DemoChartStructure.pptx");

                                else
                                    Process.Start("DemoChartStructure_en.pptx");
                            }
                        }

                        break;
                }
            }
        }

        void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            // The save item is offered only while a strategy is set.
            chartHost.SaveMenuItem.Visible = strategy != null;
        }

        void RaiseSelectionChanged(object sender, EventArgs e)
        {
            // Forwards the change with this control as sender, and does nothing when no handler is
            // attached.
            chartHost.ChangedHandler?.Invoke(this, EventArgs.Empty);
        }

        #endregion Interface event handlers
    }
}
