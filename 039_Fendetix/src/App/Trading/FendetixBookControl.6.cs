/*
 * Declares the book control's state: thread-safe wrappers for the selected symbol, open position,
 * latest tick, bid, ask and last trade prices and a running flag, plus plain fields for the grid,
 * panels, inputs, labels and symbol combo.
 */
using calneVo;
using beeBook;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System.Windows.Forms;
namespace App.Trading
{
	internal sealed partial class FendetixBookControl : CtlBaseBook
	{
		/// <summary>
		/// Readonly, so the wrapper reference stays fixed after construction and only the value it
		/// holds changes.
		/// </summary>
		protected readonly ThreadSafeObject<SymbolSelection> SelectedSymbol;

		protected readonly ThreadSafeObject<DataFeed.OpenPosition> OpenPosition;

		protected int Precision;

		protected bool IsActive;

		/// <summary>
		/// Unlike the readonly wrappers above, this field can have its whole wrapper replaced.
		/// </summary>
		protected ThreadSafeObject<Tick> LatestTick;

		internal ButtonStyle SellButtonStyle;

		protected readonly ThreadSafeBool IsRunning;

		/// <summary>
		/// Not readonly, so the price wrapper itself can be reassigned.
		/// </summary>
		protected ThreadSafeDouble BidPrice;

		protected ThreadSafeDouble AskPrice;

		protected ThreadSafeDouble LastTradePrice;

		protected MarketDepth Depth;

		private bool isInitialized;

		private Panel chartPanel;

		protected beeUI.beeSuperGrid MainGrid;

		private GridColumn sizeColumn;

		private DevComponents.DotNetBar.SuperTabItem BookTab;

		protected IntegerInput QuantityInput2;

		private DevComponents.DotNetBar.ButtonX closeButton;

		protected TextBoxPriceControl PriceInput;

		protected Label BidLabel2;

		protected Label AskLabel;

		private Panel ContentPanel2;

		protected Label AmountLabel;

		protected ComboBoxEx SymbolCombo;

		private OptionChainForm.ControlFields SideColumn;
	}
}
