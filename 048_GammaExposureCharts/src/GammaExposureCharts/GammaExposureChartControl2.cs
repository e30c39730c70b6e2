using DevComponents.DotNetBar;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio.Strategies;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl2 : AbstractPartControl
    {
        #region Properties
        private static readonly Point OriginPoint;
        private readonly ThreadSafeObject<Point> SafePoint;
        private readonly ConcurrentDictionary<double, GammaExposureData> exposureCache;
        private readonly List<DataFeed.OptionChainTradingClassExpirySelection> ExpirySelections;
        private readonly ThreadSafeObject<ConcurrentDictionary<double, GammaExposureData>> SafeExposureByStrike;
        private DateTime lastUpdate;
        private string SelectedTradingClass;
        private List<double> strikeLevels;
        private beeUI.HorizontalValueMarker spotMarker;
        private beeUI.HorizontalValueMarker NetPriceMarker;
        private int RefreshCounter;
        private double ReferenceStrike;
        private int ColumnCount;

        private readonly VerticalLineAnnotation spotLine;
        private readonly VerticalLineAnnotation flipLine;
        private readonly VerticalLineAnnotation ForegroundLine;
        private readonly TextAnnotation NetPriceLabel;
        private readonly TextAnnotation NetPriceTag;
        private readonly TextAnnotation CallWallLabel;
        private readonly TextAnnotation PutWallLabel;
        private readonly TextAnnotation spotLabel;
        private EventHandler refreshHandler;
        private EventHandler RefreshHandler;
        private ToolStripMenuItem ExportMenuItem;
        private PanelEx ChartHost;
        private Chart chart;
        private ContextMenuStrip chartContextMenu;
        private ToolStripMenuItem ContextResetItem;
        private ToolStripMenuItem ContextSaveItem;
        private System.Windows.Forms.Label statusLabel;
        private CtlTradingClassExpiry.ChartPanelState viewModel;

        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        #endregion Properties

        #region SetUp and Refresh

        /// <summary>
        /// Recolours the chart from the strategy's payoff template: titles, series, vertical marker
        /// lines, price markers and text notes. It does nothing if there is no strategy or the
        /// template lookup returns null, so every later call can assume a template exists.
        /// </summary>
        public void RefreshAnnotations()
        {
            if (strategy is null || GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, '\u00fe', '\u0090') is null)
                return;

            Action<VerticalLineAnnotation, Color> applyLineColor = DelegateCache.Instance.ApplyVerticalLineStyle;
            Action<TextAnnotation, Color> applyTextColor = DelegateCache.Instance.ApplyTextAnnotationStyle;

            GammaExposureData.ApplyPayoffToChart<PayoffChartTemplate, Chart>(
                GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'ŕ', 'Ļ'), chart, 851, 782);

            // Every non-null title first gets the selected template colour at alpha 64. The next
            // statement then overrides title 1 with the full colour, so reordering these two steps
            // would leave title 1 faded.
            foreach (Title title in (Collection<Title>)CtlViewGammaExposure.GetTitles<Chart>(chart, 452, 396))
            {
                if (title != null)
                    CtlTradingClassExpiry.SetTitleForeColor<Title>(title,
                        GammaExposurePanel.ColorWithAlpha(64,
                            SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                                GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'Ǘ', 'ƹ'), 203, 253), 621, 526),
                        292, 276);
            }

            // This indexes title 1 directly, so the chart must hold at least two titles or this
            // line throws.
            CtlTradingClassExpiry.SetTitleForeColor<Title>(((Collection<Title>)CtlViewGammaExposure.GetTitles<Chart>(chart, 57, 113))[1],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, '>', 'P'), 757, 707), 61, 13);

            // Each series in 0 to 3 is reached twice in this block. Because the same helper is
            // called on the same series, the later call for that index decides the final colour
            // when both write the same property.
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, 'ί', 1021))[0],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, '÷', '\u0099'), 1011, 964), 865, 786);
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, 'Ϊ', 1016))[0],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'ΰ', 'Ϟ'), 230, 222), 410, 494);
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, '̪', 888))[1],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, '̄', 'ͪ'), 249, 192), 78, 61);
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, '\n', 88))[1],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, '˧', 'ʉ'), 246, 204), 289, 341);
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, 'Ĩ', 378))[2],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'Α', 'Ͽ'), 662, 685), 473, 426);
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, 'ɒ', 512))[2],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'Ε', 'ϻ'), 671, 675), 261, 369);
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, 'ž', 300))[3],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'm', '\u0003'), 1015, 970), 617, 538);
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, 'ɲ', 544))[3],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'ɔ', 'Ⱥ'), 58, 4), 438, 450);

            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, 'Ī', 376))[0],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, '̻', '͕'), 61, 10), 154, 239);
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, 'Ƹ', 490))[1],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, '©', 'Ç'), 639, 582), 657, 740);
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, 'ʭ', 767))[2],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'ū', 'ą'), 379, 320), 336, 293);
            CtlTradingClassExpiry.SetDataPointColor<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, ')', 123))[3],
                SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                    GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'ʿ', 'ˑ'), 337, 364), 837, 816);

            // The vertical-centre back gradient is applied only to series 3. Series 0 to 2 keep
            // whatever gradient they already had.
            GammaExposurePanel.SetDataPointBackGradient<DataPointCustomProperties>(((Collection<Series>)CtlTradingClassExpiry.GetChartSeries<Chart>(chart, 'c', 49))[3],
                GradientStyle.VerticalCenter, 185, 226);

            applyLineColor(viewModel.CallLine, SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'χ', 'Ω'), 413, 418));
            applyLineColor(spotLine, SyntheticGexEstimator.SelectChartColor<PayoffChartTemplate>(
                GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'Ŷ', 'Ę'), 515, 572));
            // From here on, colours come straight from named template members. Underlying net
            // price covers the put line, the flip line and the net price label and tag. Underlying
            // last covers the call and put labels.
            applyLineColor(viewModel.PutLine, GammaExposureData.GetPayoffTemplate<StrategyContext>(strategy, 'l', '\u0002').GexUnderlyingNetPrice);
            applyLineColor(flipLine, strategy.PayoffTemplate.GexUnderlyingNetPrice);
            applyTextColor(viewModel.CallLabel, strategy.PayoffTemplate.GexUnderlyingLast);
            applyTextColor(viewModel.PutLabel, strategy.PayoffTemplate.GexUnderlyingLast);
            applyTextColor(NetPriceLabel, strategy.PayoffTemplate.GexUnderlyingNetPrice);
            applyTextColor(NetPriceTag, strategy.PayoffTemplate.GexUnderlyingNetPrice);

            // The price markers may not exist yet, so each is recoloured only when it is set. Both
            // follow the same template colours as their matching lines and labels.
            if (spotMarker != null)
                spotMarker.BackgroundColor = strategy.PayoffTemplate.GexUnderlyingLast;

            if (NetPriceMarker != null)
                NetPriceMarker.BackgroundColor = strategy.PayoffTemplate.GexUnderlyingNetPrice;

            // The status label is always set to red and does not follow the template.
            statusLabel.ForeColor = Color.Red;
            // These four labels take their colour from the secondary back colour of series 0 to 3
            // with alpha forced to 255. That only works because the series calls above have
            // already run, so this block must stay after them. The chart also needs at least four
            // series, or the indexer throws.
            viewModel.TitleLabel.ForeColor = Color.FromArgb(255, chart.Series[0].BackSecondaryColor);
            viewModel.HintLabel.ForeColor = Color.FromArgb(255, chart.Series[1].BackSecondaryColor);
            viewModel.ValueLabel.ForeColor = Color.FromArgb(255, chart.Series[2].BackSecondaryColor);
            viewModel.FooterLabel.ForeColor = Color.FromArgb(255, chart.Series[3].BackSecondaryColor);

            // The foreground line and the view model's spot line use the template foreground
            // colour at alpha 128 (half opacity), so they stay fainter than the coloured level
            // lines drawn over the same area.
            applyLineColor(ForegroundLine, Color.FromArgb(128, strategy.PayoffTemplate.ForegroundColor));
            applyLineColor(viewModel.SpotLine, Color.FromArgb(128, strategy.PayoffTemplate.ForegroundColor));
            // The upper, lower and flip lines in the view model use the call wall, put wall and
            // gamma flip colours. The matching text notes below use the same colours, so a line
            // and its label always agree.
            applyLineColor(viewModel.UpperLine, strategy.PayoffTemplate.GexCallWall);
            applyLineColor(viewModel.LowerLine, strategy.PayoffTemplate.GexPutWall);
            applyLineColor(viewModel.FlipLine, strategy.PayoffTemplate.GexGammaFlip);

            applyTextColor(CallWallLabel, strategy.PayoffTemplate.GexCallWall);
            applyTextColor(PutWallLabel, strategy.PayoffTemplate.GexPutWall);
            // The spot label takes the gamma flip colour, not the underlying-last colour used for
            // the spot marker.
            applyTextColor(spotLabel, strategy.PayoffTemplate.GexGammaFlip);
        }
        #endregion
    }
}
