/*
 * Refreshes a gamma exposure chart's header titles and its expiry selector, and keeps per-strike
 * data points on chart series. INT_FullRedraw resets title slots 2 and 3, then takes one of three
 * paths. With no strategy, or when a full recalculation is needed, it fills both titles with the
 * trading class and last-update text. When the strategy's underlying matches the ticker in
 * viewModel, it refreshes the same text. Otherwise it records the new ticker, reloads expiries and
 * rebuilds the expiry combo. INT_Redraw passes the underlying's price, or NaN, to the loader, and
 * UpsertPoint routes each strike to UpdatePointValue or SetPointTag, which store the same tuple
 * tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using calneVo;
using beeUI;

using beeHistoricalData;
using DataFeed;
using DevComponents.DotNetBar;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl2 : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Rebuilds the titles and, when the underlying changes, the expiry combo; every step sits
        /// inside one try so a failure is logged rather than thrown to the caller.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            // Widest measured expiry text in pixels; starting at 0 means the drop-down is widened
            // only when some item is wider than the combo itself.
            int maxWidth = 0;
            try
            {
                // Slot 2 first gets one of two resource texts, chosen by whether the context menu
                // item reports enabled, and is shown; the branches below may overwrite both.
                IxroLio.GammaExposure.Classes.GammaExposureData.SetTitleText<string, System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 353, 297))[2], IxroLio.GammaExposure.Resources.CtlStrikes.IsToolItemEnabled<System.Windows.Forms.ToolStripItem>(viewModel.ContextMenuItem, 236, 137) ? IxroLio.GammaExposure.Resources.CtlStrikes.GetResourceText09() : IxroLio.GammaExposure.Resources.CtlStrikes.GetResourceText08(), 740, 750);
                IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTitleVisible<System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 675, 747))[2], true, 582, 579);

                // Slot 3 is cleared up front so update text from an earlier redraw does not remain
                // on a path that sets nothing.
                IxroLio.GammaExposure.Classes.GammaExposureData.SetTitleText<string, System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 646, 718))[3], string.Empty, 549, 559);

                // The null test comes first, so NeedsFullRecalc is never called with a null
                // strategy.
                if (strategy == null || GammaExposurePanel.NeedsFullRecalc<galdaLio.Strategies.StrategyContext>(strategy, 83, 'G'))
                {
                    IxroLio.GammaExposure.Classes.GammaExposureData.SetTitleText<string, System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 423, 495))[2], IxroLio.GammaExposure.Classes.SyntheticGexEstimator.FormatText<string, object>(IxroLio.GammaExposure.Resources.CtlStrikes.GetResourceText05(), SelectedTradingClass, 176, 150), 844, 838);

                    // The last-update time is formatted from lastUpdate, passed by reference, and
                    // inserted into a resource template for slot 3.
                    IxroLio.GammaExposure.Classes.GammaExposureData.SetTitleText<string, System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 165, 237))[3], IxroLio.GammaExposure.Classes.SyntheticGexEstimator.FormatText<string, object>(IxroLio.GammaExposure.Resources.CtlStrikes.GetResourceText01(), GammaExposureCalculator.FormatDate<string>(ref lastUpdate, IxroLio.GammaExposure.Resources.CtlStrikes.DecodeString(1028762379, null, 0), 'ì', 131), 140, 170), 816, 826);

                    // Slot 2 is shown only when no loader is attached, the view model is dirty and
                    // the ShowLast setting is on; for example, an attached loader hides it
                    // whatever the other two values are.
                    IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTitleVisible<System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 617, 545))[2], viewModel.Loader == null && viewModel.IsDirty == true && beeSettings.Iceberg.Charts.ShowLast, 38, 35);
                    // Slot 3 takes its visibility from a value read back from slot 2, so the two
                    // titles appear and hide together; this must run after the line above.
                    IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTitleVisible<System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 16, 88))[3], IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadTitleVisible<System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 312, 368))[2], 788, '\u033A'), 748, 745);
                }
                else
                {
                    galdaLio.Underlyings.Underlying nullable = IxroLio.GammaExposure.Resources.CtlStrikes.GetUserDefinedUnderlying<galdaLio.Strategies.StrategyContext>(strategy, '\u001E', 23);
                    // Stays null when there is no user-defined underlying or when its security
                    // symbol is not a SymbolSelection.
                    string underlyingSecurityID = (nullable == null) ? null : IxroLio.GammaExposure.Classes.SyntheticGexEstimator.GetSecuritySymbol<galdaLio.Security>(nullable, '\u0090', 147) is DataFeed.SymbolSelection symbol ? GammaExposurePanel.GetSymbolIdentifier<DataFeed.SymbolSelection>(symbol, 208, '\u0081') : null;

                    // Same underlying as before: only the titles are refreshed, and expiries are
                    // not reloaded.
                    if (IxroLio.GammaExposure.Classes.GammaExposureData.AreStringsEqual<string, string>(underlyingSecurityID, viewModel.ticker, 942, 'Ω'))
                    {
                        IxroLio.GammaExposure.Classes.GammaExposureData.SetTitleText<string, System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 65, 9))[2], IxroLio.GammaExposure.Classes.SyntheticGexEstimator.FormatText<string, object>(IxroLio.GammaExposure.Resources.CtlStrikes.GetResourceText05(), SelectedTradingClass, 864, 838), 333, 327);
                        IxroLio.GammaExposure.Classes.GammaExposureData.SetTitleText<string, System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 605, 533))[3], IxroLio.GammaExposure.Classes.SyntheticGexEstimator.FormatText<string, object>(IxroLio.GammaExposure.Resources.CtlStrikes.GetResourceText01(), GammaExposureCalculator.FormatDate<string>(ref lastUpdate, IxroLio.GammaExposure.Resources.CtlStrikes.DecodeString(1028762381, null, 6), '\u008A', 229), 9, 47), 837, 847);
                        IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTitleVisible<System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 30, 86))[2], viewModel.Loader == null && viewModel.IsDirty == true && beeSettings.Iceberg.Charts.ShowLast, 113, 116);
                        IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTitleVisible<System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 457, 385))[3], IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadTitleVisible<System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 936, 992))[2], 61, '\u0013'), 702, 699);
                    }
                    else
                    {
                        // Storing the new ticker first means the next redraw with this underlying
                        // takes the cheaper branch above.
                        viewModel.ticker = underlyingSecurityID;
                        LoadExpiries();

                        // This comparison of lastUpdate with DateTime.MinValue decides between
                        // resetting slot 2's text and leaving the combo alone, or rebuilding the
                        // combo.
                        if (IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.IsDateComparison(lastUpdate, System.DateTime.MinValue, '͒', 883))
                        {
                            IxroLio.GammaExposure.Classes.GammaExposureData.SetTitleText<string, System.Windows.Forms.DataVisualization.Charting.Title>(((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 452, 396))[2], IxroLio.GammaExposure.Resources.CtlStrikes.IsToolItemEnabled<System.Windows.Forms.ToolStripItem>(viewModel.ContextMenuItem, 216, 189) ? IxroLio.GammaExposure.Resources.CtlStrikes.GetResourceText09() : IxroLio.GammaExposure.Resources.CtlStrikes.GetResourceText08(), 935, 941);
                            ((System.Collections.ObjectModel.Collection<System.Windows.Forms.DataVisualization.Charting.Title>)IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, 648, 704))[2].Visible = true;
                            // Slot 3 is emptied here directly through chart.Titles.
                            chart.Titles[3].Text = string.Empty;
                        }
                        else
                        {
                            // Repainting is suspended while the items are replaced; the matching
                            // EndUpdate sits in the finally block.
                            viewModel.ExpiryCombo.BeginUpdate();
                            viewModel.ExpiryCombo.Items.Clear();
                            // A leading resource-text entry with a null value is always added, so
                            // the rebuilt list is never empty.
                            viewModel.ExpiryCombo.Items.Add(new beeUI.ComboItem(IxroLio.GammaExposure.Resources.CtlStrikes.GetResourceText02(), null));

                            foreach (DataFeed.OptionChainTradingClassExpirySelection selection in ExpirySelections)
                            {
                                // Null selections are neither listed nor measured.
                                if (selection == null)
                                    continue;

                                viewModel.ExpiryCombo.Items.Add(selection);
                                // The text is measured with this control's font, which is not
                                // necessarily the combo's font.
                                System.Drawing.Size textSize = System.Windows.Forms.TextRenderer.MeasureText(selection.ToString(), this.Font);
                                maxWidth = System.Math.Max(maxWidth, textSize.Width);
                            }

                            // The drop-down starts at the combo's width and grows only for longer
                            // text. With width 120 and widest text 150, it becomes 150 + scroll
                            // bar width + 8; with widest text 100, it stays 120.
                            viewModel.ExpiryCombo.DropDownWidth = viewModel.ExpiryCombo.Width;
                            if (maxWidth > ((System.Windows.Forms.Control)viewModel.ExpiryCombo).Width)
                                ((System.Windows.Forms.ComboBox)viewModel.ExpiryCombo).DropDownWidth = maxWidth + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 8;

                            // After the leading entry the count is at least 1, so index 0, that
                            // entry, is selected.
                            if (viewModel.ExpiryCombo.Items.Count > 0)
                                viewModel.ExpiryCombo.SelectedIndex = 0;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged and swallowed, leaving the titles and combo in whatever state
                // was reached.
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Runs on every exit path, including after an exception, so the combo resumes
                // painting.
                viewModel.ExpiryCombo.EndUpdate();
            }
        }

        /// <summary>
        /// Recomputes gamma on the current loader; returns without doing anything when no loader is
        /// attached.
        /// </summary>
        protected override void INT_Redraw()
        {
            GammaExposureCalculator loader = viewModel.Loader;
            if (loader == null)
                return;

            galdaLio.Underlyings.Underlying underlying = strategy == null ? null : IxroLio.GammaExposure.Resources.CtlStrikes.GetUserDefinedUnderlying<galdaLio.Strategies.StrategyContext>(strategy, '̓', 795);
            double? price = underlying == null ? null : IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadSecurityPrice<galdaLio.Security>(underlying, 825, 798);
            // A missing strategy, underlying or price reaches ComputeGamma as double.NaN, never as
            // 0.
            loader.ComputeGamma(price.GetValueOrDefault(double.NaN));
        }

        /// <summary>
        /// Appends a new point at (strike, value) and tags it; returns early for a null series or
        /// when the strike check fails. The symbol argument is not read.
        /// </summary>
        private static void SetPointTag(System.Windows.Forms.DataVisualization.Charting.Series series, double strike, double value, DataFeed.SymbolSelection symbol)
        {
            if (series == null || !IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.IsInvalidPrice(strike, 823, '͌'))
                return;

            string formattedValue = IxroLio.GammaExposure.Resources.CtlViewGammaExposure.FormatScaled(value, 2, 1021, 903);
            // A negative index from AddDataPoint means no point to tag, so the method stops.
            int index = IxroLio.GammaExposure.Resources.CtlViewGammaExposure.AddDataPoint<System.Windows.Forms.DataVisualization.Charting.DataPointCollection>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetDataPoints<System.Windows.Forms.DataVisualization.Charting.Series>(series, 564, 552), strike, value, 'Ü', 132);
            if (index < 0)
                return;

            System.Windows.Forms.DataVisualization.Charting.DataPoint point = IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetDataPoints<System.Windows.Forms.DataVisualization.Charting.Series>(series, 734, 706)[index];
            if (point == null)
                return;

            // The strike text uses the invariant culture, so it does not change with the user's
            // locale, for example a decimal comma.
            string strikeText = strike.ToString(IxroLio.GammaExposure.Resources.CtlStrikes.DecodeString(1028761973, null, 8), IxroLio.GammaExposure.Classes.GammaExposureData.GetInvariantCulture('\u008F', 'Ø'));
            // The label joins the series name, a separator string and the value formatted by
            // FormatScaled.
            string label = series.Name + IxroLio.GammaExposure.Resources.CtlStrikes.DecodeString(1028762384, null, 3) + formattedValue;
            // The tag order is strike, value, label, strike text, the same layout UpdatePointValue
            // writes, so code reading Tag can rely on one shape.
            point.Tag = new System.Tuple<double, double, string, string>(strike, value, label, strikeText);
        }

        /// <summary>
        /// Linear scan that returns the first point whose X value minus strike, passed through
        /// ApplyMathOperation, is below double.Epsilon. It returns null for a null series, when a
        /// strike check fails, or when no point qualifies.
        /// </summary>
        private static System.Windows.Forms.DataVisualization.Charting.DataPoint FindNearestPoint(System.Windows.Forms.DataVisualization.Charting.Series series, double strike)
        {
            if (series == null) return null;

            if (IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.IsInvalidPrice(strike, 258, 'ž') || IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.IsInvalidPrice(strike, 56, 'B'))
                return null;

            foreach (System.Windows.Forms.DataVisualization.Charting.DataPoint point in IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetDataPoints<System.Windows.Forms.DataVisualization.Charting.Series>(series, 429, 433))
            {
                if (IxroLio.GammaExposure.Resources.CtlTradingClassExpiry.ApplyMathOperation(GammaExposureCalculator.GetXValue<System.Windows.Forms.DataVisualization.Charting.DataPoint>(point, 750, 657) - strike, 47, 21) < double.Epsilon)
                    return point as System.Windows.Forms.DataVisualization.Charting.DataPoint;
            }

            return null;
        }

        /// <summary>
        /// Rewrites an existing point in place; does nothing unless both series and point are
        /// non-null. The symbol argument is not read.
        /// </summary>
        private static void UpdatePointValue(System.Windows.Forms.DataVisualization.Charting.Series series, System.Windows.Forms.DataVisualization.Charting.DataPoint point, double strike, double value, DataFeed.SymbolSelection symbol)
        {
            if (series != null && point != null)
            {
                string formattedValue = IxroLio.GammaExposure.Resources.CtlViewGammaExposure.FormatScaled(value, 2, 823, 845);
                string strikeText = strike.ToString(IxroLio.GammaExposure.Resources.CtlStrikes.DecodeString(1028761983, null, 2), IxroLio.GammaExposure.Classes.GammaExposureData.GetInvariantCulture('ɳ', 'Ȥ'));
                // The label is built from the series' element name, a separator string and the
                // formatted value.
                string label = GammaExposureCalculator.BuildSaveDialogPath<string, string, string>(IxroLio.GammaExposure.Classes.GammaExposureData.GetElementName<System.Windows.Forms.DataVisualization.Charting.ChartNamedElement>(series, 50, 61), IxroLio.GammaExposure.Resources.CtlStrikes.DecodeString(1028762390, null, 5), formattedValue, 820, 848);
                point.Tag = new System.Tuple<System.Double, System.Double, System.String, System.String>(strike, value, label, strikeText);
                // Only the first Y value changes, so the point keeps its X position, the strike,
                // and its place in the series.
                point.YValues[0] = value;
            }
        }

        /// <summary>
        /// Updates the point FindNearestPoint matches for this strike, or appends a new one. A
        /// repeated strike therefore updates its point instead of adding a duplicate, as long as
        /// the match succeeds.
        /// </summary>
        private static void UpsertPoint(System.Windows.Forms.DataVisualization.Charting.Series series, double strike, double value, DataFeed.SymbolSelection symbol)
        {
            if (FindNearestPoint(series, strike) is System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint)
            {
                UpdatePointValue(series, dataPoint, strike, value, symbol);
            }
            else
            {
                SetPointTag(series, strike, value, symbol);
            }
        }
    }
}
