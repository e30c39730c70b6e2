// Resource texts the watchlist grid, the portfolio and money management dialogs read through these classes. Their string
// tables are not in the source: each returns no text.
namespace dalmeRel.Resources
{
	internal static partial class ctlChart
	{
		internal static string LoadLabel() { return ""; }
		internal static string LoadText() { return ""; }
		internal static string GetConnectedFeedNames(int keyA, int keyB) { return ""; }
	}

	internal static partial class frmWatchlistLoadFromPortfolio
	{
		internal static string GetTitleText() { return ""; }
		internal static string GetMessageText() { return ""; }
		internal static string GetLabelText() { return ""; }
		internal static string GetTooltipText() { return ""; }
		internal static string GetButtonText() { return ""; }
		internal static string GetHeaderText() { return ""; }
		internal static string GetColumnText() { return ""; }
		internal static string GetMenuText() { return ""; }
	}

	internal static partial class frmWatchlistMoneyManagement
	{
		internal static string GetTooltipText() { return ""; }
		internal static string GetLabelText() { return ""; }
		internal static string GetHeaderText() { return ""; }
		internal static string GetFooterText() { return ""; }
		internal static string GetButtonText() { return ""; }
		internal static string GetWatchlistTitleText() { return ""; }
		internal static string GetMenuText() { return ""; }
		internal static string GetDataManagerText() { return ""; }
		internal static string GetCaptionText() { return ""; }
	}
}

namespace dalmeRel.Properties
{
	internal sealed partial class Resources
	{
		internal static string Menu_Settings { get { return ""; } }
		internal static string DataManager_LoadSymbolList_Error_ { get { return ""; } }
		internal static string DataManager_LoadSymbolList_This_watchlist_could_not_be_loaded_because_you_are_not_connected_to_the_following_data_feeds___n__0__n_Please_go_to_Settings___n__1__n_and_add_a_connection_to_these_data_feeds___n__n_Alternatively__you_can_proceed_to_the_Automation_panel_and_follow_such_data_feeds__then_Watchlist_will_be_populated_with_the_available_symbols_once_these_data_feeds_become_available_ { get { return ""; } }
	}
}
