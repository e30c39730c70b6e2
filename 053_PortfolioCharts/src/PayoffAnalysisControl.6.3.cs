/*
 * Styles one Nevron axis configurator so ticks, ruler and title use GridColor and the major grid
 * uses FallbackColor. A null configurator is skipped, and a null font falls back to a default
 * FontData. Linear and date-time scales also get label fonts, hidden minor ticks and no minor
 * grid.
 */
using Nevron.Chart;
using Nevron.Dom;
using Nevron.GraphicsCore;
using beeUI;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts {

    internal sealed partial class PayoffAnalysisControl : UserControl {

        private static void ApplyScaleStyles(NScaleConfigurator m, FontData @as) {
            if (m == null) {
                return;
            }

            // A missing font is replaced by a default FontData, so the title and label fonts below
            // can still be built.
            if (@as == null) {
                @as = new FontData();
            }

            m.InnerMajorTickStyle.Length = new NLength(3f);
            m.InnerMajorTickStyle.Visible = true;
            m.InnerMajorTickStyle.LineStyle.Color = GridColor;

            m.OuterMajorTickStyle.Length = new NLength(3f);
            m.OuterMajorTickStyle.Visible = true;
            m.OuterMajorTickStyle.LineStyle.Color = GridColor;

            // Through these helpers, the ruler's begin cap and two more caps are set to
            // CapStyle.None, and the ruler's stroke and fill are set to GridColor.
            SecurityFactory.ApplyCapStyle<NCapStyle>(m.RulerStyle.BeginCap, CapStyle.None, 92, 'l');
            SecurityFactory.ApplyCapStyle<NCapStyle>(Simulation.Ⴓ<NRulerStyle>(m.RulerStyle, '\u009F', 181), CapStyle.None, 688, 'ʀ');
            SecurityFactory.ApplyCapStyle<NCapStyle>(SecurityPricer.GetCapStyle<NRulerStyle>(m.RulerStyle, 660, 'ˡ'), CapStyle.None, 974, 'Ͼ');
            CurrencyRateControl.GetRulerStroke<NRulerStyle>(m.RulerStyle, 396, 495).Color = GridColor;
            BloombergImportForm.SetRulerFillStyle<NFillStyle, NRulerStyle>(m.RulerStyle, new NColorFillStyle(GridColor), 886, 879);
            SimulationSettingsPanel.SetExtendInChartArea<NScaleGridStyle>(m.MajorGridStyle, false, 700, 676);

            m.MajorGridStyle.LineStyle.Color = FallbackColor;

            // The bold title is 2 points larger than the font, or 4 points if the font is already
            // bold, so a 9-point regular font gives an 11-point bold title.
            var by = 2f;

            if (@as.Style.HasFlag(FontStyle.Bold)) {
                by = 4f;
            }

            m.Title.TextStyle = new NTextStyle(new Font(@as.FontFamily, @as.Size + by, @as.Style | FontStyle.Bold), GridColor);

            // Only linear and date-time configurators get label and minor-tick settings, and other
            // configurator kinds are left unchanged here.
            object @do = m as NLinearScaleConfigurator;
            if (@do != null) {
                ((NLinearScaleConfigurator)@do).LabelStyle.TextStyle = new NTextStyle(@as.GetFont(), GridColor);
                (@do as NLinearScaleConfigurator).InnerMinorTickStyle.Visible = false;
                (@do as NLinearScaleConfigurator).OuterMinorTickStyle.Visible = false;
                (@do as NLinearScaleConfigurator).MinorGridStyle.ShowAtWalls = new ChartWallType[] { };
            }

            var dateTimeScale = m as NDateTimeScaleConfigurator;
            if (dateTimeScale != null) {
                // Date labels use a formatter built from a format string fetched at run time.
                dateTimeScale.LabelValueFormatter = new NDateTimeValueFormatter(ctlGreeksHistogram.GetText(1020528880, 15, 5));
                dateTimeScale.LabelStyle.TextStyle = new NTextStyle(@as.GetFont(), GridColor);
                dateTimeScale.InnerMinorTickStyle.Visible = false;
                dateTimeScale.OuterMinorTickStyle.Visible = false;
                dateTimeScale.MinorGridStyle.ShowAtWalls = new ChartWallType[] { };
            }
        }
    }
}
