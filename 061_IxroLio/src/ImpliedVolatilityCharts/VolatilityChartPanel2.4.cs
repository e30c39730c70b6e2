/*
 * Handles mouse clicks on the view model's chart. A left click on a legend item toggles that
 * item's series, or, for an item with no series but a tag, hides or shows every series; it then
 * calls Ⴃ on the chart and refreshes the axis range and layout. A left click anywhere else clears
 * the selection state. A middle click on a series legend item opens a color dialog styled with the
 * current palette, and the chosen color is applied to the series.
 */
namespace ImpliedVolatilityCharts
{
	using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;

	using IxroLio.UI;
	using Nevron.UI.WinForm.Controls;

	internal sealed partial class VolatilityChartPanel2 : AbstractPartControl
	{
		#region Events

		private void HandleChartMouseClick(object d, MouseEventArgs m)
		{
			if (m.Button == MouseButtons.Left)
			{
				HitTestResult hit = viewModel.ႣႨ.HitTest(m.X, m.Y);

				if (hit != null && hit.ChartElementType == ChartElementType.LegendItem)
				{
					var result = hit.Object as LegendItem;
					if (result == null)
					{
						return;
					}

					Series series = null;
					// Legend items with no series name leave series null and fall through to the
					// tag check below.
					if (!string.IsNullOrEmpty(result.SeriesName))
					{
						series = viewModel.ႣႨ.Series[result.SeriesName];
					}

					if (series != null)
					{
						series.Enabled = !series.Enabled;
						IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.Ⴃ(viewModel.ႣႨ, 547, 'Ȳ');
						UpdateAxisRange();
						RebuildChartLayout();
						return;
					}

					if (result.Tag == null)
					{
						return;
					}

					// Casting a tag that is not a LegendKind throws. The empty catch swallows
					// that, and any failure during the refresh, so the click then has no effect.
					try
					{
						switch ((LegendKind)result.Tag)
						{
							case LegendKind.HideAll:
								foreach (var field in viewModel.ႣႨ.Series)
								{
									if (field is Series)
									{
										field.Enabled = false;
									}
								}
								break;
							case LegendKind.ShowAll:
								foreach (var field in viewModel.ႣႨ.Series)
								{
									if (field != null)
									{
										field.Enabled = true;
									}
								}
								break;
						}

						IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.Ⴃ(viewModel.ႣႨ, 893, 'ͬ');
						UpdateAxisRange();
						RebuildChartLayout();
					}
					catch { }

					return;
				}
				// Reached only when the left click did not land on a legend item.
				hasSelection = false;
				selectedIndex = 0;
			}

			if (m.Button == MouseButtons.Middle)
			{
				HitTestResult hit = viewModel.ႣႨ.HitTest(m.X, m.Y);
				if (hit is HitTestResult)
				{
					if (hit.ChartElementType == ChartElementType.LegendItem)
					{
						var result = hit.Object as LegendItem;
						if (result == null)
						{
							return;
						}

						string seriesName = result.SeriesName;
						if (string.IsNullOrEmpty(seriesName))
						{
							return;
						}

						if (viewModel.ႣႨ.Series[seriesName] is Series)
						{
							var series = viewModel.ႣႨ.Series[seriesName];

							using (NColorDialog colorDialog = new NColorDialog())
							{
								colorDialog.ApplyPalette(NUIManager.Palette);
								colorDialog.Color = series.Color;

								colorDialog.StartPosition = FormStartPosition.CenterScreen;
								colorDialog.Text = "Select color";

								// On cancel, the series keeps its colors. On OK, one color is set
								// on the line, border and markers.
								if (colorDialog.ShowDialog() == DialogResult.OK)
								{
									series.Color = colorDialog.Color;
									series.BorderColor = colorDialog.Color;
									series.MarkerColor = colorDialog.Color;
									series.MarkerBorderColor = colorDialog.Color;
								}
							}
						}
					}
				}
			}
		}

		#endregion
	}
}
