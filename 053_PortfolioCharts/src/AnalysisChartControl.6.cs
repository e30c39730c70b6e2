/*
 * Applies one visual theme to a Nevron chart scale configurator, with the font taken from a
 * FontData. Tick, ruler and grid styling come first through helper calls, then the axis title font
 * is derived from that font, and label fonts are set by scale type. Colors come from the shared
 * SecondaryColor and FallbackColor members.
 */
using System.Drawing;
using beeUI;
using Nevron.Chart;
using Nevron.GraphicsCore;
using Nevron.Dom;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
	internal sealed partial class AnalysisChartControl : System.Windows.Forms.UserControl
	{
        private static void ConfigureScale(NScaleConfigurator j, FontData m)
		{
			// A null configurator leaves nothing to style, so the method returns without doing
			// anything.
			if (j == null)
				return;

			{
                // A null font falls back to a default FontData, so the later reads of Style, Size
                // and FontFamily have a value to use.
                if (m == null)
                    m = new FontData();

                // Inner ticks and outer ticks each get the same three settings: a length of 3,
                // visible, and a SecondaryColor stroke.
                ctlCommitmentPieChart.SetTickLength(RenameDialog.GetInnerTickStyle(j, 'ȹ', 606), new NLength(3f), '\u0093', '¢');
                SuspendedContextPair.SetTickVisible(RenameDialog.GetInnerTickStyle(j, '΄', 995), true, 831, 794);
                PortfolioView2.SetStrokeColor(PortfolioPartControl.GetLineStyle(RenameDialog.GetInnerTickStyle(j, 'ń', 291), 913, 982), SecondaryColor, 591, 611);

                ctlCommitmentPieChart.SetTickLength(RenameDialog.GetOuterTickStyle(j, 440, 390), new NLength(3f), 'U', 'd');
                SuspendedContextPair.SetTickVisible(RenameDialog.GetOuterTickStyle(j, 949, 907), true, 226, 199);
                PortfolioView2.SetStrokeColor(PortfolioPartControl.GetLineStyle(RenameDialog.GetOuterTickStyle(j, 471, 489), 639, 568), SecondaryColor, 994, 974);

                // The ruler's begin, end and scale-break caps are all set to NoCap, and its border
                // and fill use SecondaryColor.
                PortfolioCorrelationPanel.SetCapStyle(SeriesAccessor.GetBeginCapStyle(RenameOptions.GetRulerStyle(j, 448, 499), 407, 394), CapStyle.NoCap, 729, 684);
                PortfolioCorrelationPanel.SetCapStyle(HedgeHistoryChartPart.GetEndCapStyle(RenameOptions.GetRulerStyle(j, 429, 414), 'ƛ', 391), CapStyle.NoCap, 746, 671);
                PortfolioCorrelationPanel.SetCapStyle(ctlCommitmentPieChart.GetScaleBreakCapStyle(RenameOptions.GetRulerStyle(j, 646, 693), 'Î', '\u0099'), CapStyle.NoCap, 459, 446);
                PortfolioView2.SetStrokeColor(ctlGreeksHistogram.GetBorderStyle(RenameOptions.GetRulerStyle(j, 160, 147), 510, 443), SecondaryColor, 137, 165);
                ctlStrategiesGrid.SetFillStyle<NRulerStyle, NFillStyle>(RenameOptions.GetRulerStyle(j, 13, 62), new NColorFillStyle(SecondaryColor), 480, 394);

                PortfolioAnalysisControl.SetVisible(ctlExpositionByExpiryHistogram.GetMinorGridStyle(j, 166, '¾'), false, 720, '˅');

                // Major grid lines use FallbackColor, not SecondaryColor.
                j.MajorGridStyle.LineStyle.Color = FallbackColor;

                // The title is always bold and larger than the base font. For example, size 9
                // regular gives 11, and size 9 bold gives 13.
                float titleSizeIncrease = 2f;
                if (m.Style.HasFlag(System.Drawing.FontStyle.Bold))
                    titleSizeIncrease = 4f;

				j.Title.TextStyle = new NTextStyle(new System.Drawing.Font(m.FontFamily, m.Size + titleSizeIncrease, m.Style | System.Drawing.FontStyle.Bold), SecondaryColor);

                // The two type checks are separate ifs, so a configurator matching both types gets
                // both blocks, and the date-time block runs last.
                if (j is NLinearScaleConfigurator)
                {
                    ((NLinearScaleConfigurator)j).LabelStyle.TextStyle = new NTextStyle(m.GetFont(), SecondaryColor);
                    ((NLinearScaleConfigurator)j).InnerMinorTickStyle.Visible = false;
                    ((NLinearScaleConfigurator)(j as NLinearScaleConfigurator)).OuterMinorTickStyle.Visible = false;
                    ((NLinearScaleConfigurator)(j as NLinearScaleConfigurator)).MinorGridStyle.ShowAtWalls = new ChartWallType[] { };
                }

                // The "yyyy" formatter shows only the year on date labels. The minor ticks are
                // hidden, and the empty wall array draws the minor grid on no wall.
                if (j is NDateTimeScaleConfigurator)
                {
					((NDateTimeScaleConfigurator)j).LabelValueFormatter = new NDateTimeValueFormatter("yyyy");

					((NDateTimeScaleConfigurator)j).LabelStyle.TextStyle = new NTextStyle(m.GetFont(), SecondaryColor);

                    ((NDateTimeScaleConfigurator)j).InnerMinorTickStyle.Visible = false;
                    ((NDateTimeScaleConfigurator)(j as NDateTimeScaleConfigurator)).OuterMinorTickStyle.Visible = false;
                    ((NDateTimeScaleConfigurator)(j as NDateTimeScaleConfigurator)).MinorGridStyle.ShowAtWalls = new ChartWallType[] { };
                }
			}
		}
	}
}
