/*
 * Holds an account's liquidity and margin breakdown as labelled numeric properties, and also
 * serves as a set of static helper methods, each forwarding to a single library call. Nine input
 * values live in a private levels object and the rest in private fields. Four read-only totals are
 * recomputed from those inputs on every get, so changing any input is reflected the next time a
 * total is read. Each helper takes two trailing key arguments, and only IsPriceValid and
 * GetOrderIdentifier read them, to pick between two results.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using RestSharp;

namespace OrderFeed
{
	/// <summary>
	/// Each property carries a Category code and a Description whose letter prefix (a, b, c and so
	/// on) is what the formulas in the totals' descriptions refer to.
	/// </summary>
	internal sealed class MarginSummary
	{
		/// <summary>
		/// Backing fields for the inputs not held in levels; each stays 0 until its setter is
		/// called.
		/// </summary>
		private double derivativesLiquidity;
		private double pendingOrdersLiquidity;
		private double blockedShortSale;
		private double longOvernightCredit;
		private double blockedShortMargin;
		private double blockedIntraday;
		private double eurexInitialMargin;
		private double eurexIntradayMargin;
		private double cmeInitialMargin;
		private double portfolioValue;
		private double potentialPnlLastPrice;
		private double potentialPnlMidPrice;
		private double potentialPnlBestMidPrice;

		/// <summary>
		/// Stores Level1 to Level9 for CashInvestable, DerivativesTransferable, BlockedShortPnl,
		/// InitialMarginIdem, IntradayMarginIdem, CmeIntradayMargin, LiffeInitialMargin,
		/// LiffeIntradayMargin and RealizedPnl, in that order; a new instance is created per
		/// summary by this initializer.
		/// </summary>
		private SymbolSelectionForm.NumericValues levels = new SymbolSelectionForm.NumericValues();

		/// <summary>
		/// Category codes are zero-padded so that sorting them as strings keeps numeric order:
		/// "010" sorts after "009", whereas "10" would sort before "9".
		/// </summary>
		[System.ComponentModel.Category("000")]
		[System.ComponentModel.Description("a) Liquidità investibile in Azioni e Covered Warrant")]
		public double CashInvestable
		{
			get { return levels.Level1; }
			set { levels.Level1 = value; }
		}

		[System.ComponentModel.Category("001")]
		[System.ComponentModel.Description("di cui trasferibile per Derivati")]
		public double DerivativesTransferable
		{
			// DerivativesTransferable is not added into any of the totals below.
			get { return levels.Level2; }
			set { levels.Level2 = value; }
		}

		[System.ComponentModel.Category("002")]
		[System.ComponentModel.Description("b) Liquidità investibile in Derivati")]
		public double DerivativesLiquidity
		{
			get { return derivativesLiquidity; }
			set { derivativesLiquidity = value; }
		}

		[System.ComponentModel.Category("003")]
		[System.ComponentModel.Description("c) Liquidità a fronte di Ordini Immessi e Non Eseguiti")]
		public double PendingOrdersLiquidity
		{
			get { return pendingOrdersLiquidity; }
			set { pendingOrdersLiquidity = value; }
		}

		[System.ComponentModel.Description("d) Liquidità bloccata derivante da vendita Short Overnight")]
		[System.ComponentModel.Category("004")]
		public double BlockedShortSale
		{
			get { return blockedShortSale; }
			set { blockedShortSale = value; }
		}

		[System.ComponentModel.Description("#) Importo accreditato per Operatività Long Overnight")]
		[System.ComponentModel.Category("005")]
		public double LongOvernightCredit
		{
			// LongOvernightCredit is not added into any of the totals below either.
			get { return longOvernightCredit; }
			set { longOvernightCredit = value; }
		}

		[System.ComponentModel.Category("006")]
		[System.ComponentModel.Description("e) Liquidità Bloccata per Margine di garanzia Short Overnight")]
		public double BlockedShortMargin
		{
			get { return blockedShortMargin; }
			set { blockedShortMargin = value; }
		}

		[System.ComponentModel.Category("007")]
		[System.ComponentModel.Description("f) Profit/Loss Bloccato per Margine di garanzia Short Overnight;")]
		public double BlockedShortPnl
		{
			get { return levels.Level3; }
			set { levels.Level3 = value; }
		}

		[System.ComponentModel.Description("m) Liquidità Bloccata per Operatività Intraday")]
		[System.ComponentModel.Category("008")]
		public double BlockedIntraday
		{
			get { return blockedIntraday; }
			set { blockedIntraday = value; }
		}

		[System.ComponentModel.Description("g) Margini Iniziali su Derivati IDEM")]
		[System.ComponentModel.Category("009")]
		public double InitialMarginIdem
		{
			get { return levels.Level4; }
			set { levels.Level4 = value; }
		}

		[System.ComponentModel.Description("n) Margini Intraday su Derivati IDEM")]
		[System.ComponentModel.Category("010")]
		public double IntradayMarginIdem
		{
			get { return levels.Level5; }
			set { levels.Level5 = value; }
		}

		[System.ComponentModel.Description("h) Margini Iniziali su Derivati EUREX")]
		[System.ComponentModel.Category("011")]
		public double EurexInitialMargin
		{
			get { return eurexInitialMargin; }
			set { eurexInitialMargin = value; }
		}

		[System.ComponentModel.Description("o) Margini Intraday su Derivati EUREX")]
		[System.ComponentModel.Category("012")]
		public double EurexIntradayMargin
		{
			get { return eurexIntradayMargin; }
			set { eurexIntradayMargin = value; }
		}

		[System.ComponentModel.Description("i) Margini Iniziali su Derivati CME")]
		[System.ComponentModel.Category("013")]
		public double CmeInitialMargin
		{
			get { return cmeInitialMargin; }
			set { cmeInitialMargin = value; }
		}

		[System.ComponentModel.Category("014")]
		[System.ComponentModel.Description("p) Margini Intraday su Derivati CME")]
		public double CmeIntradayMargin
		{
			get { return levels.Level6; }
			set { levels.Level6 = value; }
		}

		[System.ComponentModel.Description("l) Margini Iniziali su Derivati LIFFE")]
		[System.ComponentModel.Category("015")]
		public double LiffeInitialMargin
		{
			get { return levels.Level7; }
			set { levels.Level7 = value; }
		}

		[System.ComponentModel.Category("016")]
		[System.ComponentModel.Description("q) Margini Intraday su Derivati LIFFE")]
		public double LiffeIntradayMargin
		{
			get { return levels.Level8; }
			set { levels.Level8 = value; }
		}

		[System.ComponentModel.Description("r) Liquidità Non Disponibile (c+d+e+f+g+h+i+l)")]
		[System.ComponentModel.Category("017")]
		public double UnavailableLiquidity
		{
			get
			{
				// Sums c, d, e, f, g, h, i and l, the pending, short-sale and initial-margin
				// amounts; for example, pending 100, short sale 50 and IDEM initial 25, with all
				// others 0, gives 175.
				return PendingOrdersLiquidity + BlockedShortSale + BlockedShortMargin + BlockedShortPnl + InitialMarginIdem + EurexInitialMargin + CmeInitialMargin + LiffeInitialMargin;
			}
		}

		[System.ComponentModel.Description("s) Totale Liquidità Bloccata Intraday (m+n+o+p+q)")]
		[System.ComponentModel.Category("018")]
		public double TotalBlockedIntraday
		{
			get
			{
				// Sums m, n, o, p and q, the intraday block plus the four intraday margins; for
				// example, BlockedIntraday 40 and EurexIntradayMargin 60 give 100.
				return BlockedIntraday + IntradayMarginIdem + EurexIntradayMargin + CmeIntradayMargin + LiffeIntradayMargin;
			}
		}

		[System.ComponentModel.Description("t) Totale Liquidità Non Disponibile (r+s)")]
		[System.ComponentModel.Category("019")]
		public double TotalUnavailable
		{
			// Adds the two subtotals rather than the raw inputs, so with the examples above it
			// returns 175 + 100 = 275.
			get { return UnavailableLiquidity + TotalBlockedIntraday; }
		}

		[System.ComponentModel.Category("020")]
		[System.ComponentModel.Description("u) Controvalore Totale Portafoglio")]
		public double PortfolioValue
		{
			get { return portfolioValue; }
			set { portfolioValue = value; }
		}

		[System.ComponentModel.Description("v) Valore Totale (a+b+c+e+f+g+h+i+l+n+o+p+q+u)")]
		[System.ComponentModel.Category("021")]
		public double TotalValue
		{
			get
			{
				// Unlike TotalUnavailable, this leaves out BlockedShortSale (d) and
				// BlockedIntraday (m), but adds CashInvestable, DerivativesLiquidity and
				// PortfolioValue; for example, cash 1000, portfolio 500 and pending 100, with the
				// rest 0, gives 1600.
				return CashInvestable + DerivativesLiquidity + PendingOrdersLiquidity + BlockedShortMargin + BlockedShortPnl + InitialMarginIdem + EurexInitialMargin + CmeInitialMargin + LiffeInitialMargin + IntradayMarginIdem + EurexIntradayMargin + CmeIntradayMargin + LiffeIntradayMargin + PortfolioValue;
			}
		}

		[System.ComponentModel.Description("Profit/Loss Realizzato in data odierna")]
		[System.ComponentModel.Category("022")]
		public double RealizedPnl
		{
			get { return levels.Level9; }
			set { levels.Level9 = value; }
		}

		[System.ComponentModel.Category("023")]
		[System.ComponentModel.Description("Profit/Loss Potenziale (Last price)")]
		public double PotentialPnlLastPrice
		{
			get { return potentialPnlLastPrice; }
			set { potentialPnlLastPrice = value; }
		}

		[System.ComponentModel.Category("024")]
		[System.ComponentModel.Description("Profit/Loss Potenziale (Media Bid/Ask)")]
		public double PotentialPnlMidPrice
		{
			get { return potentialPnlMidPrice; }
			set { potentialPnlMidPrice = value; }
		}

		[System.ComponentModel.Category("025")]
		[System.ComponentModel.Description("Profit/Loss Potenziale (Media Best Bid/Best Ask)")]
		public double PotentialPnlBestMidPrice
		{
			get { return potentialPnlBestMidPrice; }
			set { potentialPnlBestMidPrice = value; }
		}

		/// <summary>
		/// All inputs start at 0, so every total reads 0 until setters run.
		/// </summary>
		public MarginSummary()
		{
		}

		static MarginSummary()
		{
			// Runs once per application domain, before the first instance is created or any static
			// helper below is called.
			SymbolDetailsPanel.HookResourceResolve();
		}

		/// <summary>
		/// From here on, each helper passes its first arguments to the member named in its body;
		/// key1 and key2 are unused unless a branch below reads them.
		/// </summary>
		internal static double ReadDouble<T>(T reader, int ordinal, int key1, short key2) where T : DbDataReader
		{
			// A NULL column should be checked with IsFieldNull first, since GetDouble has no null
			// result to return.
			return reader.GetDouble(ordinal);
		}

		internal static bool IsFieldNull<T>(T reader, int ordinal, char key1, int key2) where T : DbDataReader
		{
			return reader.IsDBNull(ordinal);
		}

		internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(char key1, short key2)
		{
			return StyleManager.MetroColorGeneratorParameters;
		}

		internal static void SetCanvasColor<T>(T panel, Color color, int key1, int key2) where T : PanelEx
		{
			panel.CanvasColor = color;
		}

		internal static void SetBorderRightWidth<T>(T style, int width, int key1, short key2) where T : ElementStyle
		{
			style.BorderRightWidth = width;
		}

		internal static void SetCornerDiameter<T>(T style, int diameter, short key1, int key2) where T : ElementStyle
		{
			style.CornerDiameter = diameter;
		}

		internal static void SetDrawMode<T>(T comboBox, DrawMode drawMode, short key1, char key2) where T : ComboBox
		{
			comboBox.DrawMode = drawMode;
		}

		internal static void SetFilterPopupCancel<T>(T args, bool cancel, short key1, char key2) where T : GridFilterPopupLoadEventArgs
		{
			args.Cancel = cancel;
		}

		internal static void FormatGridCellValue<T>(T args, char key1, int key2) where T : GridGetCellFormattedValueEventArgs
		{
			// Hands args to the static UnderlyingGrid's own formatting method, which sets the
			// formatted value on args.
			SymbolManagerConnector.UnderlyingGrid.GetCellFormattedValue(args);
		}

		internal static Font GetControlFont<T>(T control, int key1, int key2) where T : Control
		{
			return control.Font;
		}

		internal static bool IsPriceValid(double price, int key1, short key2)
		{
			// Reaches the extension check only when key1 XOR key2 equals 34; for example, key1 =
			// 40 and key2 = 10 give 40 ^ 10 = 34, and 34 - 33 = 1.
			if ((key1 ^ key2) - 33 == 1)
			{
				return calneVo.Extensions.IsValidPrice(price);
			}
			// For any other key pair, the result is true only when price is NaN.
			return double.IsNaN(price);
		}

		internal static double GetAbsoluteValue(double value, char key1, short key2)
		{
			// For example, -3.5 gives 3.5; NaN stays NaN.
			return Math.Abs(value);
		}

		internal static bool GetChecked<T>(T checkBox, int key1, short key2) where T : DevComponents.DotNetBar.Controls.CheckBoxX
		{
			return checkBox.Checked;
		}

		internal static void SetGridElementTag<T0, T1>(T1 element, T0 tag, char key1, short key2) where T1 : GridElement
		{
			element.Tag = tag;
		}

		internal static void SetExpandButtonType<T>(T grid, ExpandButtonType expandButtonType, char key1, short key2) where T : SuperGridControl
		{
			grid.ExpandButtonType = expandButtonType;
		}

		internal static void SetLicenseKey<T0, T1>(T0 grid, T1 licenseKey, char key1, char key2) where T0 : SuperGridControl where T1 : class
		{
			// The cast through object throws InvalidCastException when licenseKey is not a string,
			// while null passes through as a null key.
			grid.LicenseKey = (string)(object)licenseKey;
		}

		internal static GridContainer GetGridRowContainer<T>(T args, char key1, short key2) where T : GridRowEventArgs
		{
			// Throws InvalidCastException when the row is not a GridContainer.
			return (GridContainer)(object)args.GridRow;
		}

		internal static Form ShowTaskErrorDialog<T0, T1, T2>(T0 text, T2 caption, bool option, T1 owner, int key1, char key2) where T0 : class where T1 : IWin32Window where T2 : class
		{
			object result = beeUI.beeDialogs.ShowTaskError((string)(object)text, (string)(object)caption, option, owner);
			// Returns null when the dialog result is not a Form.
			return result as Form;
		}

		internal static void SetElementStyleClass<T0, T1>(T1 style, T0 className, int key1, char key2) where T0 : class where T1 : ElementStyle
		{
			style.Class = (string)(object)className;
		}

		internal static void SetShortcut<T>(T settings, eShortcut shortcut, char key1, short key2) where T : InputButtonSettings
		{
			settings.Shortcut = shortcut;
		}

		internal static string FormatMessage<T0, T1, T2>(T0 format, T2 arg0, T1 arg1, int key1, char key2) where T0 : class
		{
			// The format string must use only placeholders {0} and {1}; a higher index throws
			// FormatException, and a null format throws ArgumentNullException.
			return string.Format((string)(object)format, arg0, arg1);
		}

		internal static Task CreateDelayTask(int milliseconds, char key1, char key2)
		{
			// The delay starts at once; -1 means wait forever, and any other negative value throws
			// ArgumentOutOfRangeException.
			return Task.Delay(milliseconds);
		}

		internal static void WaitForTask<T>(T task, short key1, char key2) where T : Task
		{
			// Blocks the calling thread until the task ends; a faulted task rethrows its error
			// wrapped in AggregateException.
			task.Wait();
		}

		/// <summary>
		/// Casts handler to OnModifyOrderCompleteDelegate and message to string before invoking; a
		/// null handler throws NullReferenceException at the call.
		/// </summary>
		internal static void InvokeOrderModified<T0, T1>(T1 handler, Guid firstId, bool flag, Guid secondId, T0 message, char key1, int key2) where T0 : class where T1 : class
		{
			((OnModifyOrderCompleteDelegate)(object)handler).Invoke(firstId, flag, secondId, (string)(object)message);
		}

		internal static IRestRequest AddRequestParameter<T0, T1, T2>(T0 request, T2 name, T1 value, short key1, short key2) where T0 : RestRequest where T1 : class where T2 : class
		{
			// AddQueryParameter returns the request it was called on, so calls can be chained.
			return request.AddQueryParameter((string)(object)name, (string)(object)value);
		}

		/// <summary>
		/// Casts handler to UpdateMarketDepthHandler; a handler of another delegate type throws
		/// InvalidCastException.
		/// </summary>
		internal static void InvokeMarketDepthUpdate<T0, T1>(T0 handler, T1 depth, int key1, char key2) where T0 : class where T1 : MarketDepth
		{
			((UpdateMarketDepthHandler)(object)handler).Invoke(depth);
		}

		internal static string GetNewLine(char key1, short key2)
		{
			return Environment.NewLine;
		}

		internal static void SetRequestQuantity<T>(T order, double quantity, int key1, short key2) where T : RealMarketOrder
		{
			order.RequestQuantity = quantity;
		}

		internal static string GetOrderIdentifier<T>(T order, int key1, char key2) where T : SingleRealMarketOrder
		{
			// Returns TriggerID only when key1 XOR key2 equals 76, for example 64 ^ 12 = 76; every
			// other pair returns OrderID.
			if ((key2 ^ key1) - 75 == 1)
			{
				return order.TriggerID;
			}
			return order.OrderID;
		}

		internal static void SetSymbolSelection<T0, T1>(T1 request, T0 selection, char key1, short key2) where T0 : SymbolSelection where T1 : OrderRequest
		{
			request.SymbolSelection = selection;
		}

		internal static OptionChain LoadOptionChain<T>(T fileName, char key1, char key2) where T : class
		{
			// The cast means fileName must be a string or null.
			return OptionChain.LoadFromFile((string)(object)fileName);
		}

		internal static int GetMaxValue(int first, int second, short key1, int key2)
		{
			return Math.Max(first, second);
		}

		internal static void ClearParameters<T>(T parameters, short key1, int key2) where T : DbParameterCollection
		{
			parameters.Clear();
		}

		internal static int AddParameter<T0, T1>(T0 parameters, T1 parameter, int key1, short key2)
		{
			// Returns the index the parameter received in the collection.
			// Both types are sealed, which C# refuses as constraints (CS0701): the casts stand in for them.
			return ((SQLiteParameterCollection)(object)parameters).Add((SQLiteParameter)(object)parameter);
		}

		internal static TimeSpan GetTimeSpanFromMinutes(double minutes, int key1, short key2)
		{
			// Fractions are kept; for example, 1.5 gives one minute thirty seconds.
			return TimeSpan.FromMinutes(minutes);
		}

		internal static void ApplyDisplayFormat<T>(T input, int key1, short key2) where T : beeUI.beeDoubleInput
		{
			input.SetDisplayFormat();
		}

		internal static Form GetMainForm(int key1, short key2)
		{
			// Null when MainFormInstance is not a Form or is unset.
			return beeUI.Globals.MainFormInstance as Form;
		}

		internal static void SetSorted<T>(T comboBox, bool sorted, char key1, short key2) where T : ComboBox
		{
			comboBox.Sorted = sorted;
		}

		internal static double GetBracketStopLoss<T>(T parameters, int key1, short key2) where T : ChartOrderParameters
		{
			return parameters.BracketStopLossPriceAmount;
		}

		internal static double GetBracketTakeProfit<T>(T parameters, short key1, short key2) where T : ChartOrderParameters
		{
			return parameters.BracketTakeProfitPriceAmount;
		}

		internal static void ResetVisualInput<T>(T control, int key1, int key2) where T : VisualControlBase
		{
			control.ResetInputPosition();
		}

		internal static object GetPropertyValue<T0, T1>(T1 property, T0 target, short key1, char key2) where T1 : PropertyInfo
		{
			// target may be null only for a static property; for an instance property, a null
			// target throws TargetException.
			return property.GetValue(target);
		}

		internal static CellVisualStyles GetCellVisualStyles<T>(T styles, int key1, char key2) where T : DefaultVisualStyles
		{
			// Throws InvalidCastException if CellStyles is not a CellVisualStyles.
			return (CellVisualStyles)(object)styles.CellStyles;
		}

		internal static void SetImagePadding<T0, T1>(T0 style, T1 padding, int key1, int key2) where T0 : CellVisualStyle where T1 : DevComponents.DotNetBar.SuperGrid.Style.Padding
		{
			style.ImagePadding = padding;
		}

		internal static void SetVisualStylePadding<T0, T1>(T0 style, T1 padding, short key1, short key2) where T0 : VisualStyle where T1 : DevComponents.DotNetBar.SuperGrid.Style.Padding
		{
			style.Padding = padding;
		}

		internal static GridPanelVisualStyle GetGridPanelStyle<T>(T styles, char key1, char key2) where T : DefaultVisualStyles
		{
			return styles.GridPanelStyle;
		}

		internal static GroupHeaderVisualStyles GetGroupHeaderStyles<T>(T styles, short key1, char key2) where T : DefaultVisualStyles
		{
			// Uses as, so the result is null rather than an exception when the type differs.
			return styles.GroupHeaderStyles as GroupHeaderVisualStyles;
		}

		internal static SuperTabCloseBox GetCloseBox<T>(T controlBox, int key1, int key2) where T : SuperTabControlBox
		{
			// Returns the tab control box's close box.
			return controlBox.CloseBox;
		}
	}
}
