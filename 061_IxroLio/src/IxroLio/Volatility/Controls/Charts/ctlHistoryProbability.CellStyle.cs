/*
 * Colours SuperGrid cells holding a probability from 0 to 100 as a cell-style event handler: red
 * below 25, red-green mix from 25 to below 75, green from 75. Text and selected-state colours
 * follow from the fill's luminance. Cells without a GenericColumnTag and ColumnIDString, or with a
 * non-finite or out-of-range value, keep their existing style.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using beeHistoricalData;
using zalneBex;
using beeTheoreticals;
using beeTheoreticalsUI;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Schedule.Model;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Resources;
using IxroLio.Volatility.Controls.Charts;

namespace IxroLio.Volatility.Controls.Charts 
{
	public partial class ctlHistoryProbability : AbstractPartControl
	{
		private void ApplyProbabilityCellStyle(object sender, GridGetCellStyleEventArgs e)
		{
			try
			{
				if (e == null)
					return;

				GridCell cel = ((GridCellEventArgs)e).GridCell;

				if (cel == null || cel.GridColumn == null || cel.Value == null || e.Style == null)
					return;

				GenericColumnTag genericColumnTag = cel.GridColumn.Tag as GenericColumnTag;

				if (genericColumnTag == null)
					return;

				string ColName = genericColumnTag.ColumnIDString;
				if (ColName == null)
					return;

				double probval = Utility.ValueToDouble(cel.Value);

				if (double.IsInfinity(probval) || double.IsNaN(probval))
					return;

				// Out-of-range values are skipped rather than clamped, which keeps every channel
				// below within 63..191.
				if (probval < 0.0 || probval > 100.0)
					return;

				Color probColor;
				if (probval < 25.0)
				{
					// Each band adds 5.12 per point to a base of 63; e.g. 10 gives 63 +
					// round(76.8) = 140, so (140,0,0), brightening toward 0.
					probColor = Color.FromArgb(63 + (int)Math.Round(5.12 * (25.0 - probval)), 0, 0);
				}
				else if (probval >= 75.0)
				{
					int green = 63 + (int)Math.Round(5.12 * (probval - 75.0));
					probColor = Color.FromArgb(0, green, 0);
				}
				else
				{
					// Darkest (63) at 50 and 191 at the band edges; e.g. 30 gives 63 +
					// round(102.4) = 165.
					int shade = 63 + (int)Math.Round(5.12 * Math.Abs(probval - 50.0));
					probColor = Color.FromArgb(shade, shade, 0);
				}

				int luminance = calneVo.Extensions.Luminance(probColor);
				// White text on fills of luminance 127 or less, black above.
				Color textColor = luminance <= 127 ? Color.White : Color.Black;

				Color selectedColor = luminance > 127
					? calneVo.Extensions.Lighten(probColor, double.NaN)
					: calneVo.Extensions.Darken(probColor, double.NaN);
				Color selectedTextColor = calneVo.Extensions.Luminance(selectedColor) > 127 ? Color.Black : Color.White;

				// Style types not listed keep their existing colours.
				switch (e.StyleType)
				{
					case StyleType.NotSet:
					case StyleType.Default:
					case StyleType.MouseOver:
					case StyleType.ReadOnly:
					case StyleType.ReadOnlyMouseOver:
						e.Style.Background.Color1 = probColor;
						e.Style.Background.Color2 = probColor;
						e.Style.TextColor = textColor;
						break;
					case StyleType.Selected:
					case StyleType.SelectedMouseOver:
					case StyleType.ReadOnlySelected:
					case StyleType.ReadOnlySelectedMouseOver:
						e.Style.Background.Color1 = selectedColor;
						e.Style.Background.Color2 = selectedColor;
						e.Style.TextColor = selectedTextColor;
						break;
				}

			}
			catch (Exception ex)
			{ Logger.Iceberg.Error(ex); }
		}

	}
}
