using System;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using MySql.Data.MySqlClient;
using calneVo;

namespace SymbolGrid
{
	internal sealed class OrderRecord
	{
		public OrderRecord(string Symbol, string PortfolioName, string Id, string BrkName, string BrkAccountID, string ExternalOrderReference, int OrderType, string LocalOrderID, string ExternalOrderID, double ExecutedPrice, string Status, double LimitPrice, string PlacedFrom, string TimeInForce, DateTime OrderPlacedTime, string Action, DateTime ModifiedTime, string AllOrNone, string DiscretionaryAmount, string OutsideRTH, string ProfitOrderState, string EducationalMessages, string StopIdentifier, string TrailParent, double Leverage, string PairIdOrOcaIdentifier, double SL_TrailPips, string SL_TrailMethod, string SL_ExternalHostID, string SL_ExternalChildID, string SL_CloseIdentifiers, string TriggerOrderID, DateTime ExpiryDate, string AutoTradeEngineName, string AutoTradePortfolioName, string AutoTradeAdvice, string AutoTradeSignalName, string AutoTradeSignalOn, string AutoTradeSignal, string AutoTradeAdviceOn, string AutoTradeExitAdvice, string AutoTradeExitAdviceOn, string AutoTradeExitOnExt)
		{
			// The constructor's parameter names do not match the properties they fill. Go by the
			// assignments, not the names: for example, the LimitPrice argument lands in Fee,
			// ExpiryDate in ExpiresAt, and Leverage in Weight.
			this.Symbol = Symbol;
			// The `trade` field initializer runs before this body, so the assignments below that
			// route through `trade` never meet a null snapshot.
			Broker = PortfolioName;
			ClientId = Id;
			Currency = BrkName;
			Description = BrkAccountID;
			RootSymbol = ExternalOrderReference;
			Lots = OrderType;
			Ticket = LocalOrderID;
			Comment = ExternalOrderID;
			Rebate = ExecutedPrice;
			Memo = Status;
			Fee = LimitPrice;
			Tag = PlacedFrom;
			Annotation = TimeInForce;
			SettlementDate = OrderPlacedTime;
			Origin = Action;
			CreatedAt = ModifiedTime;
			Owner = AllOrNone;
			Side = DiscretionaryAmount;
			Group = OutsideRTH;
			Version = ProfitOrderState;
			Source = EducationalMessages;
			Account = StopIdentifier;
			Target = TrailParent;
			Weight = Leverage;
			Trader = PairIdOrOcaIdentifier;
			// `this.` is required here and on TimeInForce below. Without it, the parameter of the
			// same name would shadow the property, and the line would assign the parameter to
			// itself.
			this.Leverage = SL_TrailPips;
			Category = SL_TrailMethod;
			Region = SL_ExternalHostID;
			this.TimeInForce = SL_ExternalChildID;
			Channel = SL_CloseIdentifiers;
			Exchange = TriggerOrderID;
			ExpiresAt = ExpiryDate;
			Section = AutoTradeEngineName;
			Kind = AutoTradePortfolioName;
			Label = AutoTradeAdvice;
			Parent = AutoTradeSignalName;
			Token = AutoTradeSignalOn;
			Signature = AutoTradeSignal;
			Secret = AutoTradeAdviceOn;
			Salt = AutoTradeExitAdvice;
			Name = AutoTradeExitAdviceOn;
			Alias = AutoTradeExitOnExt;
		}

		public string Symbol { get; set; }

		/// <summary>
		/// Many properties below keep no value of their own and read and write a field of `trade`
		/// under a different name, such as Account to trade.Symbol. Each trade field is used by
		/// exactly one property, so no two properties overwrite each other.
		/// </summary>
		public string Account
		{
			get { return trade.Symbol; }
			set { trade.Symbol = value; }
		}

		public string Broker { get; set; }

		public string Exchange { get; set; }

		public string Gateway
		{
			get { return trade.Account; }
			set { trade.Account = value; }
		}

		public string Currency { get; set; }

		public string Description { get; set; }

		public string RootSymbol
		{
			get { return trade.Side; }
			set { trade.Side = value; }
		}

		public string Notes { get; set; }

		public string Remarks
		{
			get { return trade.OrderType; }
			set { trade.OrderType = value; }
		}

		public DateTime ExpiryDate
		{
			get { return trade.EntryTime; }
			set { trade.EntryTime = value; }
		}

		public string Strategy
		{
			get { return trade.Exchange; }
			set { trade.Exchange = value; }
		}

		/// <summary>
		/// This double reads and writes trade.Quantity, not a price field. The constructor never
		/// sets it; the LimitPrice argument goes to Fee instead.
		/// </summary>
		public double LimitPrice
		{
			get { return trade.Quantity; }
			set { trade.Quantity = value; }
		}

		public string Trader
		{
			get { return trade.Currency; }
			set { trade.Currency = value; }
		}

		public double Quantity { get; set; }

		public string Status
		{
			get { return trade.Comment; }
			set { trade.Comment = value; }
		}

		public string Tier
		{
			get { return trade.Status; }
			set { trade.Status = value; }
		}

		public double Margin
		{
			get { return trade.Price; }
			set { trade.Price = value; }
		}

		public double Price { get; set; }

		public string Instrument
		{
			get { return trade.Reference; }
			set { trade.Reference = value; }
		}

		public DateTime TradeDate
		{
			get { return trade.ExitTime; }
			set { trade.ExitTime = value; }
		}

		public double StopPrice { get; set; }

		public double Multiplier
		{
			get { return trade.StopLoss; }
			set { trade.StopLoss = value; }
		}

		public string Side { get; set; }

		public string OrderType { get; set; }

		public string TimeInForce { get; set; }

		public double Commission
		{
			get { return trade.TakeProfit; }
			set { trade.TakeProfit = value; }
		}

		public double Tax
		{
			get { return trade.Commission; }
			set { trade.Commission = value; }
		}

		public string Venue
		{
			get { return trade.Strategy; }
			set { trade.Strategy = value; }
		}

		public string Note
		{
			get { return trade.Channel; }
			set { trade.Channel = value; }
		}

		public string Destination
		{
			get { return trade.Venue; }
			set { trade.Venue = value; }
		}

		public string Route { get; set; }

		public double RequiredMargin
		{
			get { return trade.Margin; }
			set { trade.Margin = value; }
		}

		public string Reference
		{
			get { return trade.Description; }
			set { trade.Description = value; }
		}

		public string ClientId { get; set; }

		/// <summary>
		/// The int is passed through unchanged, so there is no rounding between Lots and
		/// trade.Lots.
		/// </summary>
		public int Lots
		{
			get { return trade.Lots; }
			set { trade.Lots = value; }
		}

		public string Ticket
		{
			get { return trade.Notes; }
			set { trade.Notes = value; }
		}

		public string Comment { get; set; }

		public double Rebate { get; set; }

		public string Memo { get; set; }

		public double Fee { get; set; }

		public string Tag
		{
			get { return trade.Portfolio; }
			set { trade.Portfolio = value; }
		}

		public string Annotation { get; set; }

		public DateTime SettlementDate
		{
			get { return trade.SettleDate; }
			set { trade.SettleDate = value; }
		}

		public string Origin { get; set; }

		public DateTime CreatedAt { get; set; }

		public string Owner
		{
			get { return trade.Route; }
			set { trade.Route = value; }
		}

		public string Group
		{
			get { return trade.ClientId; }
			set { trade.ClientId = value; }
		}

		public string Version
		{
			get { return trade.Region; }
			set { trade.Region = value; }
		}

		public string Source { get; set; }

		public string Target { get; set; }

		public double Weight { get; set; }

		public double Leverage
		{
			get { return trade.Balance; }
			set { trade.Balance = value; }
		}

		public string Category
		{
			get { return trade.Owner; }
			set { trade.Owner = value; }
		}

		public string Region { get; set; }

		public string Channel
		{
			get { return trade.Category; }
			set { trade.Category = value; }
		}

		public DateTime ExpiresAt
		{
			get { return trade.CreatedAt; }
			set { trade.CreatedAt = value; }
		}

		public string Section { get; set; }

		public string Kind
		{
			get { return trade.Remark; }
			set { trade.Remark = value; }
		}

		public string Label { get; set; }

		public string Parent
		{
			get { return trade.Sector; }
			set { trade.Sector = value; }
		}

		public string Token { get; set; }

		public string Signature { get; set; }

		public string Secret { get; set; }

		public string Salt { get; set; }

		public string Name { get; set; }

		public string Alias
		{
			get { return trade.Group; }
			set { trade.Group = value; }
		}

		/// <summary>
		/// Created once per record and never replaced, so it lives exactly as long as this
		/// OrderRecord.
		/// </summary>
		private QuoteSnapshot.TradeRecord trade = new QuoteSnapshot.TradeRecord();

		/// <summary>
		/// The static helpers below each wrap one call or member access. The trailing key
		/// parameters are not read by any of them.
		/// </summary>
		[SecuritySafeCritical]
		internal static Assembly GetTypeAssembly<T0>(T0 type, char key1, char key2) where T0 : Type
		{
			return type.Assembly;
		}

		[SecuritySafeCritical]
		internal static void ReadSharedConnectionData<T0>(T0 connection, char key1, int key2)
		{
			// MySqlConnection is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
			SymbolManagerConnector.Connection.ReadSharedData((MySqlConnection)(object)connection);
		}

		[SecuritySafeCritical]
		internal static zalneBex.Logger GetObbenoLogger(int key1, int key2)
		{
			return zalneBex.Logger.DFObbeno;
		}

		[SecuritySafeCritical]
		internal static string GetUserDbFilter(int key1, short key2)
		{
			return SymbolManagerConnector.Connection.GetUserDBFilter();
		}

		[SecuritySafeCritical]
		internal static bool IsColumnNull<T0>(T0 reader, int ordinal, char key1, short key2) where T0 : DbDataReader
		{
			return reader.IsDBNull(ordinal);
		}

		/// <summary>
		/// Casting to string throws InvalidCastException for a non-string argument. Path.Combine
		/// discards the earlier parts when a later part is rooted, so ("a", @"C:\b", "c") gives
		/// @"C:\b\c".
		/// </summary>
		[SecuritySafeCritical]
		internal static string CombinePath<T0, T1, T2>(T1 first, T0 second, T2 third, char key1, short key2) where T0 : class where T1 : class where T2 : class
		{
			return Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
		}

		[SecuritySafeCritical]
		internal static void SetSelectedIndex<T0>(T0 listControl, int index, int key1, int key2) where T0 : System.Windows.Forms.ListControl
		{
			listControl.SelectedIndex = index;
		}

		[SecuritySafeCritical]
		internal static SuperTabLinearGradientColorTable GetGradientTable<T0>(T0 colorTable, char key1, short key2) where T0 : SuperTabColorTable
		{
			return colorTable.Background;
		}

		[SecuritySafeCritical]
		internal static void InsertSubItem<T0, T1>(T1 items, int index, T0 item, int key1, short key2) where T0 : BaseItem where T1 : SubItemsCollection
		{
			items.Insert(index, item);
		}

		[SecuritySafeCritical]
		internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, char key1, short key2) where T0 : PanelEx
		{
			panel.ColorSchemeStyle = style;
		}

		[SecuritySafeCritical]
		internal static void SetGradientAngle<T0>(T0 itemStyle, int angle, short key1, int key2) where T0 : DevComponents.DotNetBar.ItemStyle
		{
			itemStyle.GradientAngle = angle;
		}

		[SecuritySafeCritical]
		internal static void SetDisplayMember<T0, T1>(T1 comboBox1, T0 displayMember, int key1, short key2) where T0 : class where T1 : System.Windows.Forms.ListControl
		{
			comboBox1.DisplayMember = (string)(object)displayMember;
		}

		[SecuritySafeCritical]
		internal static void SetCancelPopup<T0>(T0 e, bool cancel, char key1, short key2) where T0 : GridFilterPopupLoadEventArgs
		{
			e.Cancel = cancel;
		}

		[SecuritySafeCritical]
		internal static int GetColorLuminance(Color color, char key1, short key2)
		{
			return calneVo.Extensions.Luminance(color);
		}

		[SecuritySafeCritical]
		internal static void SetSelectionGranularity<T0>(T0 panel, SelectionGranularity granularity, short key1, short key2) where T0 : GridPanel
		{
			panel.SelectionGranularity = granularity;
		}

		[SecuritySafeCritical]
		internal static double ConvertToDouble<T0>(T0 value, int key1, int key2)
		{
			return calneVo.Extensions.ConvertToDouble(value);
		}

		[SecuritySafeCritical]
		internal static bool IsValidPrice(double price, short key1, int key2)
		{
			return calneVo.Extensions.IsValidPrice(price);
		}

		/// <summary>
		/// Both sides are cast to string, so this compares values, not references. Two nulls
		/// compare equal, and null compared with "" does not.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool AreEqualStrings<T0, T1>(T1 left, T0 right, short key1, int key2) where T0 : class where T1 : class
		{
			return (string)(object)left == (string)(object)right;
		}

		[SecuritySafeCritical]
		internal static Keys GetPressedKey<T0>(T0 e, short key1, short key2) where T0 : KeyEventArgs
		{
			return e.KeyCode;
		}

		[SecuritySafeCritical]
		internal static string GetGridCellText<T0, T1, T2>(T0 grid, T1 row, T2 column, int key1, int key2) where T0 : beeUI.beeSuperGrid where T1 : GridRow
		{
			return grid.GetStringCell(row, column);
		}

		[SecuritySafeCritical]
		internal static object GetSelectedItem<T0>(T0 comboBox, short key1, char key2) where T0 : ComboBox
		{
			return comboBox.SelectedItem;
		}

		[SecuritySafeCritical]
		internal static void SetIncrement<T0>(T0 input, double increment, short key1, int key2) where T0 : DoubleInput
		{
			input.Increment = increment;
		}

		[SecuritySafeCritical]
		internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, short key1, char key2) where T0 : NumericInputBase
		{
			input.ValueChangedTrigger = trigger;
		}

		[SecuritySafeCritical]
		internal static double GetFilledQuantity<T0>(T0 order, int key1, char key2) where T0 : RealMarketOrder
		{
			return order.FilledQuantity;
		}

		/// <summary>
		/// The rectangle is taken by ref, so the struct is not copied on each call; it is only
		/// read.
		/// </summary>
		[SecuritySafeCritical]
		internal static int GetRectangleLeft(ref Rectangle rectangle, char key1, int key2)
		{
			return rectangle.Left;
		}

		/// <summary>
		/// Substring throws ArgumentOutOfRangeException when startIndex is negative or greater than
		/// the length. A startIndex equal to the length returns "".
		/// </summary>
		[SecuritySafeCritical]
		internal static string GetTail<T0>(T0 text, int startIndex, short key1, char key2) where T0 : class
		{
			return ((string)(object)text).Substring(startIndex);
		}

		/// <summary>
		/// On failure, TryParseExact sets result to default(DateTime) rather than leaving the
		/// caller's earlier value in place. The text must match the format exactly; for example,
		/// "yyyyMMdd" accepts "20240105" but rejects "2024-01-05".
		/// </summary>
		[SecuritySafeCritical]
		internal static bool TryParseExactDate<T0, T1, T2>(T1 text, T2 format, T0 provider, DateTimeStyles styles, ref DateTime result, char key1, short key2) where T0 : IFormatProvider where T1 : class where T2 : class
		{
			return DateTime.TryParseExact((string)(object)text, (string)(object)format, provider, styles, out result);
		}

		/// <summary>
		/// Both sides are cast to the base type first, so this uses the == operator declared on
		/// BrokerOrderParameters. If that type declares none, this is a reference comparison.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool AreOrderParametersEqual<T0, T1>(T0 left, T1 right, short key1, int key2) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters
		{
			return left == right;
		}

		[SecuritySafeCritical]
		internal static void SetShowOnlyCustom<T0>(T0 window, bool showOnlyCustom, short key1, int key2) where T0 : SymbolSelectionWindow
		{
			window.ShowOnlyCustom = showOnlyCustom;
		}

		/// <summary>
		/// ShowDialog blocks until the form closes. The form is not disposed here, so the caller
		/// owns it.
		/// </summary>
		[SecuritySafeCritical]
		internal static DialogResult ShowDialogResult<T0>(T0 form, short key1, int key2) where T0 : Form
		{
			return form.ShowDialog();
		}

		[SecuritySafeCritical]
		internal static void ShowRealTimeWarning<T0>(T0 feed, int mode, int flags, char key1, int key2) where T0 : IDataFeed
		{
			DataManager.DisplayRealTimeConnectionsWarning(feed, mode, flags);
		}

		[SecuritySafeCritical]
		internal static DateTime GetBarDate<T0>(T0 bar, int key1, int key2) where T0 : BarInterface
		{
			return bar.Date;
		}

		/// <summary>
		/// Unlike TryParseExactDate, this throws FormatException on a mismatch and
		/// ArgumentNullException on null text or format.
		/// </summary>
		[SecuritySafeCritical]
		internal static DateTime ParseExactDate<T0, T1, T2>(T2 text, T0 format, T1 provider, short key1, int key2) where T0 : class where T1 : IFormatProvider where T2 : class
		{
			return DateTime.ParseExact((string)(object)text, (string)(object)format, provider);
		}

		[SecuritySafeCritical]
		internal static string FormatCurrency<T0>(double value, T0 currency, int key1, char key2) where T0 : class
		{
			return calneVo.Extensions.ToCurrencyString(value, (string)(object)currency);
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException unless startIndex + length is no greater than the
		/// text length. For example, "ABCDEF" with (2, 3) gives "CDE".
		/// </summary>
		[SecuritySafeCritical]
		internal static string GetSubstringRange<T0>(T0 text, int startIndex, int length, int key1, int key2) where T0 : class
		{
			return ((string)(object)text).Substring(startIndex, length);
		}

		[SecuritySafeCritical]
		internal static void SetTriggerId<T0, T1>(T0 order, T1 value, short key1, short key2) where T0 : SingleRealMarketOrder where T1 : class
		{
			order.TriggerID = (string)(object)value;
		}

		/// <summary>
		/// IndexOf(string) uses the current culture, so results can differ from an ordinal search.
		/// It returns 0 for an empty value, -1 when the value is not found, and throws on a null
		/// value.
		/// </summary>
		[SecuritySafeCritical]
		internal static int IndexOfText<T0, T1>(T1 text, T0 value, int key1, short key2) where T0 : class where T1 : class
		{
			return ((string)(object)text).IndexOf((string)(object)value);
		}

		[SecuritySafeCritical]
		internal static GridItemsCollection GetGridRows<T0>(T0 container, char key1, char key2) where T0 : GridContainer
		{
			return container.Rows;
		}

		[SecuritySafeCritical]
		internal static Cursor GetDefaultCursor(char key1, short key2)
		{
			return Cursors.Default;
		}

		[SecuritySafeCritical]
		internal static int GetControlWidth<T0>(T0 control, int key1, char key2) where T0 : Control
		{
			return control.Width;
		}

		[SecuritySafeCritical]
		internal static string GetBrokerCostName<T0>(T0 costs, char key1, char key2) where T0 : BrokerCosts
		{
			return costs.Name;
		}

		[SecuritySafeCritical]
		internal static void SetControlHeight<T0>(T0 control, int height, char key1, int key2) where T0 : Control
		{
			control.Height = height;
		}

		/// <summary>
		/// All fields start as null. Whoever creates an instance must fill the socket and buffer
		/// before use.
		/// </summary>
		internal sealed class ConnectionState
		{
			internal string host;

			internal Socket socket;

			internal byte[] buffer;

			internal OrderFeed.LineSplitter options;

			internal ConnectionState()
			{
			}
		}
	}
}
