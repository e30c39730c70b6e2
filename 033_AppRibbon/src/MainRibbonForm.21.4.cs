/*
 * Declares part of the state of a ribbon-based main form: a static reference to a form, a tab
 * index and a load flag, ribbon and combo items, and fields typed by nested panel and state
 * classes.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
		/// <summary>
		/// Static, so one reference is shared by the whole class; it stays null until assigned.
		/// </summary>
		internal static MainRibbonForm Instance;
		/// <summary>
		/// Defaults to zero until set.
		/// </summary>
		internal int ActiveTabIndex;
		/// <summary>
		/// Defaults to false until set.
		/// </summary>
		internal bool IsLoaded;
		private DevComponents.DotNetBar.ApplicationButton appButton;
		public DevComponents.DotNetBar.LabelItem StatusLabel;
		public Nevron.UI.WinForm.Controls.NComboBoxCommand SymbolCommand;
		private DevComponents.Editors.ComboItem selectedComboItem;
		internal MainRibbonForm.ChartPanel5 chartPanel;
		internal MainRibbonForm.OrderPanel TabHolder;
		internal MainRibbonForm.ChartPanel6 ChartPanel;
		internal MainRibbonForm.ToolbarPanel ToolbarView;
		internal MainRibbonForm.AlertMenuState AlertButton;
		internal MainRibbonForm.SidePanel AlertPanel;
		internal MainRibbonForm.SettingsPanel2 gridPanel;
		internal MainRibbonForm.SettingsPanel StrategyPanel;
		internal MainRibbonForm.ChartPanel3 AccountPage;
		internal MainRibbonForm.RibbonHelpPanel AccountPanel;
		internal MainRibbonForm.ApplicationMenuBar DataGroup;
		internal MainRibbonForm.TradesPanel StrategyRibbon;
		internal MainRibbonForm.AlertsPanel ChartPanel2;
		internal MainRibbonForm.AnalyzerSettings CheckControls;
		internal MainRibbonForm.AlertPanel3 AlertView;
		internal MainRibbonForm.DockState AlertCenterControl;
		internal MainRibbonForm.CommandState ViewSwitcherHost;
		/// <summary>
		/// Static and initialized to an empty string, so it starts non-null and is shared by every
		/// instance.
		/// </summary>
		private static string lastStatusText = string.Empty;
    }
}
