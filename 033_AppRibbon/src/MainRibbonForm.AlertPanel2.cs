/*
 * Holds one order manager tab's buttons and copies the given manager's filter and legend state
 * onto their checked states. ApplyOrderManagerState does nothing for a null manager, skips any
 * button field that is null, and writes one value per remaining button. OrdersTab, RefreshButton
 * and ExportButton are held here but not written by that method.
 */
namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		/// <summary>
		/// All members are public fields, and none is assigned in this class.
		/// </summary>
		internal sealed class AlertPanel2
		{
			public DevComponents.DotNetBar.RibbonTabItem OrdersTab;

			public DevComponents.DotNetBar.ButtonItem RefreshButton;

			public DevComponents.DotNetBar.ButtonItem ExportButton;

			public DevComponents.DotNetBar.ButtonItem ReloadButton;

			public DevComponents.DotNetBar.ButtonItem ColumnsButton;

			public DevComponents.DotNetBar.ButtonItem SortButton;

			public DevComponents.DotNetBar.ButtonItem ShowLegendButton;

			public DevComponents.DotNetBar.ButtonItem RejectedFilterButton;

			public DevComponents.DotNetBar.ButtonItem LegendButton;

			/// <summary>
			/// Reload, Columns and Sort are set through the SetChecked helper from separate getter
			/// calls on p; ShowLegend, RejectedFilter and Legend are assigned to Checked directly.
			/// </summary>
			public void ApplyOrderManagerState(DataFeed.ctlBaseOrderManager p)
			{
				if (p == null)
				{
					return;
				}
				if (this.ReloadButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ReloadButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetStatusFilterWaiting<DataFeed.ctlBaseOrderManager>(p, 394, 493), '̷', 829);
				}
				if (this.ColumnsButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ColumnsButton, global::App.Ribbon.PowerSavingsSidebar.GetPartiallyFilledStatusFilter<DataFeed.ctlBaseOrderManager>(p, 'ǌ', 465), 'ȟ', 533);
				}
				if (this.SortButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.SortButton, brameDor.Resources.UserControls.Sidebar.chartSignal.GetStatusFilterFlag<DataFeed.ctlBaseOrderManager>(p, 555, 532), 'ƨ', 418);
				}
				if (this.ShowLegendButton != null)
				{
					// Uses the same GetStatusFilterFlag getter as SortButton, called with
					// different numeric arguments.
					this.ShowLegendButton.Checked = brameDor.Resources.UserControls.Sidebar.chartSignal.GetStatusFilterFlag<DataFeed.ctlBaseOrderManager>(p, 360, 296);
				}
				if (this.RejectedFilterButton != null)
				{
					// Both of these buttons copy a plain property of the manager,
					// StatusFilterRejected and LegendVisible, with no helper in between.
					this.RejectedFilterButton.Checked = p.StatusFilterRejected;
				}
				if (this.LegendButton != null)
				{
					this.LegendButton.Checked = p.LegendVisible;
				}
			}
		}
	}
}
