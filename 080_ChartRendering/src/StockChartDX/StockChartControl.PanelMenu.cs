/*
 * Connects the chart's panel menu to price styles and panel actions. Each style menu item carries
 * a PriceStyleEnum in its Tag. The click handler checks that style against chartData and shows the
 * returned setting name as a warning if the check fails. Otherwise it applies the style, either at
 * once or, for styles that need parameters, after ChangePriceStyle returns true.
 * UpdateMenuItemStates uses the same check to enable each style item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using StockChartDX.PriceStyles.Settings;
using Charting;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;


namespace StockChartDX
{
	/// <summary>
	/// Main stock chart control
	/// </summary>
	public partial class StockChartControl : D2DControl
	{
#region Static data

		static StockChartControl()
		{
			Instances = new HashSet<StockChartControl>();
			defaultBarWidth = double.NaN;
			defaultBarWidth2 = double.NaN;
			activeCount = -1;
			lastFrameTicks = 0;
			frameCounter = 0;
		}

#endregion

		private void OnSettingsMenuClicked(Object sender, EventArgs a)
		{
			try
			{
				// A sender that is not a menu item, or a Tag that is not a PriceStyleEnum, gives
				// null, and the click is ignored.
				var priceAction = (sender as ToolStripMenuItem)?.Tag as PriceStyleEnum?;
				if (!priceAction.HasValue)
				{
					return;
				}
				if (!priceAction.Value.TryValidateStyle(chartData, out string settingName))
				{
					GuiUtils.ShowWarningMessageBox(GuiUtils.MainForm, settingName);
					return;
				}
				if (priceAction.Value.RequireParameters())
				{
					// BeginInvoke runs this after the click handler returns, and the style is
					// applied only if ChangePriceStyle returns true.
					this.BeginInvoke(new Action(() =>
					{
						if (ChangePriceStyle(priceAction.Value, true))
						{
							ApplyPriceStyle(priceAction.Value);
						}
					}));
					return;
				}
				ApplyPriceStyle(priceAction.Value);
			}
			catch
			{
			}
		}

		void UpdateMenuItemStates(Object sender, EventArgs a)
		{
			foreach (ToolStripMenuItem menuItem in addMenuItem.DropDownItems)
			{
				if (menuItem == null)
				{
					continue;
				}
				// Only second-level items are checked, and items without a PriceStyleEnum Tag keep
				// their current Enabled state.
				foreach (ToolStripItem item_ in menuItem.DropDownItems)
				{
					var priceAction = item_?.Tag as PriceStyleEnum?;
					if (!priceAction.HasValue)
					{
						continue;
					}
					item_.Enabled = priceAction.Value.TryValidateStyle(chartData, out string reason);
				}
			}
		}

		public void MovePanelUp(Int32 panelIndex)
		{
			// If no series has this ActiveIndex, nothing moves.
			var panel = seriesList.FirstOrDefault(p => p.ActiveIndex == panelIndex);
			if (panel != null)
			{
				MoveSeriesUp(panel);
			}
		}

		public void MovePanelDown(Int32 panelIndex)
		{
			var panel = seriesList.FirstOrDefault(p => p.ActiveIndex == panelIndex);
			if (panel != null)
			{
				MoveSeriesDown(panel);
			}
		}

		private void RemoveSeriesSelection()
		{
			RemoveSeries(chartRenderer.Name);
		}

		private void RemoveSeriesCollection()
		{
			RemoveSeries(chartRenderer.Name);
		}

		private DrawingObjectBase DisposeAndGetChart(String key, DrawingObjectBase existing)
		{
			if (existing != null)
			{
				existing.Dispose();
			}
			return activeChart;
		}
	}
}
