/*
 * Per-column match predicates for PreloadedSymbolData records, plus two small holder classes. Each
 * Match method in ColumnHolder reads a filter value from its Column through
 * ButtonHelpers.GetColumnFilterValue and hands it, together with one field of the item, to a
 * comparer picked by that field's type. Text fields go to ContainsIgnoreCase, integer ids and
 * Owner go to ValueMatchesInt, LotSize and PointValue go to ValueMatchesDouble, Expiry goes to
 * ValueMatchesDateTime, and the two flags go to ValueMatchesBool. SelectionContext carries a
 * control and a row until the selection is resolved. LayoutFields only holds references to editor
 * controls.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System.ComponentModel;
using System.Windows.Forms;
using static SymbolManagerConnector.UnderlyingGrid;

namespace UnderlyingSymbols.Ui
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        private sealed partial class ColumnHolder
        {
            /// <summary>
            /// Whatever the comparer returns is passed straight back as the predicate's answer.
            /// Each method reads the filter value afresh from Column on every call, so nothing is
            /// cached between items.
            /// </summary>
            internal bool MatchCategoryName(PreloadedSymbolData item)
            {
                return ContainsIgnoreCase(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 523, 515), item.CategoryName);
            }

            internal bool MatchCategoryId(PreloadedSymbolData item)
            {
                // CategoryID is matched as an integer, not as text, so a partial number would not
                // be found the way a partial name is.
                return ValueMatchesInt(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 648, 640), item.CategoryID);
            }

            internal bool MatchCurrencyName(PreloadedSymbolData item)
            {
                // The result local has no effect on the outcome; this method returns exactly what
                // ContainsIgnoreCase returns.
                bool result = ContainsIgnoreCase(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 989, 981), item.CurrencyName);
                return result;
            }

            internal bool MatchCurrencyId(PreloadedSymbolData item)
            {
                bool result = ValueMatchesInt(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 154, 146), item.CurrencyID);
                return result;
            }

            internal bool MatchExpiry(PreloadedSymbolData item)
            {
                // Expiry is the only field in this group that goes through the date comparer.
                return ValueMatchesDateTime(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 960, 968), item.Expiry);
            }

            internal bool MatchHasOptions(PreloadedSymbolData item)
            {
                bool result = ValueMatchesBool(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 670, 662), item.HasOptions);
                return result;
            }

            internal bool MatchIsin(PreloadedSymbolData item)
            {
                return ContainsIgnoreCase(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 189, 181), item.Isin);
            }

            internal bool MatchLotSize(PreloadedSymbolData item)
            {
                // LotSize and PointValue are the fields sent to the double comparer.
                return ValueMatchesDouble(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 163, 171), item.LotSize);
            }

            internal bool MatchMarketName(PreloadedSymbolData item)
            {
                return ContainsIgnoreCase(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 507, 499), item.MarketName);
            }

            internal bool MatchMarketId(PreloadedSymbolData item)
            {
                bool result = ValueMatchesInt(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 732, 724), item.MarketID);
                return result;
            }

            internal bool MatchName(PreloadedSymbolData item)
            {
                return ContainsIgnoreCase(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 207, 199), item.Name);
            }

            internal bool MatchOwner(PreloadedSymbolData item)
            {
                // Owner is matched through the integer comparer, as the id fields are.
                return ValueMatchesInt(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 991, 983), item.Owner);
            }

            internal bool MatchPointValue(PreloadedSymbolData item)
            {
                bool result = ValueMatchesDouble(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 889, 881), item.PointValue);
                return result;
            }

            internal bool MatchSectorName(PreloadedSymbolData item)
            {
                bool result = ContainsIgnoreCase(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 950, 958), item.SectorName);
                return result;
            }

            internal bool MatchSectorId(PreloadedSymbolData item)
            {
                bool result = ValueMatchesInt(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 489, 481), item.SectorID);
                return result;
            }

            internal bool MatchSymbol(PreloadedSymbolData item)
            {
                return ContainsIgnoreCase(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 188, 180), item.Symbol);
            }

            internal bool MatchTickName(PreloadedSymbolData item)
            {
                return ContainsIgnoreCase(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 259, 267), item.TickName);
            }

            internal bool MatchTickId(PreloadedSymbolData item)
            {
                return ValueMatchesInt(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 831, 823), item.TickID);
            }

            internal bool MatchUseBidAsk(PreloadedSymbolData item)
            {
                // UseBidAsk and HasOptions are the fields sent to the bool comparer.
                return ValueMatchesBool(ButtonHelpers.GetColumnFilterValue<GridColumn>(Column, 494, 486), item.UseBidAsk);
            }
        }

        /// <summary>
        /// Mutable bag of public fields. Owner and Row must both be assigned before
        /// ResolveSelection is called.
        /// </summary>
        private sealed class SelectionContext
        {
            public SymbolGridControl Owner;

            public GridRow Row;

            /// <summary>
            /// Stays at its default until ResolveSelection runs, and each later call overwrites it.
            /// </summary>
            public SymbolSelection Selection;

            internal void ResolveSelection()
            {
                // Calling this with Owner still null throws a NullReferenceException. Row is
                // passed on as it stands, so a null Row is left for GetSelectedSymbol to handle.
                Selection = Owner.GetSelectedSymbol(Row);
            }
        }

        /// <summary>
        /// Plain holder for one label, one layout panel, one check box, two text boxes and one date
        /// input, plus a component container.
        /// </summary>
        internal sealed class LayoutFields
        {
            internal IContainer Components;

            internal Label Label;

            internal beeUI.beeTableLayoutPanel Layout;

            internal DevComponents.DotNetBar.Controls.CheckBoxX CheckBox;

            internal DevComponents.DotNetBar.Controls.TextBoxX FirstTextBox;

            internal DevComponents.DotNetBar.Controls.TextBoxX SecondTextBox;

            internal DevComponents.Editors.DateTimeAdv.DateTimeInput DateInput;

            /// <summary>
            /// The constructor assigns nothing, so every field stays null until the code that
            /// builds the controls sets it.
            /// </summary>
            internal LayoutFields()
            {
            }
        }
    }
}
