/*
 * Holds client, user and account detail responses alongside a set of static helpers, each
 * performing a single property read or write, event subscription, comparison or call on the
 * arguments it is given. A static constructor runs TradeRecord.RegisterResourceResolver once,
 * before any of these helpers or fields is first used, so that registration always precedes them.
 * Two nested classes only carry references: ControlLookup to three detail views, a component
 * container and three tab items, and PositionHolder to one position response.
 */
namespace App.Streaming
{
	internal sealed partial class ControlFinder
	{
		/// <summary>
		/// The runtime runs this at most once, before the first static member access or the first
		/// instance is created, so the resolver is registered ahead of every helper below.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static ControlFinder()
		{
			TradeRecord.RegisterResourceResolver();
		}

		/// <summary>
		/// Public and never set in this class, so it stays null until something outside assigns it.
		/// </summary>
		public SaxoBank.ClientDetailsResponse ClientDetails;

		public SaxoBank.UserDetailsResponse UserDetails;

		/// <summary>
		/// Null until assigned; an assigned but empty list and a null list are different states for
		/// any reader.
		/// </summary>
		public global::System.Collections.Generic.List<SaxoBank.AccountDetails> Accounts;

		[System.Security.SecuritySafeCritical]
		internal static void SetReadOnly<T0>(T0 column, bool value, int keyA, char keyB) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumn
		{
			column.ReadOnly = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTag<T0, T1>(T0 item, T1 value, short keyA, char keyB) where T0 : global::DevComponents.DotNetBar.BaseItem
		{
			item.Tag = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::DevComponents.DotNetBar.SuperTabControlPanel GetSelectedPanel<T0>(T0 tabControl, int keyA, short keyB) where T0 : global::DevComponents.DotNetBar.SuperTabControl
		{
			return tabControl.SelectedPanel;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::DevComponents.DotNetBar.SuperGrid.GridPanel GetPrimaryGrid<T0>(T0 grid, short keyA, int keyB) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl
		{
			return grid.PrimaryGrid;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetExpandButtonType<T0>(T0 panel, global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType value, char keyA, short keyB) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.ExpandButtonType = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void AddExpandedChanged<T0, T1>(T0 panel, global::DevComponents.DotNetBar.ExpandChangeEventHandler handler, char keyA, int keyB) where T0 : global::DevComponents.DotNetBar.ExpandablePanel
		{
			panel.ExpandedChanged += handler;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsChecked<T0>(T0 button, char keyA, short keyB) where T0 : global::DevComponents.DotNetBar.ButtonX
		{
			return button.Checked;
		}

		/// <summary>
		/// Loads an assembly from a raw image, with optional symbol bytes, under the given security
		/// context source; a malformed image makes Assembly.Load throw BadImageFormatException.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static global::System.Reflection.Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, global::System.Security.SecurityContextSource securityContextSource, int keyA, short keyB)
		{
			return global::System.Reflection.Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogError<T0, T1>(T0 logger, T1 message, int keyA, int keyB) where T0 : global::zalneBex.Logger
		{
			logger.Error(message);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSize<T0>(T0 item, double value, char keyA, int keyB) where T0 : global::DataFeed.MarketDepthItem
		{
			item.Size = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void InvokeMultiLegQuote<T0, T1>(global::DataFeed.NewMultiLegQuoteHandler handler, T1 tick, char keyA, char keyB) where T1 : global::DataFeed.MultiLegTick
		{
			handler.Invoke(tick);
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetParameterName<T0>(T0 parameter, short keyA, int keyB) where T0 : global::RestSharp.Parameter
		{
			return parameter.Name;
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetString<T0>(T0 reader, int ordinal, char keyA, char keyB) where T0 : global::System.Data.Common.DbDataReader
		{
			// DbDataReader.GetString throws on a DBNull value or a non-string column, so check
			// IsDBNull first when the column may be empty.
			return reader.GetString(ordinal);
		}

		[System.Security.SecuritySafeCritical]
		internal static bool AreEqual<T0, T1>(T1 left, T0 right, int keyA, short keyB) where T0 : global::DataFeed.ChartSelection where T1 : global::DataFeed.ChartSelection
		{
			// Uses the == operator resolved for ChartSelection, which compares references unless
			// that type overloads it.
			return left == right;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetHigh<T0>(T0 bar, int keyA, short keyB) where T0 : global::DataFeed.BarInterface
		{
			return bar.High;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSymbolSelection<T0, T1>(T1 request, T0 selection, short keyA, int keyB) where T0 : global::DataFeed.SymbolSelection where T1 : global::DataFeed.OrderRequest
		{
			request.SymbolSelection = selection;
		}

		internal sealed partial class ControlLookup
		{
			internal ClientDetailsPanel ClientPanel;

			internal AccountDetailsPanel AccountPanel;

			internal BalanceDetailsControl BalancePanel;

			internal global::System.ComponentModel.IContainer Components;

			/// <summary>
			/// The three tabs are separate fields rather than a collection, so adding a tab means
			/// adding a field.
			/// </summary>
			internal global::DevComponents.DotNetBar.SuperTabItem FirstTab;

			internal global::DevComponents.DotNetBar.SuperTabItem SecondTab;

			internal global::DevComponents.DotNetBar.SuperTabItem ThirdTab;
		}

		internal sealed class PositionHolder
		{
			/// <summary>
			/// Null until assigned; wraps the response so it can be handed around as one reference.
			/// </summary>
			internal SaxoBank.PositionResponse Position;
		}
	}
}
