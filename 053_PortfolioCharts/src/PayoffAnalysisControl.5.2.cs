/*
 * Styles a Nevron chart axis scale configurator with the class's HighColor and AccentColor values
 * and a caller's font. A null configurator is left untouched, and null font data falls back to a
 * new FontData. A chain of helper calls then styles parts of the configurator. After that the code
 * sets the major grid colour and a bold title font. Linear and date-time configurators also get
 * label fonts and hidden minor ticks, and date-time ones also get a date label formatter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using Nevron.Chart;
using Nevron.Dom;
using Nevron.GraphicsCore;

namespace PortfolioCharts
{
	internal sealed partial class PayoffAnalysisControl : UserControl
	{
		/// <summary>
		/// Mutates the given configurator in place and returns nothing; the fontData argument may
		/// be replaced locally but the caller's reference is unchanged.
		/// </summary>
		private static void ConfigureScaleStyle(NScaleConfigurator scaleConfigurator, FontData fontData)
		{
			if (scaleConfigurator == null)
			{
				return;
			}
			// A default FontData keeps every later font lookup from dereferencing null.
			if (fontData == null)
			{
				fontData = new FontData();
			}
			// Each of these helper calls receives the configurator or a value derived from it,
			// with HighColor as the only colour passed, so their order is the order the styles are
			// applied.
			IxroLio.Portfolio.Properties.Resources.SetTickStyle<NScaleTickStyle>(IxroLio.Portfolio.Properties.Resources.SelectScale<NScaleConfigurator>(scaleConfigurator, 260, 346), new NLength(3f), 407, 467);
			IxroLio.Portfolio.Import.GallalorImportPhysical.ConfigureTickFlags<NScaleTickStyle>(IxroLio.Portfolio.Properties.Resources.SelectScale<NScaleConfigurator>(scaleConfigurator, 488, 438), true, 'd', '\u001A');
			IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ApplyStroke<NStrokeStyle>(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.ResolveTick<NScaleTickStyle>(IxroLio.Portfolio.Properties.Resources.SelectScale<NScaleConfigurator>(scaleConfigurator, 559, 625), 615, 553), HighColor, 249, 'Ü');
			IxroLio.Portfolio.Properties.Resources.SetTickStyle<NScaleTickStyle>(FontFactory.ScaleOf<NScaleConfigurator>(scaleConfigurator, 343, 342), new NLength(3f), 286, 346);
			IxroLio.Portfolio.Import.GallalorImportPhysical.ConfigureTickFlags<NScaleTickStyle>(FontFactory.ScaleOf<NScaleConfigurator>(scaleConfigurator, 300, 301), true, 'ʇ', '˹');
			IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ApplyStroke<NStrokeStyle>(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.ResolveTick<NScaleTickStyle>(FontFactory.ScaleOf<NScaleConfigurator>(scaleConfigurator, 247, 246), 915, 989), HighColor, 997, 'π');
			IxroLio.Portfolio.Resources.Import.SetCapStyle<NCapStyle>(PortfolioSettingsControl2.RulerOf<NRulerStyle>(AxisScaleHelper.WallOf<NScaleConfigurator>(scaleConfigurator, 319, 'ň'), 310, 342), CapStyle.None, 'ʿ', 692);
			IxroLio.Portfolio.Resources.Import.SetCapStyle<NCapStyle>(FontFactory.ScaleGridOf<NRulerStyle>(AxisScaleHelper.WallOf<NScaleConfigurator>(scaleConfigurator, 65, '6'), '˃', 688), CapStyle.None, 'ǝ', 470);
			IxroLio.Portfolio.Resources.Import.SetCapStyle<NCapStyle>(PortfolioTabView.TextOf<NRulerStyle>(AxisScaleHelper.WallOf<NScaleConfigurator>(scaleConfigurator, 811, '͜'), 'ɒ', 'ȼ'), CapStyle.None, 'ʺ', 689);
			IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ApplyStroke<NStrokeStyle>(PortfolioGridControl.LineOf<NRulerStyle>(AxisScaleHelper.WallOf<NScaleConfigurator>(scaleConfigurator, 213, '¢'), 425, 397), HighColor, 682, 'ʏ');
			PayoffChartStyleEditor.ApplyFill<NRulerStyle, NFillStyle>(AxisScaleHelper.WallOf<NScaleConfigurator>(scaleConfigurator, 133, 'ò'), new NColorFillStyle(HighColor), 501, 486);
			HedgeColorSettingsControl.ApplyGridStyle<NScaleGridStyle>(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.ResolveScaleGrid<NScaleConfigurator>(scaleConfigurator, 981, 'ϓ'), false, 86, 72);
			// Set after the helper chain, so this colour wins over any major grid colour those
			// calls set.
			scaleConfigurator.MajorGridStyle.LineStyle.Color = AccentColor;
			// The title is two points larger than the label font, or four if the font is already
			// bold, e.g. size 10 gives 12 regular, 14 bold.
			float sizeIncrease = 2f;
			if (fontData.Style.HasFlag(FontStyle.Bold))
			{
				sizeIncrease = 4f;
			}
			// Bold is OR-ed in, so the title is always bold whatever the caller's style.
			scaleConfigurator.Title.TextStyle = new NTextStyle(new Font(fontData.FontFamily, fontData.Size + sizeIncrease, fontData.Style | FontStyle.Bold), HighColor);
			NLinearScaleConfigurator linearScale = scaleConfigurator as NLinearScaleConfigurator;
			if (linearScale != null)
			{
				linearScale.LabelStyle.TextStyle = new NTextStyle(fontData.GetFont(), HighColor);
				linearScale.InnerMinorTickStyle.Visible = false;
				linearScale.OuterMinorTickStyle.Visible = false;
				// An empty wall list leaves the minor grid drawn on no chart wall.
				linearScale.MinorGridStyle.ShowAtWalls = Array.Empty<ChartWallType>();
			}
			NDateTimeScaleConfigurator dateTimeScale = scaleConfigurator as NDateTimeScaleConfigurator;
			// Configurators that are not date-time scales end here with only the shared styling.
			if (dateTimeScale == null)
			{
				return;
			}
			// The label formatter is built from whatever pattern string the helper returns.
			dateTimeScale.LabelValueFormatter = new NDateTimeValueFormatter(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 1, 375084183, null));
			dateTimeScale.LabelStyle.TextStyle = new NTextStyle(fontData.GetFont(), HighColor);
			dateTimeScale.InnerMinorTickStyle.Visible = false;
			dateTimeScale.OuterMinorTickStyle.Visible = false;
			dateTimeScale.MinorGridStyle.ShowAtWalls = Array.Empty<ChartWallType>();
		}
	}
}
