/*
 * Defines nested helper types for SymbolGridPanel: a column filter that tests preloaded symbol
 * data, a small state object that turns a grid row into a symbol selection, and plain holders for
 * a logger and for groups of UI controls. Each filter method fetches a GridColumn from
 * ColumnAccessor using the filter's Column and passes it, together with one field of the data, to
 * a static comparison helper on SymbolGridPanel. RowSelectionState needs Panel and Row assigned
 * before ResolveSelection is called, and its result is stored in Selection.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using zalneBex;
using beeUI;
using DataFeed;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        #region Declarations
        private sealed partial class CategoryColumnFilter
        {
            /// <summary>
            /// Each Matches method reads exactly one field of data and compares it with a
            /// GridColumn fetched from Column. The two numeric arguments to ColumnAccessor.Get
            /// differ from method to method and must stay paired with their field. The comparison
            /// itself happens in helpers on SymbolGridPanel, so changing how a kind of column
            /// filters means changing those helpers. Category, currency, market, owner, sector and
            /// tick IDs all go through MatchesValue.
            /// </summary>
            internal bool MatchesCategory(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.MatchesValue(ColumnAccessor.Get<GridColumn>(Column, 379, 327), data.CategoryID);
            }
            /// <summary>
            /// Text fields (currency name, ISIN, market name, name, sector name, symbol and tick
            /// name) all go through ContainsIgnoreCase.
            /// </summary>
            internal bool MatchesCurrencyName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.ContainsIgnoreCase(ColumnAccessor.Get<GridColumn>(Column, 929, 925), data.CurrencyName);
            }
            internal bool MatchesCurrencyId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.MatchesValue(ColumnAccessor.Get<GridColumn>(Column, 639, 579), data.CurrencyID);
            }
            internal bool MatchesExpiry(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                // Expiry is the only field routed through MatchesDateValue.
                return SymbolGridPanel.MatchesDateValue(ColumnAccessor.Get<GridColumn>(Column, 157, 161), data.Expiry);
            }
            internal bool MatchesHasOptions(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                // HasOptions and UseBidAsk are the two fields passed to MatchesTypedValue.
                return SymbolGridPanel.MatchesTypedValue(ColumnAccessor.Get<GridColumn>(Column, 598, 618), data.HasOptions);
            }
            internal bool MatchesIsin(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.ContainsIgnoreCase(ColumnAccessor.Get<GridColumn>(Column, 613, 601), data.Isin);
            }
            internal bool MatchesLotSize(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                // LotSize and PointValue are the two fields passed to MatchesFormattedValue.
                return SymbolGridPanel.MatchesFormattedValue(ColumnAccessor.Get<GridColumn>(Column, 181, 137), data.LotSize);
            }
            internal bool MatchesMarketName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.ContainsIgnoreCase(ColumnAccessor.Get<GridColumn>(Column, 231, 219), data.MarketName);
            }
            internal bool MatchesMarketId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.MatchesValue(ColumnAccessor.Get<GridColumn>(Column, 394, 438), data.MarketID);
            }
            internal bool MatchesName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.ContainsIgnoreCase(ColumnAccessor.Get<GridColumn>(Column, 983, 1003), data.Name);
            }
            internal bool MatchesOwner(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.MatchesValue(ColumnAccessor.Get<GridColumn>(Column, 45, 17), data.Owner);
            }
            internal bool MatchesPointValue(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.MatchesFormattedValue(ColumnAccessor.Get<GridColumn>(Column, 292, 280), data.PointValue);
            }
            internal bool MatchesSectorName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.ContainsIgnoreCase(ColumnAccessor.Get<GridColumn>(Column, 722, 750), data.SectorName);
            }
            internal bool MatchesSectorId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.MatchesValue(ColumnAccessor.Get<GridColumn>(Column, 289, 285), data.SectorID);
            }
            internal bool MatchesSymbol(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.ContainsIgnoreCase(ColumnAccessor.Get<GridColumn>(Column, 234, 214), data.Symbol);
            }
            internal bool MatchesTickName(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.ContainsIgnoreCase(ColumnAccessor.Get<GridColumn>(Column, 945, 909), data.TickName);
            }
            internal bool MatchesTickId(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.MatchesValue(ColumnAccessor.Get<GridColumn>(Column, 884, 840), data.TickID);
            }
            internal bool MatchesUseBidAsk(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData data) {
                return SymbolGridPanel.MatchesTypedValue(ColumnAccessor.Get<GridColumn>(Column, 193, 253), data.UseBidAsk);
            }
            [System.Security.SecuritySafeCritical]
            static CategoryColumnFilter() {
                ResourceBootstrap.RegisterResourceResolver();
            }
        }
        /// <summary>
        /// Stores the inputs and the output of one GetSelectedSymbol call, so that ResolveSelection
        /// can make the call without taking any arguments.
        /// </summary>
        private sealed class RowSelectionState
        {
            public SymbolGridPanel Panel;
            public DevComponents.DotNetBar.SuperGrid.GridRow Row;
            public DataFeed.BrokerOrderParameters OrderParameters;
            public DataFeed.SymbolSelection Selection;
            public RowSelectionState() {
            }
            internal void ResolveSelection() {
                // Panel must be assigned first, otherwise this line throws a
                // NullReferenceException. Row and OrderParameters are passed exactly as they are
                // set, and each call overwrites any earlier Selection.
                Selection = Panel.GetSelectedSymbol(Row, OrderParameters);
            }
            [System.Security.SecuritySafeCritical]
            static RowSelectionState() {
                ResourceBootstrap.RegisterResourceResolver();
            }
        }
        /// <summary>
        /// Holds a single Logger reference. Nothing in this code assigns it, so it stays null until
        /// a caller sets it.
        /// </summary>
        internal sealed class LogContext
        {
            internal zalneBex.Logger LogWriter;
            internal LogContext() {
            }
        }
        /// <summary>
        /// Groups two SymbolSelection values with the layout, button, panel and combo controls. The
        /// constructor leaves every field at its default null.
        /// </summary>
        internal sealed class SelectionControls
        {
            internal DataFeed.SymbolSelection PrimarySelection;
            internal DataFeed.SymbolSelection SecondarySelection;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
            internal DevComponents.DotNetBar.PanelEx ContentPanel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SymbolCombo;
            internal SelectionControls() {
            }
        }
        /// <summary>
        /// LayoutKind.Auto lets the runtime arrange the fields in any order, so this struct must
        /// not be relied on for a fixed memory layout. Because it is a value type, copies share the
        /// same control objects but hold separate field slots.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct FormFieldControls
        {
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX NameBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX CodeBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX IsinBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX ExpiryBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX LotSizeBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX MarketBox;
            internal System.Windows.Forms.Label HintLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX NotesBox;
        }
        #endregion
    }
}
