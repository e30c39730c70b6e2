/*
 * Recolors the control's two charts, chartFit and chartSurface, to match the current DotNetBar
 * metro theme. UpdateChart reads the canvas and base colors from StyleManager and picks a
 * contrasting foreground from the canvas brightness. It stores the market and study colors in
 * fields, then recolors each chart in turn: titles, axes, strip lines, legends and series.
 */
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using beeTheoreticalsUI.Resources.Forms;
using beeTheoreticalsUI.Properties;
using beeTheoreticalsUI.Forms;

namespace beeTheoreticalsUI.Controls
{
	public partial class ctlAdjustVolatilityCurve
		: System.Windows.Forms.UserControl
    {
		/// <summary>
		/// Both charts need Series[0] and Series[1], and chartFit needs at least one title, or the
		/// indexers below throw.
		/// </summary>
		void UpdateChart()
		{
			var metroParams = StyleManager.MetroColorGeneratorParameters;
			// Only the red channel decides light versus dark: a canvas of (200, 30, 30) counts as
			// light and gets black text.
			int canvasLevel = metroParams.CanvasColor.R;

			// Despite its name, backcolor is the foreground for lines, labels and text. A red
			// level of 128 or more gives black, 127 or less gives white.
			Color backcolor = canvasLevel > 127 ? Color.Black : Color.White;
			Color gridcolor = canvasLevel > 127 ? Color.LightGray : Color.DimGray;

			myColors.MarketColor = canvasLevel > 127 ? Color.Black : Color.White;
			myStudyColor = metroParams.BaseColor;
			// These two fills have alpha 128, so they stay half-transparent, and they do not
			// depend on the theme.
			myColors.FitAreaColor = Color.FromArgb(128, 192, 192, 255);
			myColors.HighlightColor = Color.FromArgb(128, 255, 255, 192);

			pnlChart.BackColor = metroParams.CanvasColor;
			chartFit.BackColor = metroParams.CanvasColor;
			chartFit.BackSecondaryColor = metroParams.CanvasColor;
			chartFit.BorderlineColor = backcolor;

			foreach (var charttitle in chartFit.Titles)
				charttitle.ForeColor = backcolor;

			// Only the axes of the first chart area are recolored.
			foreach (var chartarea in chartFit.ChartAreas[0].Axes)
			{
				if (chartarea != null)
				{
					chartarea.LineColor = backcolor;
					chartarea.LabelStyle.ForeColor = backcolor;
					chartarea.TitleForeColor = backcolor;
					chartarea.MajorTickMark.LineColor = backcolor;
					chartarea.MajorGrid.LineColor = gridcolor;

					foreach (var strip in chartarea.StripLines)
					{
						if (strip is System.Windows.Forms.DataVisualization.Charting.StripLine)
						{
							strip.BackColor = backcolor;
							strip.BorderColor = backcolor;
							strip.ForeColor = backcolor;
						}
					}
				}
			}

			foreach (var legend in chartFit.Legends)
			{
				legend.ForeColor = backcolor;
				legend.TitleForeColor = backcolor;
			}

			foreach (var serie in chartFit.Series)
			{
				serie.BorderColor = backcolor;
				serie.LabelForeColor = backcolor;
			}

			// This runs after the loop, so these series-specific colors replace the generic border
			// color set there.
			chartFit.Series[0].BorderColor = myColors.MarketColor;
			chartFit.Series[0].Color = myColors.MarketColor;

			chartFit.Series[1].BorderColor = myStudyColor;
			chartFit.Series[1].Color = myStudyColor;

			// This overrides the color the title loop gave title 0.
			chartFit.Titles[0].ForeColor = metroParams.BaseColor;

			// The surface chart gets the same pass, but without the title override.
			chartSurface.BackColor = metroParams.CanvasColor;
			chartSurface.BackSecondaryColor = metroParams.CanvasColor;
			chartSurface.BorderlineColor = backcolor;

			foreach (var charttitle in chartSurface.Titles)
				charttitle.ForeColor = backcolor;

			foreach (var chartarea in chartSurface.ChartAreas[0].Axes)
			{
				if (chartarea != null)
				{
					chartarea.LineColor = backcolor;
					chartarea.LabelStyle.ForeColor = backcolor;
					chartarea.TitleForeColor = backcolor;
					chartarea.MajorTickMark.LineColor = backcolor;
					chartarea.MajorGrid.LineColor = gridcolor;

					foreach (var strip in chartarea.StripLines)
					{
						if (strip is System.Windows.Forms.DataVisualization.Charting.StripLine)
						{
							strip.BackColor = backcolor;
							strip.BorderColor = backcolor;
							strip.ForeColor = backcolor;
						}
					}
				}
			}

			foreach (var legend in chartSurface.Legends)
			{
				legend.ForeColor = backcolor;
				legend.TitleForeColor = backcolor;
			}

			foreach (var serie in chartSurface.Series)
			{
				serie.BorderColor = backcolor;
				serie.LabelForeColor = backcolor;
			}

			chartSurface.Series[0].BorderColor = myColors.MarketColor;
			chartSurface.Series[0].Color = myColors.MarketColor;

			chartSurface.Series[1].BorderColor = myStudyColor;
			chartSurface.Series[1].Color = myStudyColor;
		}
	}
}
