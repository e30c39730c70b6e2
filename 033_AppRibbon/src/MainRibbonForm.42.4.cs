/*
 * Declares fields for one part of the ribbon main form, a DotNetBar RibbonForm. The fields hold
 * nested panel and state objects, a static reference of the form's own type, an extensions
 * manager, a threading timer, and status text.
 */
namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : global::DevComponents.DotNetBar.RibbonForm
	{
		internal global::App.Ribbon.MainRibbonForm.ChartPanel5 chartPanel;

		internal global::App.Ribbon.MainRibbonForm.OrderPanel TabHolder;

		internal global::App.Ribbon.MainRibbonForm.ChartPanel6 ChartPanel;

		internal global::App.Ribbon.MainRibbonForm.ToolbarPanel ToolbarView;

		internal global::App.Ribbon.MainRibbonForm.AlertMenuState AlertButton;

		internal global::App.Ribbon.MainRibbonForm.SidePanel AlertPanel;

		internal global::App.Ribbon.MainRibbonForm.SettingsPanel2 gridPanel;

		internal global::App.Ribbon.MainRibbonForm.SettingsPanel StrategyPanel;

		internal global::App.Ribbon.MainRibbonForm.ChartPanel3 AccountPage;

		internal global::App.Ribbon.MainRibbonForm.TradesPanel StrategyRibbon;

		/// <summary>
		/// Static, so one value is shared by every MainRibbonForm, unlike the per-instance
		/// statusText.
		/// </summary>
		private static global::System.String lastStatusText;

		internal global::App.Ribbon.MainRibbonForm.AlertsPanel ChartPanel2;

		internal global::App.Ribbon.MainRibbonForm.AlertPanel3 AlertView;

		internal global::App.Ribbon.MainRibbonForm.DockState AlertCenterControl;

		internal global::App.Ribbon.MainRibbonForm.CommandState ViewSwitcherHost;

		internal global::App.Ribbon.MainRibbonForm.CointegrationMenuBinder LayoutItems;

		/// <summary>
		/// A single process-wide slot of the form's own type, which stays null until assigned.
		/// </summary>
		internal static global::App.Ribbon.MainRibbonForm Instance;

		private global::IxroLio.IcebergExtensionsManager extensionsManager;

		/// <summary>
		/// A System.Threading.Timer runs its callback on a thread-pool thread, not the UI thread.
		/// Controls such as StatusLabel must therefore be updated through Invoke or BeginInvoke.
		/// </summary>
		private global::System.Threading.Timer refreshTimer;

		private global::System.String statusText;

		public global::DevComponents.DotNetBar.LabelItem StatusLabel;
	}
}
