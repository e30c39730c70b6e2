/*
 * Styles a chart scale configurator. Ticks, ruler and major grid get the shared grid and fallback
 * colours, and the title font is derived from the given font data. Linear and date-time scales
 * also get label fonts, with minor ticks hidden and the minor grid shown at no wall.
 */
using System.Drawing;
using System.Windows.Forms;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Dom;
using Nevron.GraphicsCore;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts;

internal sealed partial class PayoffAnalysisControl : UserControl
{
    private static void ApplyScaleFontStyle(
        NScaleConfigurator m,
        beeUI.FontData s)
    {
        // With no configurator there is nothing to style, so the method returns and changes
        // nothing.
        if (m is null)
        {
            return;
        }

        // Missing font data falls back to a default FontData, so the font calls below still have a
        // source.
        if (s is null)
        {
            s = new beeUI.FontData();
        }

        m.InnerMajorTickStyle.Length = new NLength(3f);
        m.InnerMajorTickStyle.Visible = true;
        m.InnerMajorTickStyle.LineStyle.Color = GridColor;
        m.OuterMajorTickStyle.Length = new NLength(3f);
        m.OuterMajorTickStyle.Visible = true;
        m.OuterMajorTickStyle.LineStyle.Color = GridColor;

        m.RulerStyle.BeginCapStyle.Style = CapStyle.None;
        m.RulerStyle.EndCapStyle.Style = CapStyle.None;
        ctlCashFlowByExpiryHistogram.GetRulerCapStyle(m.RulerStyle, 237, '´').Style = CapStyle.None;
        m.RulerStyle.BorderStyle.Color = GridColor;
        m.RulerStyle.FillStyle = new NColorFillStyle(GridColor);

        FormRenameStrategy.SetGridOption(m.MajorGridStyle, false, 347, 'Ĉ');
        m.MajorGridStyle.LineStyle.Color = FallbackColor;

        // The title grows by 4 points for a bold source font and by 2 otherwise; a 9pt bold font
        // gives a 13pt bold title.
        var num = s.Style.HasFlag(FontStyle.Bold) ? 4f : 2f;

        m.Title.TextStyle = new NTextStyle(new Font(s.FontFamily, s.Size + num, s.Style | FontStyle.Bold), GridColor);
        if (m is NLinearScaleConfigurator nLinearScaleConfigurator)
        {
            nLinearScaleConfigurator.LabelStyle.TextStyle = new NTextStyle(s.GetFont(), GridColor);
            nLinearScaleConfigurator.InnerMinorTickStyle.Visible = false;
            nLinearScaleConfigurator.OuterMinorTickStyle.Visible = false;
            // An empty wall list means the minor grid is drawn at no wall.
            nLinearScaleConfigurator.MinorGridStyle.ShowAtWalls = [];
        }

        // This is a separate if, not an else-if, so a configurator of both types gets both blocks.
        if (m is NDateTimeScaleConfigurator nDateTimeScaleConfigurator)
        {
            nDateTimeScaleConfigurator.LabelValueFormatter =
                new NDateTimeValueFormatter("dd-MM-yyyy");
            nDateTimeScaleConfigurator.LabelStyle.TextStyle = new NTextStyle(s.GetFont(), GridColor);
            nDateTimeScaleConfigurator.InnerMinorTickStyle.Visible = false;
            nDateTimeScaleConfigurator.OuterMinorTickStyle.Visible = false;
            nDateTimeScaleConfigurator.MinorGridStyle.ShowAtWalls = [];
        }
    }
}
