/*
 * Holds the state, properties and events for this part of the strategy legs grid control.
 * Assigning Strategy is the main path: it unhooks the old strategy, clears the grid, supplies a
 * default column list if the new strategy has none, lays out the columns and hooks the new
 * strategy's callbacks. Several properties simply read and write a private field. Two events use
 * hand-written add and remove accessors that update their delegate fields with a compare-and-swap
 * retry loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using galdaLio;
using elbeRen;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Misc;

namespace IxroLio.UI.Controls.Parts
{
	public partial class CtlStrategyMixedLegs : AbstractPartControl
	{
		/// <summary>
		/// Static, so one list is shared by every instance of the control.
		/// </summary>
		private static List<galdaLio.Security.Properties> _cachedDefaultLayout;

		private static Color BaseColor;

		/// <summary>
		/// Readonly static, so only a static initializer or static constructor can assign it.
		/// </summary>
		private static readonly Color AccentColor;

		private bool allowGridEdits;

		private bool isInitialized;

		private Dictionary<GridColumn, int> columnIndexes;

		private string currentKey;

		private bool layoutLoaded;

		/// <summary>
		/// Holds the handler list for OnCreateOptionsEvaluator; only that event's accessors change
		/// it.
		/// </summary>
		private OptionCalc.OnCreateOptionsEvaluatorDelegate createOptionsEvaluator;

		/// <summary>
		/// Holds the handler list for OnSecurityEnabledDisabled.
		/// </summary>
		private EventHandler<Security> securityChanged;

		public DevComponents.DotNetBar.PanelEx pnlMoneyness;

		private ToolStripMenuItem columnsMenuItem;

		private ToolStripMenuItem copyMenuItem;

		private ToolStripMenuItem exportMenuItem;

		private beeUI.beeTableLayoutPanel columnsPanel;

		private Label headerLabel;

		private Label footerLabel;

		private Panel contentPanel;

		protected beeUI.beeSuperGrid grid;

		public DevComponents.DotNetBar.PanelEx pnlLegend;

		private ToolStripMenuItem adminMenuItem;

		private ctlStrategyGreeksChart.GreeksChartState greeksChart;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override StrategyContext Strategy
		{
			get
			{
				return strategy;
			}
			set
			{
				// Unhooking before the swap stops the old strategy from still calling into this
				// control. Assigning the same strategy again detaches and then reattaches, so its
				// handlers are never doubled.
				if (strategy != null)
				{
					CtlDailyRealizedGeneric.SetZeroHandler<StrategyContext.OnOptionSetZeroDelegate, StrategyContext>(strategy, ZeroLegOption, '\u0081', 'î');
					strategy.OnOptionSetPrices -= SetOptionPrices;
					strategy.OnOptionSetVolatility -= SetOptionVolatility;
				}
				strategy = value;
				// The grid is reset for every assignment, including null.
				IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup.ResetGridContainer<GridContainer>(grid.PrimaryGrid, 663, 675);
				if (strategy != null)
				{
					// A null or empty column list is replaced by the StrategyLayout defaults, or
					// by Security.GetDefaultLayout() when that list is null. The result is stored
					// on the strategy, so later assignments reuse it instead of rebuilding it.
					if (strategy.MixedViewColumns == null || strategy.MixedViewColumns.Count < 1)
					{
						List<galdaLio.Security.Properties> columns = new StrategyLayout(true, false).LegsPropertiesList;
						strategy.MixedViewColumns = columns ?? Security.GetDefaultLayout();
					}
					// The columns are laid out before the price and volatility handlers are
					// attached.
					SetColumnsLayout(strategy.MixedViewColumns);
					CtlDailyRealizedGeneric.SetZeroHandler<StrategyContext.OnOptionSetZeroDelegate, StrategyContext>(strategy, ZeroLegOption, '\u0014', 'd');
					strategy.OnOptionSetPrices += SetOptionPrices;
					strategy.OnOptionSetVolatility += SetOptionVolatility;
				}
				// Set on every assignment, whether the new value is null or not.
				m_fullRedrawRequired = true;
			}
		}

		/// <summary>
		/// The folder where layout files should be saved.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LayoutFolder
		{
			get
			{
				// Plain pass-through to currentKey with no checks; null is stored as given.
				return currentKey;
			}
			set
			{
				currentKey = value;
			}
		}

		/// <summary>
		/// Indicates when comparison grid is being used
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ComparisonGrid
		{
			get
			{
				return allowGridEdits;
			}
			set
			{
				allowGridEdits = value;
				// When the value is true, the host cursor is set to Cursors.Default. When it is
				// false, the cursor comes from GetAlternateCursor.
				hostControl.Cursor = (value ? Cursors.Default : IxroLio.UI.Forms.Securities.frmSetSettlement.GetAlternateCursor('H', 106));
			}
		}

		/// <summary>
		/// Enables / disables row selection indication.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EnableHighlight
		{
			get
			{
				return isInitialized;
			}
			set
			{
				// The value is passed to ApplyPriceCellHighlight and is not stored here. The
				// getter reads isInitialized.
				ApplyPriceCellHighlight(value);
			}
		}

		/// <summary>
		/// Indicated if edit prices is supported.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanEditPrices
		{
			get
			{
				return layoutLoaded;
			}
			set
			{
				layoutLoaded = value;
			}
		}

		/// <summary>
		/// Gets the number of rows (securities) currently in the control
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int RowCount => grid.PrimaryGrid.Rows.Count;

		/// <summary>
		/// Gets and sets legend panel visibility
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsLegendVisible
		{
			get
			{
				// The WinForms Visible getter also returns false when any parent is hidden, so it
				// can read false after true was set.
				return pnlLegend.Visible;
			}
			set
			{
				pnlLegend.Visible = value;
			}
		}

		public event EventHandler OnSecurityEdited;

		public event EventHandler OnRequestOpenStrategySettings;

		public event EventHandler OnColumnsChanged;

		public event OptionCalc.OnCreateOptionsEvaluatorDelegate OnCreateOptionsEvaluator
		{
			add
			{
				// Lock-free add. The loop snapshots the field, combines the new handler onto the
				// snapshot and swaps the result in only if the field still holds the snapshot. For
				// example, if another thread adds a handler between the read and the swap,
				// CompareExchange returns that thread's list, which differs from the snapshot, so
				// the loop retries on top of it and neither handler is lost.
				OptionCalc.OnCreateOptionsEvaluatorDelegate onCreateOptionsEvaluatorDelegate = createOptionsEvaluator;
				OptionCalc.OnCreateOptionsEvaluatorDelegate onCreateOptionsEvaluatorDelegate2;
				do
				{
					onCreateOptionsEvaluatorDelegate2 = onCreateOptionsEvaluatorDelegate;
					OptionCalc.OnCreateOptionsEvaluatorDelegate value2 = (OptionCalc.OnCreateOptionsEvaluatorDelegate)Delegate.Combine(onCreateOptionsEvaluatorDelegate2, value);
					onCreateOptionsEvaluatorDelegate = Interlocked.CompareExchange(ref createOptionsEvaluator, value2, onCreateOptionsEvaluatorDelegate2);
				}
				while (onCreateOptionsEvaluatorDelegate != onCreateOptionsEvaluatorDelegate2);
			}
			remove
			{
				OptionCalc.OnCreateOptionsEvaluatorDelegate onCreateOptionsEvaluatorDelegate = createOptionsEvaluator;
				OptionCalc.OnCreateOptionsEvaluatorDelegate onCreateOptionsEvaluatorDelegate2;
				do
				{
					onCreateOptionsEvaluatorDelegate2 = onCreateOptionsEvaluatorDelegate;
					// Delegate.Remove drops the last matching occurrence. It leaves the list
					// unchanged if the handler is absent and yields null when the only handler is
					// removed.
					OptionCalc.OnCreateOptionsEvaluatorDelegate value2 = (OptionCalc.OnCreateOptionsEvaluatorDelegate)Delegate.Remove(onCreateOptionsEvaluatorDelegate2, value);
					onCreateOptionsEvaluatorDelegate = Interlocked.CompareExchange(ref createOptionsEvaluator, value2, onCreateOptionsEvaluatorDelegate2);
				}
				while (onCreateOptionsEvaluatorDelegate != onCreateOptionsEvaluatorDelegate2);
			}
		}

		public event EventHandler<Underlying> OnAddFuture;

		public event EventHandler<Security> OnSecurityEnabledDisabled
		{
			add
			{
				// Uses the same compare-and-swap retry as OnCreateOptionsEvaluator, here on
				// securityChanged.
				EventHandler<Security> handler = securityChanged;
				EventHandler<Security> handler2;
				do
				{
					handler2 = handler;
					EventHandler<Security> value2 = (EventHandler<Security>)Delegate.Combine(handler2, value);
					handler = Interlocked.CompareExchange(ref securityChanged, value2, handler2);
				}
				while (handler != handler2);
			}
			remove
			{
				EventHandler<Security> handler = securityChanged;
				EventHandler<Security> handler2;
				do
				{
					handler2 = handler;
					EventHandler<Security> value2 = (EventHandler<Security>)Delegate.Remove(handler2, value);
					handler = Interlocked.CompareExchange(ref securityChanged, value2, handler2);
				}
				while (handler != handler2);
			}
		}
	}
}
