/*
 * Pushes the colors and overlay flags of a chart template onto this control, its chart, its strip
 * lines and its labels, and does nothing when the template is null. A few colors are read first
 * and kept in chartContext and the gridColor and accentColor fields. Later steps reuse the label,
 * down and grid colors: for rising and falling bars, the value hint label and the label
 * foregrounds. Panel tints are blended from the current canvas color, not from the template. The
 * call ends by restoring the template's last time frame when one is stored.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using galdaLio.Strategies;

using IxroLio.UI;
using Support;
using PayoffForms = IxroLio.Payoff.Forms;
using PayoffResources = IxroLio.Payoff.Resources;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        #region Template / custom color sets

        /// <summary>
        /// Applies the given template to this Control.
        /// </summary>
        /// <param name="template">template to apply</param>
        public void ApplyTemplate(PayoffChartTemplate template)
        {
            double openValue, closeValue;
            double referenceValue, currentValue;
            Color blendedColor;

            // exit when template doesn't exist
            if (template == null) return;

            // applying the visual settings
            PayoffSettingsControl.ApplyTemplateToChart<PayoffChartTemplate, Chart>(template, chart, 855, 'ͼ');

            // These shared colors must be set before the bar loop and the label section, which
            // read LabelColor, DisabledLabelColor, DownColor and gridColor instead of asking the
            // template again.
            chartContext.LabelColor = PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'ț', 'ȅ');
            chartContext.DisabledLabelColor = PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 37, 'E');
            gridColor = ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 734, 720);
            chartContext.DownColor = PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, '\u0007', '&');
            chartContext.PendingSeriesColor = PayoffResources.ctlSimplePayoff.MakeColorFromArgb(255, ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 727, 728), 66, 'f');
            chartContext.HiddenSeriesColor = PayoffResources.ctlSimplePayoff.MakeColorFromArgb(255, PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'Ζ', 'Ί'), 192, 'ä');
            accentColor = PayoffResources.ctlSimplePayoff.MakeColorFromArgb(255, ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 141, 132), 214, 'ò');
            chartContext.HighlightColor = PayoffResources.ctlSimplePayoff.MakeColorFromArgb(255, PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'ȕ', 'Ȉ'), 791, '̳');

            // Each flag is true only when the overlay value read here equals its own enum member.
            // The three reads are separate, so each flag is decided independently of the other
            // two.
            DpdEnabled = PayoffForms.ctlPayoffTemplateGammaExposure.GetCrossedOverlay<PayoffChartTemplate>(template, '͉', 876) == PayoffChartTemplate.VerticalOverlay.DPD;
            OIEnabled = PayoffForms.ctlPayoffTemplateGammaExposure.GetCrossedOverlay<PayoffChartTemplate>(template, 'ɥ', 576) == PayoffChartTemplate.VerticalOverlay.OpenInterest;
            GexEnabled = PayoffForms.ctlPayoffTemplateGammaExposure.GetCrossedOverlay<PayoffChartTemplate>(template, 'Ø', 253) == PayoffChartTemplate.VerticalOverlay.GammaExposure;

            // The primary series is switched by a display flag and the secondary by a bool option,
            // both read from the template.
            ColorSettingsControl.SetSeriesEnabled<Series>(chartState.PrimarySeries, PayoffColorSettingsPanel.GetDisplayFlag<PayoffChartTemplate>(template, 'Ć', 'œ'), 718, 684);
            ColorSettingsControl.SetSeriesEnabled<Series>(chartState.SecondarySeries, PayoffColorSettingsPanel.GetBoolOption<PayoffChartTemplate>(template, 'Ǻ', 400), 56, 90);

            // rising and falling bars
            foreach (DataPoint point in (Collection<DataPoint>)ColorSettingsPanel.GetSeriesPoints<Series>(seriesState.callSeries, 539, 537))
            {
                // Points without Y values, or with fewer than four, are skipped. This guard keeps
                // the reads at indexes 2 and 3 from going out of range.
                if (point == null) continue;
                if (PayoffTemplateControl.GetYValues<DataPoint>(point, 54, '\u0017') == null) continue;
                if (PayoffTemplateControl.GetYValues<DataPoint>(point, 461, 'Ǭ').Length < 4) continue;
                // Index 2 is used as the open value and index 3 as the close value.
                openValue = PayoffTemplateControl.GetYValues<DataPoint>(point, 244, 'Õ')[2];
                closeValue = PayoffTemplateControl.GetYValues<DataPoint>(point, 741, '˄')[3];
                // The comparison is strict, so a flat bar counts as falling. With open 10 and
                // close 12 the fill is gridColor; with open 12 and close 12, or close 11, it is
                // DownColor.
                if (closeValue > openValue)
                {
                    SetDataPointColors<DataPointCustomProperties>(point, gridColor, 'ȃ', 515);
                }
                else
                {
                    SetDataPointColors<DataPointCustomProperties>(point, chartContext.DownColor, 'Ɲ', 413);
                }
                // The border color is read from the point after its fill has been set, so it comes
                // from the point's state as it stands after this step.
                SetDataPointBorderColors<DataPointCustomProperties>(point, ColorSettingsPanel.GetPointColor<DataPointCustomProperties>(point, 991, 'π'), 113, 12);
            }

            foreach (Series item in seriesState.PendingSeries)
            {
                // The border uses the shared pending color with 255 as the first argument. The
                // fill is rebuilt from the series' own point color with 128 there instead, so the
                // fill changes on each call and is not taken from the template.
                SetDataPointBorderColors<DataPointCustomProperties>(item, PayoffResources.ctlSimplePayoff.MakeColorFromArgb(255, chartContext.PendingSeriesColor, 625, 'ɕ'), 941, 976);
                SetDataPointColors<DataPointCustomProperties>(item, PayoffResources.ctlSimplePayoff.MakeColorFromArgb(128, ColorSettingsPanel.GetPointColor<DataPointCustomProperties>(item, 401, 'Ʊ'), 704, 'ˤ'), 'ɔ', 596);
            }
            foreach (Series item in seriesState.HiddenSeries)
            {
                // Hidden series follow the same pattern as pending series, with the shared hidden
                // color for the border.
                SetDataPointBorderColors<DataPointCustomProperties>(item, PayoffResources.ctlSimplePayoff.MakeColorFromArgb(255, chartContext.HiddenSeriesColor, 21, '1'), 124, 1);
                SetDataPointColors<DataPointCustomProperties>(item, PayoffResources.ctlSimplePayoff.MakeColorFromArgb(128, ColorSettingsPanel.GetPointColor<DataPointCustomProperties>(item, 593, 'ɱ'), 552, 'Ȍ'), 'ͮ', 878);
            }

            // These series-state strip lines each take one color straight from the template, and
            // none depends on another.
            seriesState.priceLine.BorderColor = ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 779, 795);
            seriesState.zeroLine.BorderColor = PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 625, 'Ȑ');
            seriesState.breakEvenLine.BorderColor = PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 909, 'Ϭ');
            seriesState.profitLine.BorderColor = ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 490, 507);
            seriesState.lossLine.BorderColor = ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 664, 649);
            seriesState.maxLossLine.BorderColor = PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, '̀', '̢');
            seriesState.maxProfitLine.BorderColor = PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'Ɛ', 'Ʋ');
            seriesState.currentLine.BorderColor = PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 950, 'ϔ');
            seriesState.expiryLine.BorderColor = PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 409, 'ǻ');
            // The title color passes 32 as the first argument, the smallest value used in this
            // method, against 255 for the series borders.
            ColorSettingsPanel.SetTitleForeColor<Title>(seriesState.chartTitle, PayoffResources.ctlSimplePayoff.MakeColorFromArgb(32, PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'ʷ', 'ʩ'), 451, 'ǧ'), 172, 236);
            SetDataPointColors<DataPointCustomProperties>(seriesState.putSeries, PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'Ǩ', 'Ƕ'), 'û', 251);
            SetDataPointBorderColors<DataPointCustomProperties>(seriesState.putSeries, PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'Ò', 'Ì'), 583, 570);

            chartState.CursorLine.BorderColor = ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 67, 83);
            chartState.BreakEvenUpper.BorderColor = PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 527, 'ɮ');
            chartState.ZeroLine.BorderColor = PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 881, '̐');
            chartState.UpperBand.BorderColor = ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 138, 155);
            chartState.LowerBand.BorderColor = ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 837, 852);
            chartState.SpotLine.BorderColor = PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'π', 'Ϣ');
            chartState.ExpiryLine.BorderColor = PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'ʅ', 'ʧ');
            chartState.TargetLine.BorderColor = PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 997, '·');
            chartState.StopLine.BorderColor = PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 130, 'à');
            chartState.UpperLimit.BorderColor = PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'ɢ', 'Ɂ');
            chartState.LowerLimit.BorderColor = PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'É', 'ê');
            ColorSettingsPanel.SetTitleForeColor<Title>(chartState.ChartTitle, PayoffResources.ctlSimplePayoff.MakeColorFromArgb(32, PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'Ɗ', 'Ɣ'), 906, 'ή'), 329, 265);
            // The primary and secondary series colors must be set here, before the two strip lines
            // below copy from them.
            SetDataPointBorderColors<DataPointCustomProperties>(chartState.PrimarySeries, ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 422, 436), 714, 695);
            SetDataPointColors<DataPointCustomProperties>(chartState.PrimarySeries, ColorSettingsPanel.GetTemplateColor<PayoffChartTemplate>(template, 925, 911), 'ȓ', 531);
            SetDataPointBorderColors<DataPointCustomProperties>(chartState.SecondarySeries, PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 138, 'é'), 811, 854);
            SetDataPointColors<DataPointCustomProperties>(chartState.SecondarySeries, PayoffForms.ctlPortfolioHistoryDataColors.GetTemplateColor<PayoffChartTemplate>(template, 448, 'ƣ'), 'ɓ', 595);
            // The break-even and profit lines copy both the color and the border width of the
            // primary and secondary series. Moving these lines above the series assignments would
            // give them the series' earlier colors instead.
            chartState.BreakEvenLine.BorderColor = ColorSettingsPanel.GetPointColor<DataPointCustomProperties>(chartState.PrimarySeries, 390, 'Ʀ');
            chartState.ProfitLine.BorderColor = ColorSettingsPanel.GetPointColor<DataPointCustomProperties>(chartState.SecondarySeries, 520, 'Ȩ');
            OpenInterestPayoffPanel.SetStripLineBorderWidth<StripLine>(chartState.BreakEvenLine, PayoffTemplateSettings.GetBorderWidth<DataPointCustomProperties>(chartState.PrimarySeries, 277, 351), 100, 'i');
            OpenInterestPayoffPanel.SetStripLineBorderWidth<StripLine>(chartState.ProfitLine, PayoffTemplateSettings.GetBorderWidth<DataPointCustomProperties>(chartState.SecondarySeries, 773, 847), 355, 'Ů');
            chartState.BreakEvenLower.BorderColor = PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, 'ɰ', 'ɮ');

            // labels
            chartContext.TitleControl.BackColor = PayoffResources.ctlSimplePayoff.GetPayoffChartColor<PayoffChartTemplate>(template, '˸', '˜');
            // All these labels share the single LabelColor read from the template, so one template
            // value recolors the whole group.
            chartContext.InfoLabelOne.ForeColor = chartContext.LabelColor;
            chartContext.InfoLabelTwo.ForeColor = chartContext.LabelColor;
            titleLabel.ForeColor = chartContext.LabelColor;
            chartContext.InfoLabelThree.ForeColor = chartContext.LabelColor;
            captionLabel.ForeColor = chartContext.LabelColor;
            lossLabel.ForeColor = chartContext.LabelColor;
            riskLabel.ForeColor = chartContext.LabelColor;
            footerLabel2.ForeColor = chartContext.LabelColor;
            chartContext.InfoLabelFour.ForeColor = chartContext.LabelColor;
            titleLabel2.ForeColor = chartContext.LabelColor;
            chartContext.FooterLabel.ForeColor = chartContext.LabelColor;
            rewardLabel.ForeColor = chartContext.LabelColor;
            dpdValueLabel.ForeColor = chartContext.LabelColor;

            // Both numbers are kept in the label Tag properties and converted to double here, so
            // this comparison only means something once those Tags have been filled.
            referenceValue = calneVo.Extensions.ConvertToDouble(chartContext.FooterLabel.Tag);
            currentValue = calneVo.Extensions.ConvertToDouble(chartContext.HintLabel.Tag);
            // No difference can be smaller than double.Epsilon except zero, so this branch runs
            // only when the two values are exactly equal. With reference 5 and current 3 the hint
            // turns DownColor; with reference 3 and current 5 it turns gridColor.
            if (Math.Abs(referenceValue - currentValue) < double.Epsilon)
            {
                chartContext.HintLabel.ForeColor = chartContext.LabelColor;
            }
            else if (referenceValue > currentValue)
            {
                chartContext.HintLabel.ForeColor = chartContext.DownColor;
            }
            else
            {
                chartContext.HintLabel.ForeColor = gridColor;
            }

            maxLabel.ForeColor = chartContext.LabelColor;
            ApplyLabelColor(chartContext.TitleLabel);
            ApplyLabelColor(chartContext.SubtitleLabel);
            ApplyLabelColor(statusLabel3);

            // overlay color swatches
            chartContext.CrossedCallColorBox.BackColor = template.Crossed_DPD_OI_CallColor;
            chartContext.CrossedPutColorBox.BackColor = template.Crossed_DPD_OI_PutColor;
            chartContext.LeftPanel.BackColor = template.OpenInterestCallSecondaryColor;
            chartContext.RightPanel.BackColor = template.OpenInterestPutSecondaryColor;
            axisPanel.BackColor = template.GexCallSecondaryColor;
            chartPanel.BackColor = template.GexPutSecondaryColor;
            legendPanel.BackColor = template.GexNetSecondaryColor;
            hintLabel.ForeColor = chartContext.LabelColor;
            chartContext.FirstCaption.ForeColor = chartContext.LabelColor;
            footerLabel.ForeColor = chartContext.LabelColor;
            captionLabelThree.ForeColor = template.Crossed_DPD_OI_CallColor;
            captionLabelFour.ForeColor = template.Crossed_DPD_OI_PutColor;
            chartContext.FourthCaption.ForeColor = template.OpenInterestCallSecondaryColor;
            priceLabel.ForeColor = template.OpenInterestPutSecondaryColor;
            chartContext.SecondCaption.ForeColor = template.GexCallSecondaryColor;
            chartContext.ThirdCaption.ForeColor = template.GexPutSecondaryColor;
            captionLabelOne.ForeColor = template.GexNetSecondaryColor;
            bottomPanel.BackColor = template.GexAggColor;

            // panel tints blended from the canvas color
            blendedColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // Each channel is (127 × canvas + 128 × lime) / 255 with integer division. Because the
            // weights add up to 255, the result stays between 0 and 255. For a white canvas this
            // gives (127, 255, 127). Color.FromArgb with three arguments yields an opaque color.
            blendedColor = Color.FromArgb(
                (127 * blendedColor.R + 128 * Color.Lime.R) / 255,
                (127 * blendedColor.G + 128 * Color.Lime.G) / 255,
                (127 * blendedColor.B + 128 * Color.Lime.B) / 255);
            chartContext.SidePanel.BackColor = blendedColor;

            // The canvas color is read again because blendedColor now holds the green blend. For a
            // white canvas the red blend comes out as (255, 127, 127).
            blendedColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            blendedColor = Color.FromArgb(
                (127 * blendedColor.R + 128 * Color.Red.R) / 255,
                (127 * blendedColor.G + 128 * Color.Red.G) / 255,
                (127 * blendedColor.B + 128 * Color.Red.B) / 255);
            topPanel.BackColor = blendedColor;

            // These two labels show the disabled color when markers or labels are turned off in
            // the series state, and the normal label color when they are on.
            statusLabel.ForeColor = seriesState.ShowMarkers ? chartContext.LabelColor : chartContext.DisabledLabelColor;
            chartContext.ExtraLabelTwo.ForeColor = seriesState.ShowLabels ? chartContext.LabelColor : chartContext.DisabledLabelColor;

            // With no stored time frame, SetTimeFrame is not called and the control keeps its
            // current time frame.
            if (!(template.LastSelectedTimeFrame == null))
            {
                SetTimeFrame(template.LastSelectedTimeFrame);
            }
        }
        #endregion
    }
}
