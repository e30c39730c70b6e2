using System;
using System.Collections;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using DataFeed;
using IxroLio.UI;
using beeUI;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using IxroLio.Volatility.Controls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		private sealed partial class ChartHandlerContext
		{
			internal void SyncChartSeries()
			{
				Control activeControl = this.Owner.CreateRibbonControl();
				// Chart buttons are rebound only when the ribbon's active control is this
				// context's chart, so buttons never point at an inactive chart.
				if (activeControl == this.ChartState.chartControl)
				{
					this.Owner.AddItem.BindChartButtons(this.ChartState.chartControl);
				}
			}
		}
	}
}
