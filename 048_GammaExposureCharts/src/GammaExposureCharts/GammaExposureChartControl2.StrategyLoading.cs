/*
 * Builds this chart control's legend, takes in a new strategy context, switches the panel's labels
 * on or off and reloads the expiry list. CustomizeLegend handles a legend event. It discards the
 * items the chart produced and rebuilds them from the chart's series, using the current strategy's
 * payoff template for text colours. Assigning Strategy always goes through ApplyStrategy. That
 * method moves the work to the UI thread, ignores an unchanged context and stores the new one.
 * When the context has a user-defined underlying, it also updates titles, marker formats and the
 * redraw flag before refreshing annotations. LoadExpiries fills ExpirySelections for the current
 * strategy's underlying.
 */
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using beeSettings;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#nullable enable

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl2 : AbstractPartControl
    {
        /// <summary>
        /// Legend event handler: if every guard passes, it rebuilds the event's legend items,
        /// adding one item for each series that passes the visibility check and whose legend name
        /// matches the event's legend.
        /// </summary>
        private void CustomizeLegend(object? sender, CustomizeLegendEventArgs? e)
        {
            try
            {
                // A null event, a missing legend item list, no strategy or no payoff template each
                // end the handler and leave the chart's own legend as it is.
                if (e == null)
                {
                    return;
                }

                if (CtlStrikes.GetLegendItems(e, 'ρ', 1021) == null)
                {
                    return;
                }

                if ((object?)strategy == null)
                {
                    return;
                }

                if (GammaExposureData.GetPayoffTemplate(strategy, 'Đ', 'ž') == null)
                {
                    return;
                }

                // From here the legend is rebuilt from scratch, so the existing items are cleared
                // before any new item is added.
                CtlStrikes.GetLegendItems(e, 'ʱ', 653).Clear();
                foreach (Series series in CtlTradingClassExpiry.GetChartSeries(chart, 'ë', 185))
                {
                    if (!CtlTradingClassExpiry.GetPointVisibleInLegend(series, 114, 20))
                    {
                        continue;
                    }

                    // A series whose legend name does not match the legend being built is skipped.
                    if (!GammaExposureData.AreStringsEqual(GammaExposurePanel.GetLegendName(e, 409, 469), CtlStrikes.GetSeriesLegendName(series, 358, 339), 527, 'ȉ'))
                    {
                        continue;
                    }

                    // The same legend text value becomes the item's tooltip and the text of its
                    // label cell.
                    object legendText = GammaExposureCalculator.GetLegendText(series, 308, 299);
                    LegendItem item = new();
                    IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyLegendGradient(item, IxroLio.GammaExposure.Views.CtlViewGammaExposure.ReadBackGradientStyle(series, 83, 108), 'ʆ', 737);
                    GammaExposurePanel.SetLegendHatchStyle(item, GammaExposurePanel.GetBackHatchStyle(series, 305, 273), 988, 945);
                    IxroLio.GammaExposure.Resources.CtlViewGammaExposure.ApplyLegendItemColors(item, CtlStrikes.GetPointColor(series, 682, 642), '£', 221);
                    IxroLio.GammaExposure.Resources.CtlViewGammaExposure.ApplyLegendItemColors(item, CtlStrikes.GetPointColor(series, 828, 789), 'î', 145);
                    GammaExposureCalculator.SetLegendBorderDashStyle(item, GammaExposureData.GetBorderDashStyle(series, '\u008A', 'ù'), 296, 'č');
                    IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyLegendMarkerBorder(item, GammaExposurePanel.GetMarkerMetric(series, 854, '̟'), 'Ŷ', 'č');
                    IxroLio.GammaExposure.Resources.CtlViewGammaExposure.ApplyLegendItemColors(item, CtlStrikes.GetPointColor(series, 149, 191), 'Ƃ', 258);

                    // A colour is assembled from three channel values, each read from a separately
                    // fetched point colour; the one color variable is reused and passed by ref for
                    // each read.
                    Color color = CtlStrikes.GetPointColor(series, 484, 463);
                    byte firstChannel = GammaExposureCalculator.GetColorChannel(ref color, 'Ŵ', 'Ģ');
                    color = CtlStrikes.GetPointColor(series, 943, 900);
                    byte secondChannel = GammaExposureCalculator.GetColorChannel(ref color, 'ö', '¡');
                    color = CtlStrikes.GetPointColor(series, 28, 55);
                    IxroLio.GammaExposure.Resources.CtlViewGammaExposure.ApplyLegendItemColors(item, GammaExposureData.CreateColor(firstChannel, secondChannel, GammaExposureCalculator.GetColorChannel(ref color, 'ͷ', '̯'), 'ɒ', 637), 'ƹ', 312);

                    GammaExposureData.SetLegendImageStyle(item, LegendImageStyle.Rectangle, 896, 1019);
                    item.MarkerBorderColor = CtlStrikes.GetPointColor(series, 151, 187);
                    item.MarkerBorderWidth = series.MarkerBorderWidth;
                    item.MarkerColor = series.MarkerColor;
                    item.MarkerImageTransparentColor = series.MarkerImageTransparentColor;
                    item.MarkerSize = series.MarkerSize;
                    item.MarkerStyle = series.MarkerStyle;
                    item.SeriesName = series.Name;
                    item.ToolTip = legendText as string;
                    // The symbol cell is added before the text cell, so each entry shows its
                    // series symbol to the left of its text.
                    item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleCenter);

                    LegendCell cell = new LegendCell
                    {
                        Alignment = ContentAlignment.MiddleLeft,
                        BackColor = Color.Transparent,
                        CellType = LegendCellType.Text,
                        Font = this.Font
                    };

                    // Disabled series get the template's grid colour instead of its foreground
                    // colour, which sets their text apart from enabled series.
                    if (series.Enabled)
                    {
                        cell.ForeColor = strategy.PayoffTemplate.ForegroundColor;
                    }
                    else
                    {
                        cell.ForeColor = strategy.PayoffTemplate.GridColor;
                    }

                    cell.Text = (string)legendText;
                    item.Cells.Add(cell);
                    item.SeparatorType = LegendSeparatorStyle.Line;
                    // The separator style is set to a line, but its transparent colour means no
                    // visible line is drawn.
                    item.SeparatorColor = Color.Transparent;
                    e.LegendItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failure here does not escape the
                // legend event, though a partly rebuilt legend can remain.
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Hidden from the property grid and designer serialization, so it is meant to be set at
        /// runtime; the setter calls ApplyStrategy instead of assigning the base property directly.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext? Strategy
        {
            get
            {
                var current = base.Strategy;
                return current;
            }
            set
            {
                ApplyStrategy(value);
            }
        }

        /// <summary>
        /// The value is stored as viewModel.IsPaused. Setting it applies the same flag to the
        /// status, title, hint and value labels and to the footer's visibility; setting it to false
        /// also clears the displayed values.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowPanel
        {
            get
            {
                return viewModel.IsPaused;
            }
            set
            {
                viewModel.IsPaused = value;
                CtlTradingClassExpiry.SetControlState(statusLabel, value, 'ŉ', 361);
                CtlTradingClassExpiry.SetControlState(viewModel.TitleLabel, value, 'c', 67);
                CtlTradingClassExpiry.SetControlState(viewModel.HintLabel, value, '²', 146);
                CtlTradingClassExpiry.SetControlState(viewModel.ValueLabel, value, 'Ǟ', 510);
                viewModel.FooterLabel.Visible = value;
                if (!value)
                {
                    ClearDisplayValues();
                }
            }
        }

        /// <summary>
        /// The state object carries this control and the context, so that RefreshContext can repeat
        /// the call later on the UI thread.
        /// </summary>
        private void ApplyStrategy(StrategyContext? context)
        {
            var state = new ChartUpdateState();
            state.owner = this;
            state.context = context;

            // Either control flag ends the call before anything is stored.
            if (IxroLio.GammaExposure.Resources.CtlViewGammaExposure.ReadControlFlag(this, 'ʰ', 755))
            {
                return;
            }

            if (IxroLio.GammaExposure.Resources.CtlViewGammaExposure.ReadControlFlag(this, '7', 115))
            {
                return;
            }

            // Off the UI thread, the work is forwarded through the invoke helper with
            // state.RefreshContext, and this call returns without changing anything itself.
            if (base.InvokeRequired)
            {
                CtlStrikes.InvokeOnControl(this, new MethodInvoker(state.RefreshContext), 895, '̤');
                return;
            }

            // A context that is the same reference as the current strategy returns early, so
            // assigning it again skips RefreshAnnotations too.
            if (state.context == (object?)strategy)
            {
                return;
            }

            base.Strategy = state.context;
            // Only a non-null context with a user-defined underlying updates the view. Titles 2
            // and 3 show only while dirty and while ShowLast or ShowDateTime, respectively, is on;
            // title 0 gets the security name.
            if (state.context != null && (object?)CtlStrikes.GetUserDefinedUnderlying(state.context, 'Ǆ', 461) != null)
            {
                viewModel.IsDirty = true;
                IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyToolStripItemState(viewModel.ContextMenuItem, viewModel.IsDirty, 718, 672);
                IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTitleVisible(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles(chart, 883, 827)[2], viewModel.IsDirty && Iceberg.Charts.ShowLast, 324, 321);
                IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTitleVisible(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles(chart, 807, 879)[3], viewModel.IsDirty && Iceberg.Charts.ShowDateTime, 276, 273);
                GammaExposureData.SetTitleText(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles(chart, 707, 651)[0], GammaExposureData.GetSecurityName(CtlStrikes.GetUserDefinedUnderlying(state.context, 'ω', 960), 64, 96), 480, 490);
                m_fullRedrawRequired = true;

                // Each marker that exists gets a format built from a prefix plus the underlying's
                // price decimal digits.
                if ((object?)spotMarker != null)
                {
                    spotMarker.Format = CtlStrikes.DecodeString(1028761976, null, 1) + strategy.UserDefinedMainUnderlying.PriceDecimalDigits;
                }

                if ((object?)NetPriceMarker != null)
                {
                    NetPriceMarker.Format = CtlStrikes.DecodeString(1028761982, null, 7) + strategy.UserDefinedMainUnderlying.PriceDecimalDigits;
                }
            }

            // Annotations are refreshed for every change that passes the checks, including a
            // change to a null context.
            RefreshAnnotations();
        }

        /// <summary>
        /// With no strategy, null is passed as the underlying. The call also writes lastUpdate and
        /// SelectedTradingClass through out parameters.
        /// </summary>
        private void LoadExpiries()
        {
            var expiries = GammaExposureByStrike.GetExpiries(strategy == null ? null : CtlStrikes.GetUserDefinedUnderlying(strategy, '˸', 752), out lastUpdate, out SelectedTradingClass, null);
            // The list is replaced only on a non-null result, so a null result keeps the previous
            // expiry selections.
            if (expiries != null)
            {
                ExpirySelections.Clear();
                ExpirySelections.AddRange(expiries);
            }
        }
    }
}
