/*
 * Declares helper types nested in the panel. Two of them only hold references to controls and a
 * symbol selection. ColumnFilter supplies one predicate per field of a preloaded symbol record,
 * each testing that field against the column's filter value. InvokeState carries a panel, a grid
 * row and order parameters into ApplySelection and keeps the resulting selection. The filter
 * predicates pick a static comparison helper on the panel by the field's type: string, double, int
 * or bool.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using SymbolManagerConnector;
using zalneBex;
using beeNetwork;
using beeSettings;
using beeUI;
using IB;
using App.Trading;

namespace App.Trading
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Auto layout lets the runtime order the fields as it likes. Such a struct cannot be
        /// marshaled to unmanaged code, so this one only groups control references and is copied by
        /// value when passed.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ControlBundle
        {
            internal SymbolSelection Selection;
            internal ButtonX CloseButton;
            internal Label StatusLabel;
            internal PanelEx ButtonPanel;
            internal ComboBoxEx ExchangeComboBox;
            internal Label NameLabel;
        }
        private sealed partial class ColumnFilter
        {
            internal bool FilterIsin(UnderlyingGrid.PreloadedSymbolData b)
            {
                // Column.FilterValue is typed as object, so each predicate needs a helper matched
                // to its field's type to compare it; the ISIN is compared as a string.
                return SymbolGridPanel.ObjectEqualsString(Column.FilterValue, b.Isin);
            }
            internal bool FilterLotSize(UnderlyingGrid.PreloadedSymbolData b)
            {
                // Lot size is a double field, so it is compared through the double helper rather
                // than the string one.
                return SymbolGridPanel.ObjectEqualsDouble(Column.FilterValue, b.LotSize);
            }
            internal bool FilterMarketName(UnderlyingGrid.PreloadedSymbolData b)
            {
                return SymbolGridPanel.ObjectEqualsString(Column.FilterValue, b.MarketName);
            }
            internal bool FilterMarketId(UnderlyingGrid.PreloadedSymbolData b)
            {
                // The market ID is compared as an int, unlike the market name above, which is
                // compared as a string.
                return SymbolGridPanel.ObjectEqualsInt(Column.FilterValue, b.MarketID);
            }
            internal bool FilterName(UnderlyingGrid.PreloadedSymbolData b)
            {
                return SymbolGridPanel.ObjectEqualsString(Column.FilterValue, b.Name);
            }
            internal bool FilterOwner(UnderlyingGrid.PreloadedSymbolData b)
            {
                return SymbolGridPanel.ObjectEqualsInt(Column.FilterValue, b.Owner);
            }
            internal bool FilterPointValue(UnderlyingGrid.PreloadedSymbolData b)
            {
                return SymbolGridPanel.ObjectEqualsDouble(Column.FilterValue, b.PointValue);
            }
            internal bool FilterSectorName(UnderlyingGrid.PreloadedSymbolData b)
            {
                return SymbolGridPanel.ObjectEqualsString(Column.FilterValue, b.SectorName);
            }
            internal bool FilterSectorId(UnderlyingGrid.PreloadedSymbolData b)
            {
                return SymbolGridPanel.ObjectEqualsInt(Column.FilterValue, b.SectorID);
            }
            internal bool FilterSymbol(UnderlyingGrid.PreloadedSymbolData b)
            {
                return SymbolGridPanel.ObjectEqualsString(Column.FilterValue, b.Symbol);
            }
            internal bool FilterTickName(UnderlyingGrid.PreloadedSymbolData b)
            {
                return SymbolGridPanel.ObjectEqualsString(Column.FilterValue, b.TickName);
            }
            internal bool FilterTickId(UnderlyingGrid.PreloadedSymbolData b)
            {
                return SymbolGridPanel.ObjectEqualsInt(Column.FilterValue, b.TickID);
            }
            internal bool FilterUseBidAsk(UnderlyingGrid.PreloadedSymbolData b)
            {
                // UseBidAsk is the only field compared through the bool helper.
                return SymbolGridPanel.ObjectEqualsBool(Column.FilterValue, b.UseBidAsk);
            }
        }
        /// <summary>
        /// Bundles inputs and output so the selection can be computed by a parameterless call.
        /// </summary>
        private sealed class InvokeState
        {
            public SymbolGridPanel parent;
            public GridRow row;
            public BrokerOrderParameters orderParameters;
            public SymbolSelection selection;
            internal void ApplySelection()
            {
                // Parent, row and orderParameters must be set before this call. Any earlier value
                // in selection is overwritten.
                selection = parent.GetSymbolSelection(row, orderParameters);
            }
        }
        /// <summary>
        /// A class rather than a struct, so every holder of an instance shares the same set of
        /// editor control references.
        /// </summary>
        internal sealed class EditorControls
        {
            internal SymbolSelection Selection;
            internal Label HeaderLabel;
            internal ButtonX ApplyButton;
            internal Label MinimumLabel;
            internal Label MaximumLabel;
            internal Label LotSizeLabel;
            internal Label TickSizeLabel;
            internal TextBoxX NoteTextBox;
            internal DevComponents.Editors.ComboItem ItemBuy;
            internal DevComponents.Editors.ComboItem ItemSell;
            internal DevComponents.Editors.ComboItem ItemMarket;
            internal DevComponents.Editors.ComboItem ItemLimit;
            internal DevComponents.Editors.ComboItem ItemStop;
            internal beeDoubleInput PriceInput;
            internal beeDoubleInput QuantityInput;
            internal ComboBoxEx TypeComboBox;
            internal ComboBoxEx SideComboBox;
            internal TextBoxX CommentTextBox;
        }
    }
}
