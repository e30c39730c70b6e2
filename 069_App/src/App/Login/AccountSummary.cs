/*
 * Holds an account's summary figures as strings, each exposed through a property whose Description
 * attribute carries its display caption. It also provides a set of stateless static one-line
 * helpers and two classes that hold control references. Most properties read and write a private
 * field. A group of them instead go through this instance's own FeedContext.ResourceLabels object,
 * so their values live in that object's members rather than in fields. Each static helper forwards
 * to a single property, method or comparison of a library or application type. TabControls and
 * LayoutControls only group controls and contain no logic.
 */
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Login
{
	/// <summary>
	/// Nothing is parsed or validated here: each setter stores the string it receives, null
	/// included, and each getter returns it unchanged, so any number formatting must happen before
	/// assignment.
	/// </summary>
	internal sealed class AccountSummary
	{
		/// <summary>
		/// The backing fields start null because the constructor assigns nothing, so a getter
		/// returns null until its setter has run.
		/// </summary>
		private string totalAssets;

		private string marginedTotalAssets;

		private string availableOperating;

		private string availableDerivatives;

		private string availableWithCredit;

		private string currentAccountBalance;

		private string pledgedOvernightDerivativesBalance;

		private string bankingPendingItems;

		private string realizedProfitLoss;

		private string executedOrderCashCommissions;

		private string cashAndLiveOrders;

		private string potentialCashProfitLoss;

		private string derivativesLivePotentialProfitLoss;

		private string credit;

		private string collateralSecuritiesLiquidity;

		private string shortPositionsAndOrdersMargin;

		private string longCashLiveOrders;

		private string liveOrderCashCommissions;

		private string marginedCashPositionValue;

		private string pledgedMargins;

		private string superDerivativesPotentialProfitLoss;

		private string unmarginedLiveOrders;

		private string maxAvailableAutoCloseLimit;

		private string pledgedMarginErosionPercentage;

		/// <summary>
		/// The field initializer creates a separate labels object for each summary, and the class
		/// never reassigns it. The label-backed properties therefore always find a non-null object
		/// and never share storage with another instance.
		/// </summary>
		private FeedContext.ResourceLabels labels = new FeedContext.ResourceLabels();

		/// <summary>
		/// Only the field initializers run, which creates the labels object; every string field
		/// stays null.
		/// </summary>
		public AccountSummary()
		{
		}

		[Description("Totale Asset")]
		public string TotalAssets
		{
			get
			{
				return this.totalAssets;
			}
			set
			{
				this.totalAssets = value;
			}
		}

		[Description("Totale Asset Marginato")]
		public string MarginedTotalAssets
		{
			get
			{
				return this.marginedTotalAssets;
			}
			set
			{
				this.marginedTotalAssets = value;
			}
		}

		[Description("Disponibile Operativo")]
		public string AvailableOperating
		{
			get
			{
				return this.availableOperating;
			}
			set
			{
				this.availableOperating = value;
			}
		}

		[Description("Disponibile Derivati")]
		public string AvailableDerivatives
		{
			get
			{
				return this.availableDerivatives;
			}
			set
			{
				this.availableDerivatives = value;
			}
		}

		[Description("Disponibile con Fido")]
		public string AvailableWithCredit
		{
			get
			{
				return this.availableWithCredit;
			}
			set
			{
				this.availableWithCredit = value;
			}
		}

		[Description("Saldo Conto Corrente")]
		public string CurrentAccountBalance
		{
			get
			{
				return this.currentAccountBalance;
			}
			set
			{
				this.currentAccountBalance = value;
			}
		}

		[Description("Saldo Conto Corrente Vincolato Derivati Overnight")]
		public string PledgedOvernightDerivativesBalance
		{
			get
			{
				return this.pledgedOvernightDerivativesBalance;
			}
			set
			{
				this.pledgedOvernightDerivativesBalance = value;
			}
		}

		[Description("Partite Prenotate Banking")]
		public string BankingPendingItems
		{
			get
			{
				return this.bankingPendingItems;
			}
			set
			{
				this.bankingPendingItems = value;
			}
		}

		/// <summary>
		/// Backed by labels.HeaderLabel instead of a private field, so whatever that member of this
		/// instance's labels object holds is what this property returns.
		/// </summary>
		[Description("Ordini Live")]
		public string LiveOrders
		{
			get
			{
				return this.labels.HeaderLabel;
			}
			set
			{
				this.labels.HeaderLabel = value;
			}
		}

		[Description("Profit/Loss Realizzato")]
		public string RealizedProfitLoss
		{
			get
			{
				return this.realizedProfitLoss;
			}
			set
			{
				this.realizedProfitLoss = value;
			}
		}

		[Description("Commissioni Cash (ordini eseguiti)")]
		public string ExecutedOrderCashCommissions
		{
			get
			{
				return this.executedOrderCashCommissions;
			}
			set
			{
				this.executedOrderCashCommissions = value;
			}
		}

		/// <summary>
		/// Backed by labels.FooterLabel. The as-string conversion of an already string value passes
		/// it through unchanged, null included, so it acts like a plain assignment.
		/// </summary>
		[Description("Margini Vincolati e Profit/Loss Potenziale")]
		public string PledgedMarginsPotentialProfitLoss
		{
			get
			{
				return this.labels.FooterLabel;
			}
			set
			{
				this.labels.FooterLabel = (value as string);
			}
		}

		[Description("Cash e Ordini Live")]
		public string CashAndLiveOrders
		{
			get
			{
				return this.cashAndLiveOrders;
			}
			set
			{
				this.cashAndLiveOrders = value;
			}
		}

		/// <summary>
		/// Backed by labels.TitleLabel; renaming or repurposing that member changes this property
		/// as well.
		/// </summary>
		[Description("Derivati e Ordini Live")]
		public string DerivativesAndLiveOrders
		{
			get
			{
				return this.labels.TitleLabel;
			}
			set
			{
				this.labels.TitleLabel = value;
			}
		}

		[Description("Profit/Loss Potenziale Cash")]
		public string PotentialCashProfitLoss
		{
			get
			{
				return this.potentialCashProfitLoss;
			}
			set
			{
				this.potentialCashProfitLoss = value;
			}
		}

		[Description("Derivati, Ordini Live e Profit/Loss Potenziale")]
		public string DerivativesLivePotentialProfitLoss
		{
			get
			{
				return this.derivativesLivePotentialProfitLoss;
			}
			set
			{
				this.derivativesLivePotentialProfitLoss = value;
			}
		}

		[Description("Fido")]
		public string Credit
		{
			get
			{
				return this.credit;
			}
			set
			{
				this.credit = value;
			}
		}

		/// <summary>
		/// Backed by labels.SubtitleLabel; the value is stored as the given text, with no
		/// conversion to a yes/no flag.
		/// </summary>
		[Description("Fido Coerente (Si/No)")]
		public string CreditConsistent
		{
			get
			{
				return this.labels.SubtitleLabel;
			}
			set
			{
				this.labels.SubtitleLabel = (value as string);
			}
		}

		[Description("Liquidità Titoli in Garanzia")]
		public string CollateralSecuritiesLiquidity
		{
			get
			{
				return this.collateralSecuritiesLiquidity;
			}
			set
			{
				this.collateralSecuritiesLiquidity = value;
			}
		}

		/// <summary>
		/// Backed by labels.CaptionLabel; ShortPositionValue next uses TooltipLabel, so the two
		/// never overwrite each other.
		/// </summary>
		[Description("Controvalore Posizione Cash")]
		public string CashPositionValue
		{
			get
			{
				return this.labels.CaptionLabel;
			}
			set
			{
				this.labels.CaptionLabel = value;
			}
		}

		[Description("Controvalore Posizione Short")]
		public string ShortPositionValue
		{
			get
			{
				return this.labels.TooltipLabel;
			}
			set
			{
				this.labels.TooltipLabel = (value as string);
			}
		}

		[Description("Margine Posizioni Short e Ordini")]
		public string ShortPositionsAndOrdersMargin
		{
			get
			{
				return this.shortPositionsAndOrdersMargin;
			}
			set
			{
				this.shortPositionsAndOrdersMargin = value;
			}
		}

		[Description("Ordini Live Long Cash")]
		public string LongCashLiveOrders
		{
			get
			{
				return this.longCashLiveOrders;
			}
			set
			{
				this.longCashLiveOrders = value;
			}
		}

		[Description("Commissioni Cash (Ordini Live)")]
		public string LiveOrderCashCommissions
		{
			get
			{
				return this.liveOrderCashCommissions;
			}
			set
			{
				this.liveOrderCashCommissions = value;
			}
		}

		[Description("Controvalore Posizioni Cash Marginate (Superscalper)")]
		public string MarginedCashPositionValue
		{
			get
			{
				return this.marginedCashPositionValue;
			}
			set
			{
				this.marginedCashPositionValue = value;
			}
		}

		[Description("Margini Vincolati (Superservizi)")]
		public string PledgedMargins
		{
			get
			{
				return this.pledgedMargins;
			}
			set
			{
				this.pledgedMargins = value;
			}
		}

		/// <summary>
		/// Backed by labels.HintLabel. Each label-backed property maps to its own member, so no two
		/// properties overwrite one another.
		/// </summary>
		[Description("Derivati (Superservizi)")]
		public string Derivatives
		{
			get
			{
				return this.labels.HintLabel;
			}
			set
			{
				this.labels.HintLabel = (value as string);
			}
		}

		/// <summary>
		/// Backed by labels.ErrorLabel; this group of margined figures also uses WarningLabel and
		/// InfoLabel.
		/// </summary>
		[Description("Portafoglio Marginato (Superscalper)")]
		public string MarginedPortfolio
		{
			get
			{
				return this.labels.ErrorLabel;
			}
			set
			{
				this.labels.ErrorLabel = (value as string);
			}
		}

		[Description("Ordini Live Marginati e Commissioni (Superscalper)")]
		public string MarginedLiveOrdersAndCommissions
		{
			get
			{
				return this.labels.WarningLabel;
			}
			set
			{
				this.labels.WarningLabel = (value as string);
			}
		}

		[Description("Profit/Loss Potenziale Posizioni Marginate (Superscalper)")]
		public string MarginedPositionsPotentialProfitLoss
		{
			get
			{
				return this.labels.InfoLabel;
			}
			set
			{
				this.labels.InfoLabel = (value as string);
			}
		}

		[Description("Profit/Loss Potenziale (Superderivati)")]
		public string SuperDerivativesPotentialProfitLoss
		{
			get
			{
				return this.superDerivativesPotentialProfitLoss;
			}
			set
			{
				this.superDerivativesPotentialProfitLoss = value;
			}
		}

		[Description("Ordini Live non Marginati")]
		public string UnmarginedLiveOrders
		{
			get
			{
				return this.unmarginedLiveOrders;
			}
			set
			{
				this.unmarginedLiveOrders = value;
			}
		}

		[Description("Limite Massimo Disponibile Operativo per Chiusura Automatica (Superservizi)")]
		public string MaxAvailableAutoCloseLimit
		{
			get
			{
				return this.maxAvailableAutoCloseLimit;
			}
			set
			{
				this.maxAvailableAutoCloseLimit = value;
			}
		}

		[Description("Percentuale di Erosione dei Margini Vincolati (Superservizi)")]
		public string PledgedMarginErosionPercentage
		{
			get
			{
				return this.pledgedMarginErosionPercentage;
			}
			set
			{
				this.pledgedMarginErosionPercentage = value;
			}
		}

		/// <summary>
		/// Backed by labels.StatusLabel; the two properties after it use PromptLabel and
		/// SummaryLabel.
		/// </summary>
		[Description("Totale Asset non Marginato")]
		public string UnmarginedTotalAssets
		{
			get
			{
				return this.labels.StatusLabel;
			}
			set
			{
				this.labels.StatusLabel = (value as string);
			}
		}

		[Description("Controvalore Posizioni non Marginate")]
		public string UnmarginedPositionValue
		{
			get
			{
				return this.labels.PromptLabel;
			}
			set
			{
				this.labels.PromptLabel = (value as string);
			}
		}

		[Description("Profit/Loss Potenziale Posizioni non Marginate")]
		public string UnmarginedPositionsPotentialProfitLoss
		{
			get
			{
				return this.labels.SummaryLabel;
			}
			set
			{
				this.labels.SummaryLabel = (value as string);
			}
		}

		/// <summary>
		/// The comparison is strict, so equal instants return false. DateTime comparison looks only
		/// at ticks and ignores Kind, so a local and a UTC value with the same ticks count as
		/// equal.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool IsAfter(DateTime first, DateTime second, short key1, int key2)
		{
			return first > second;
		}

		/// <summary>
		/// The generic constraint accepts any ThreadSafeBool subtype. The assignment goes through
		/// its Value property, so any behaviour on write belongs to that type.
		/// </summary>
		[SecuritySafeCritical]
		internal static void AssignThreadSafeBool<T0>(T0 target, bool value, int key1, int key2) where T0 : ThreadSafeBool
		{
			target.Value = value;
		}

		/// <summary>
		/// Returns the application domain the calling thread is running in.
		/// </summary>
		[SecuritySafeCritical]
		internal static AppDomain GetCurrentAppDomain(short key1, int key2)
		{
			return AppDomain.CurrentDomain;
		}

		/// <summary>
		/// Reads the global Metro color generator parameters from StyleManager.
		/// </summary>
		[SecuritySafeCritical]
		internal static MetroColorGeneratorParameters GetMetroColorParameters(short key1, short key2)
		{
			return StyleManager.MetroColorGeneratorParameters;
		}

		/// <summary>
		/// Reads the Account property, so a null parameters object throws NullReferenceException.
		/// </summary>
		[SecuritySafeCritical]
		internal static string GetAccountName<T0>(T0 parameters, short key1, short key2) where T0 : BrokerOrderParameters
		{
			return parameters.Account;
		}

		/// <summary>
		/// The member is cast through object to string. A non-string reference throws
		/// InvalidCastException, while null is passed on as null.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetDisplayMember<T0, T1>(T1 control, T0 member, char key1, int key2) where T0 : class where T1 : ListControl
		{
			control.DisplayMember = (string)(object)member;
		}

		[SecuritySafeCritical]
		internal static SubItemsCollection GetSubItems<T0>(T0 item, char key1, int key2) where T0 : BaseItem
		{
			return item.SubItems;
		}

		/// <summary>
		/// Assigns the Cancel flag on the filter-popup load event arguments.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetFilterPopupCancel<T0>(T0 args, bool cancel, char key1, char key2) where T0 : GridFilterPopupLoadEventArgs
		{
			args.Cancel = cancel;
		}

		/// <summary>
		/// Hands the style request to the grid held in SymbolManagerConnector.UnderlyingGrid. Cell
		/// styling therefore depends on that static grid being set, and if it is null the call
		/// throws.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ApplyCellStyle<T0>(T0 args, char key1, int key2) where T0 : GridGetCellStyleEventArgs
		{
			SymbolManagerConnector.UnderlyingGrid.GetCellStyle(args);
		}

		/// <summary>
		/// Picks a color from status XOR key. A result of 115 gives LightSkyBlue, 116 Green, 117
		/// PaleGreen and 118 Coral; anything else falls to default(Color), which is Color.Empty.
		/// For example, status 2 with key 113 gives 115 and so LightSkyBlue.
		/// </summary>
		[SecuritySafeCritical]
		internal static Color GetStatusColor(int status, short key)
		{
			switch ((status ^ key) - 115)
			{
				case 0:
					return Color.LightSkyBlue;
				case 1:
					return Color.Green;
				case 2:
					return Color.PaleGreen;
				case 3:
					return Color.Coral;
				default:
					return default(Color);
			}
		}

		/// <summary>
		/// Picks a color from key XOR accent. A result of 77 gives RoyalBlue and 78 gives Maroon;
		/// every other value returns Color.Empty.
		/// </summary>
		[SecuritySafeCritical]
		internal static Color GetAccentColor(int accent, int key)
		{
			switch ((key ^ accent) - 77)
			{
				case 0:
					return Color.RoyalBlue;
				case 1:
					return Color.Maroon;
				default:
					return default(Color);
			}
		}

		/// <summary>
		/// Math.Abs(-2.5f) returns 2.5f, and NaN stays NaN. float.MinValue maps to float.MaxValue,
		/// because negating a float cannot overflow the way integer negation can.
		/// </summary>
		[SecuritySafeCritical]
		internal static float GetAbsoluteValue(float value, char key1, int key2)
		{
			return Math.Abs(value);
		}

		/// <summary>
		/// Reports whether filtering is enabled for the given grid column.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool GetFilteringEnabled<T0>(T0 column, char key1, char key2) where T0 : GridColumn
		{
			return column.IsFilteringEnabled;
		}

		/// <summary>
		/// Returns the column's current sort direction as the grid reports it.
		/// </summary>
		[SecuritySafeCritical]
		internal static SortDirection GetSortDirection<T0>(T0 column, short key1, int key2) where T0 : GridColumn
		{
			return column.SortDirection;
		}

		/// <summary>
		/// Returns the index the virtual-row event refers to.
		/// </summary>
		[SecuritySafeCritical]
		internal static int GetRowIndex<T0>(T0 args, char key1, int key2) where T0 : GridVirtualRowEventArgs
		{
			return args.Index;
		}

		/// <summary>
		/// Returns the key code without modifier flags; KeyData would include them.
		/// </summary>
		[SecuritySafeCritical]
		internal static Keys GetKeyCode<T0>(T0 args, short key1, char key2) where T0 : KeyEventArgs
		{
			return args.KeyCode;
		}

		/// <summary>
		/// Applies a DotNetBar style to the panel's color scheme.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, char key1, char key2) where T0 : PanelEx
		{
			panel.ColorSchemeStyle = style;
		}

		/// <summary>
		/// Selects or deselects the grid container.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetSelected<T0>(T0 container, bool selected, char key1, char key2) where T0 : GridContainer
		{
			container.IsSelected = selected;
		}

		/// <summary>
		/// Returns the shared WaitCursor from Cursors; callers assign it rather than create one.
		/// </summary>
		[SecuritySafeCritical]
		internal static Cursor GetWaitCursor(char key1, short key2)
		{
			return Cursors.WaitCursor;
		}

		/// <summary>
		/// Sets the role that accessibility clients see for the control.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, short key1, int key2) where T0 : Control
		{
			control.AccessibleRole = role;
		}

		/// <summary>
		/// Turns automatic display-format selection on the input on or off.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetAutoDisplayFormat<T0>(T0 input, bool value, short key1, char key2) where T0 : beeDoubleInput
		{
			input.AutoSetDisplayFormat = value;
		}

		/// <summary>
		/// Task.Delay with 0 returns an already completed task and -1 waits indefinitely. Any value
		/// below -1 throws ArgumentOutOfRangeException.
		/// </summary>
		[SecuritySafeCritical]
		internal static Task DelayTask(int milliseconds, char key1, int key2)
		{
			return Task.Delay(milliseconds);
		}

		/// <summary>
		/// Returns the order's IsPending flag.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool CharTable<T0>(T0 order, short key1, char key2) where T0 : RealMarketOrder
		{
			return order.IsPending;
		}

		/// <summary>
		/// The message is boxed to object before Logger.Info is called, so value-type messages are
		/// accepted too.
		/// </summary>
		[SecuritySafeCritical]
		internal static void LogInfo<T0, T1>(T1 logger, T0 message, int key1, int key2) where T1 : zalneBex.Logger
		{
			logger.Info((object)message);
		}

		/// <summary>
		/// Delegates to calneVo.Extensions.IsValidPrice and returns its verdict unchanged.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool IsValidPriceInput(double price, char key1, char key2)
		{
			return calneVo.Extensions.IsValidPrice(price);
		}

		/// <summary>
		/// Returns whether the order request reports bracket orders.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool HasBrackets<T0>(T0 request, int key1, int key2) where T0 : OrderRequest
		{
			return request.HasBrackets;
		}

		/// <summary>
		/// Uses the same object-to-string cast as SetDisplayMember and returns SaveToFile's result,
		/// so the caller learns whether the save succeeded.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool SaveSymbolCache<T0, T1>(T1 cache, T0 fileName, short key1, short key2) where T0 : class where T1 : SymbolSelectionCache
		{
			return cache.SaveToFile((string)(object)fileName);
		}

		/// <summary>
		/// Writes the low price straight to the bar; nothing checks it against the bar's other
		/// prices.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetBarLow<T0>(T0 bar, double low, short key1, short key2) where T0 : BarInterface
		{
			bar.Low = low;
		}

		/// <summary>
		/// Returns the panel's row style collection, so changes made to it affect the live layout.
		/// </summary>
		[SecuritySafeCritical]
		internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, char key1, int key2) where T0 : TableLayoutPanel
		{
			return panel.RowStyles;
		}

		/// <summary>
		/// Chooses which trigger fires ValueChanged on the numeric input.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, char key1, short key2) where T0 : NumericInputBase
		{
			input.ValueChangedTrigger = trigger;
		}

		/// <summary>
		/// Returns the item's Text property.
		/// </summary>
		[SecuritySafeCritical]
		internal static string GetItemText<T0>(T0 item, short key1, short key2) where T0 : BaseItem
		{
			return item.Text;
		}

		/// <summary>
		/// Returns the group header styles from the given default visual styles.
		/// </summary>
		[SecuritySafeCritical]
		internal static GroupHeaderVisualStyles GetGroupHeaderStyles<T0>(T0 styles, char key1, short key2) where T0 : DefaultVisualStyles
		{
			return styles.GroupHeaderStyles;
		}

		/// <summary>
		/// Sets the row height of the grid column header.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetRowHeight<T0>(T0 header, int height, int key1, char key2) where T0 : GridColumnHeader
		{
			header.RowHeight = height;
		}

		/// <summary>
		/// Groups references to the controls of one tabbed view. The constructor assigns nothing,
		/// so every field is null until the code that builds the controls sets it.
		/// </summary>
		internal sealed class TabControls
		{
			internal IContainer components;

			internal ButtonX actionButton;

			internal SuperTabItem firstTab;

			internal SuperTabItem secondTab;

			internal TextBoxX nameTextBox;

			internal TextBoxX codeTextBox;

			internal beeDoubleInput amountInput;

			internal ComboBoxEx currencyComboBox;

			internal TabControls()
			{
			}
		}

		/// <summary>
		/// Groups references to labels, inputs and panels for one layout. Like TabControls, every
		/// field starts null and is only populated by whoever constructs the controls.
		/// </summary>
		internal sealed class LayoutControls
		{
			internal Label titleLabel;

			internal Label descriptionLabel;

			internal Label valueLabel;

			internal beeTableLayoutPanel layoutPanel;

			internal Label captionLabel;

			internal PanelEx headerPanel;

			internal ComboBoxEx unitComboBox;

			internal TextBoxX inputTextBox;

			internal beeDoubleInput primaryInput;

			internal beeDoubleInput secondaryInput;

			internal ComboBoxEx typeComboBox;

			internal LayoutControls()
			{
			}
		}
	}
}
