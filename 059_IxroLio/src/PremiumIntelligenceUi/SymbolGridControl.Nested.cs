/*
 * Nested helpers for the symbol grid control. A set of static gate methods reach into chart,
 * legend and 3D projection objects, and each acts only when its two integer arguments combine to
 * one expected value. The helper classes carry state from the grid into callbacks: a color picker
 * reacts to a double click, and a pair of objects loads an option chain in the background and
 * shows it on the UI thread. The last two classes only hold references to the controls of settings
 * panels.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.GraphicsCore;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl : System.Windows.Forms.UserControl
    {
		#region Methods

		/// <summary>
		/// Returns the event's legend items only when key XOR salt equals 117, otherwise null, so
		/// callers must handle a null collection.
		/// </summary>
		internal static LegendItemsCollection BuildLegendItems<T0>(T0 args, int key, int salt) where T0 : CustomizeLegendEventArgs
		{
			if ((key ^ salt) - 117 != 0)
			{
				return null;
			}

			return args.LegendItems;
		}

		/// <summary>
		/// The char key is widened to int before the XOR. Because &amp;&amp; short-circuits,
		/// point.IsVisibleInLegend is read only when the check passes; otherwise the result is
		/// false.
		/// </summary>
		internal static bool ReadPointLegendVisibility<T0>(T0 point, char key, int salt) where T0 : DataPointCustomProperties
		{
			return (key ^ salt) - 93 == 0 && point.IsVisibleInLegend;
		}

        /// <summary>
        /// The double cast through object lets a class-typed T1 reach string. A null text passes
        /// through as null, but a non-string instance throws InvalidCastException. When the check
        /// fails the cell is left unchanged.
        /// </summary>
        internal static void SetLegendCellText<T0, T1>(T0 cell, T1 text, char key, short salt) where T0 : LegendCell where T1 : class
        {
            if ((salt ^ key) - 99 == 0)
            {
                cell.Text = (string)(object)text;
            }
        }

        /// <summary>
        /// Both short and char are widened to int, and the projection changes only when their XOR
        /// is 56.
        /// </summary>
        internal static void ApplyPredefinedProjection<T0>(T0 projection, PredefinedProjection value, short key, char salt) where T0 : NProjection
        {
            if ((key ^ salt) - 56 == 0)
            {
                projection.SetPredefinedProjection(value);
            }
        }

        #endregion

        #region Classes

        [Serializable]
        internal sealed class ExpirySelectionCache
        {
            #region Fields

            /// <summary>
            /// Created once by the static constructor before the type is first used, so every
            /// caller shares this one instance.
            /// </summary>
            public static readonly SymbolGridControl.ExpirySelectionCache Instance;

            public static Func<DataFeed.OptionChainTradingClassExpirySelection, bool> Predicate;

            #endregion

            #region Methods

            static ExpirySelectionCache()
            {
                Instance = new SymbolGridControl.ExpirySelectionCache();
            }

            public ExpirySelectionCache()
            {
            }

            /// <summary>
            /// Compares against local DateTime.Now, so an expiry equal to the current instant
            /// counts as not in the future.
            /// </summary>
            internal bool IsFutureExpiry(DataFeed.OptionChainTradingClassExpirySelection selection)
            {
                return selection.Expiry > DateTime.Now;
            }

            #endregion
        }

        /// <summary>
        /// Carries what a grid cell double click needs into the color dialog's selection callback.
        /// </summary>
        internal sealed class DoubleClickColorPicker
        {
            #region Fields

            public SymbolDefinition Symbol;

            public GridCellDoubleClickEventArgs DoubleClickArgs;

            public SymbolGridControl Owner;

            public System.Drawing.Color DarkColor;

            public int ColorIndex;

            public beeUI.frmColorSelection ColorDialog;

            #endregion

            #region Methods

            internal void OnColorSelected(object sender, EventArgs e)
            {
                // A ColorIndex above 127 turns the picked color into its light-style form, while
                // 127 or below stores the picked color as is.
                this.DarkColor = this.ColorIndex > 127
                    ? IxroLio.Tools.ctlOptionEvaluator.GetLightStyleColor(IxroLio.Tools.ProbabilityMapCalculator.GetSelectedColor(this.ColorDialog, 391, 429), 581, 'ɕ')
                    : IxroLio.Tools.ProbabilityMapCalculator.GetSelectedColor(this.ColorDialog, 12, 38);

                this.Symbol.DarkStyleColor = this.DarkColor;

                // Invalidates the row element, its container style and its cell styles so the grid
                // repaints with the new symbol color.
                IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.InvalidateGridElement<GridElement>(IxroLio.Tools.SerializationSupport.GetGridRow(this.DoubleClickArgs.GridCell, 100, 64), 687, 727);

                ((GridContainer)this.DoubleClickArgs.GridCell.GridRow).InvalidateStyle();

                this.DoubleClickArgs.GridCell.GridRow.InvalidateCellStyle();

                // The handler is copied to a local first, so the null check and the call use the
                // same delegate even if the field changes in between.
                EventHandler<EventArgs> handler = this.Owner.formContext.ClickHandler;

                if (handler == null)
                {
                    return;
                }

                handler.Invoke(this.Owner, EventArgs.Empty);
            }

            #endregion
        }

        /// <summary>
        /// Holds the row, symbol, panel and chain id for one option chain download.
        /// </summary>
        internal sealed class OptionChainLoadClosure
        {
            #region Fields

            public GridRow SourceRow;

            public SymbolDefinition Symbol;

            public SymbolGridControl Panel;

            public Guid ChainId;

            public GridRow TargetRow;

            #endregion

            #region Methods

            internal GridRow ResolveRow(Guid id, GridRow row)
            {
                return this.SourceRow;
            }

            /// <summary>
            /// Fetches the symbol's data feed and downloads the chain with LEAPS included,
            /// reporting progress to Panel.QueueRowUpdate under ChainId. It returns early when
            /// there is no feed, when no chain comes back, or when either panel check returns true.
            /// </summary>
            internal void LoadOptionChain()
            {
                SymbolGridControl.ChainDisplayClosure display = new SymbolGridControl.ChainDisplayClosure();

                display.Parent = this;

                DataFeed.IDataFeed feed = (DataFeed.IDataFeed)IxroLio.Tools.Forms.frmVolatilityCalculator.GetDataFeed(this.Symbol.Symbol, 268, 330);

                display.Chain = feed != null
                    ? feed.GetOptionChain(this.Symbol.Symbol, DataFeed.OptionsChainDownloadFlags.INCLUDE_LEAPS, new DataFeed.ChainDownloadProgressDelegate(this.Panel.QueueRowUpdate), new Guid?(this.ChainId))
                    : null;

                if (display.Chain == null)
                {
                    return;
                }

                if (IxroLio.Tools.Resources.ctlStrategyEvaluator.IsControlActive(this.Panel, 'ſ', 'ť'))
                {
                    return;
                }

                if (IxroLio.Tools.Resources.ctlMontecarlo.IsControlDisposing(this.Panel, 984, 957))
                {
                    return;
                }

                // Control.Invoke runs ShowChain on the panel's UI thread and blocks until it
                // finishes.
                this.Panel.Invoke(new MethodInvoker(display.ShowChain));
            }

            #endregion
        }

        internal sealed class ChainDisplayClosure
        {
            #region Fields

            public DataFeed.OptionChain Chain;

            public SymbolGridControl.OptionChainLoadClosure Parent;

            #endregion

            #region Methods

            /// <summary>
            /// Applies the chain to the parent's TargetRow, not SourceRow, along with the symbol's
            /// expiries and strike count.
            /// </summary>
            internal void ShowChain()
            {
                this.Parent.Panel.ApplyOptionChain(this.Parent.TargetRow, this.Chain, this.Parent.ChainId, this.Parent.Symbol.Expiries, new int?(this.Parent.Symbol.NumStrikes));
            }

            #endregion
        }

        /// <summary>
        /// Pairs a row with text so that SetCellText can be run later as a parameterless call.
        /// </summary>
        private sealed class RowState
        {
            #region Fields

            public SymbolGridControl Owner;

            public GridRow Row;

            public string Text;

            #endregion

            #region Methods

            internal void ApplyText()
            {
                this.Owner.SetCellText(this.Row, this.Text);
            }

            #endregion
        }

        /// <summary>
        /// Holds references to the controls of an axis settings panel, with no behavior of its own.
        /// </summary>
        internal sealed class AxisSettingsPanelControls
        {
            internal System.ComponentModel.IContainer Components;

            internal beeUI.ctlFontSelection FontSelector;

            internal beeUI.beeTableLayoutPanel LayoutPanel;

            internal DevComponents.DotNetBar.ButtonX ApplyButton;

            internal DevComponents.DotNetBar.PanelEx ContentPanel;

            internal DevComponents.DotNetBar.SuperTabItem SettingsTab;

            internal DevComponents.DotNetBar.SuperTabControlPanel TabPanel;

            internal IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis AxisSettings;
        }

        internal sealed class TabbedSettingsControls
        {
            /// <summary>
            /// A concurrent queue, so controls can be enqueued and dequeued from different threads
            /// without extra locking.
            /// </summary>
            internal System.Collections.Concurrent.ConcurrentQueue<System.Windows.Forms.Control> PendingControls;

            internal AnalysisGridPanel Host;

            internal beeUI.FontData FontSettings;

            internal beeUI.Chart3DAxisInput AxisInput;

            internal IxroLio.Tools.StrategyEvaluatorSettings EvaluatorSettings;

            internal System.ComponentModel.IContainer Components;

            internal DevComponents.DotNetBar.SuperTabControl TabControl;

            internal DevComponents.DotNetBar.SuperTabControlPanel FirstPanel;

            internal DevComponents.DotNetBar.SuperTabControlPanel SecondPanel;

            internal DevComponents.DotNetBar.SuperTabItem FirstTab;
        }

        #endregion
    }
}
