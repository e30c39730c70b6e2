/*
 * Adds small static forwarders to the form, each reading or setting one property, or calling one
 * method or comparison, on its first argument, plus nested classes that carry state for grid
 * callbacks. FilterCategoryState pairs the form with a category value. It selects the matching row
 * in the primary grid panel, then lets the grid auto-select a lone visible row.
 * CategoryFilterState holds the allowed category ids and a predicate built on first use. The
 * grid's group search applies that predicate to the category column. HandlerCache exposes a
 * singleton and two static slots for grid event handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using renlaVel;
using beeHistoricalData;
using zalneBex;
using elbeRen;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManagerConnector;
using Obbeno.Properties;
namespace SymbolGrid
{
    internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
    {
        /// <summary>
        /// The comparison is strict, so two equal times return false.
        /// </summary>
        internal static bool IsBefore(DateTime first, DateTime second, char key1, char key2)
        {
            return first < second;
        }

        internal static int GetRowCount<TDepth>(TDepth depth, int key1, int key2) where TDepth : MarketDepth
        {
            return depth.NumRows;
        }

        internal static void InitializeSelectionWindow<TWindow, TSelection>(TWindow window, TSelection selection, int key1, char key2)
            where TWindow : SymbolSelectionWindow
            where TSelection : SymbolSelection
        {
            window.Initialize(selection);
        }

        internal static void SetRequestQuantity<TOrder>(TOrder order, double quantity, char key1, char key2) where TOrder : RealMarketOrder
        {
            order.RequestQuantity = quantity;
        }

        internal static void SetOrderSymbol<TSelection, TOrder>(TOrder order, TSelection symbol, char key1, short key2)
            where TSelection : SymbolSelection
            where TOrder : SingleRealMarketOrder
        {
            order.Symbol = symbol;
        }

        /// <summary>
        /// Passing by ref avoids copying the struct; the span is only read.
        /// </summary>
        internal static double GetTotalDays(ref TimeSpan span, char key1, short key2)
        {
            return span.TotalDays;
        }

        internal static int GetOrderTypeIndex<TParameters>(TParameters parameters, char key1, char key2) where TParameters : BrokerOrderParameters
        {
            return parameters.OrderTypeIndex;
        }

        /// <summary>
        /// Returns the count that ExecuteNonQuery reports, which ADO.NET gives as -1 for statements
        /// such as SELECT that change no rows.
        /// </summary>
        internal static int ExecuteCommand<TCommand>(TCommand command, char key1, int key2) where TCommand : DbCommand
        {
            return command.ExecuteNonQuery();
        }

        internal static bool TryLoadSecurities<TPanel, TSource>(TPanel panel, TSource source, char key1, short key2)
            where TPanel : GridPanel
            where TSource : class
        {
            // The cast through object lets null through but throws InvalidCastException when
            // source is any other non-string type.
            return UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(panel, (string)(object)source);
        }

        internal static void SetHotTrackingStyle<TButton>(TButton button, eHotTrackingStyle style, char key1, short key2) where TButton : ButtonX
        {
            button.HotTrackingStyle = style;
        }

        internal static double GetBracketTakeProfitAmount<TParameters>(TParameters parameters, char key1, char key2) where TParameters : ChartOrderParameters
        {
            return parameters.BracketTakeProfitPriceAmount;
        }

        internal static void SetChecked<TButton>(TButton button, bool isChecked, char key1, short key2) where TButton : ButtonX
        {
            button.Checked = isChecked;
        }

        /// <summary>
        /// Only Bottom and Top take the value; Left and Right keep whatever they held before.
        /// </summary>
        internal static void SetThicknessEdges<TThickness>(TThickness thickness, int value, int key1, char key2) where TThickness : Thickness
        {
            thickness.Bottom = value;
            thickness.Top = value;
        }

        internal static void SetPredefinedColor<TTab>(TTab tab, eTabItemColor color, char key1, char key2) where TTab : SuperTabItem
        {
            tab.PredefinedColor = color;
        }

        internal static void SetControlTag<TTag, TControl>(TControl control, TTag tag, short key1, short key2) where TControl : Control
        {
            control.Tag = tag;
        }

        [Serializable]
        internal sealed class HandlerCache
        {
            /// <summary>
            /// One shared instance, created when the class is first used.
            /// </summary>
            public static readonly HandlerCache Instance = new HandlerCache();

            /// <summary>
            /// Static, so every form shares this slot; it stays null until something assigns it.
            /// </summary>
            public static EventHandler<GridGetCellFormattedValueEventArgs> CellFormattedValueHandler;

            public static EventHandler<GridGetCellStyleEventArgs> CellStyleHandler;
        }

        private sealed class FilterCategoryState
        {
            public SymbolSelectionForm Owner;

            /// <summary>
            /// Handed to SelectRowByValue together with the category column, so it acts as the
            /// value to look up rather than as a position.
            /// </summary>
            public int RowIndex;

            internal void SetupGrid()
            {
                // Selection must come first so that the auto-select step after it sees the
                // filtered, selected state.
                CellWriter.SelectRowByValue<beeSuperGrid, GridItemsCollection, object>(Owner.grid, OrderRecord.GetGridRows<GridContainer>(SymbolSelectionForm.GetPrimaryGridPanel<SuperGridControl>(Owner.grid, 'ɶ', 520), 'ä', '°'), RowIndex, UnderlyingGrid.SecuritiesColumns.CATEGORY_ID, false, '\u001A', 39);
                Owner.grid.AutoSelectRowIfOnlyVisible(((SuperGridControl)Owner.grid).PrimaryGrid);
            }
        }

        private sealed class CategoryFilterState
        {
            public SymbolSelectionForm Owner;

            public IList<int> AllowedIds;

            /// <summary>
            /// Built from MatchesItem on the first FilterGroups call and reused after that, so each
            /// search gets the same delegate instance.
            /// </summary>
            public Func<object, bool> CachedPredicate;

            internal bool ContainsCategory(int category)
            {
                // Checks the form's filterCategories list, not AllowedIds.
                return Owner.filterCategories.Contains(category);
            }

            internal bool ContainsAllowedId(int id)
            {
                return AllowedIds.Contains(id);
            }

            internal void FilterGroups()
            {
                if (CachedPredicate == null)
                {
                    // The method group converts to a new delegate only once because of the null
                    // check above.
                    CachedPredicate = MatchesItem;
                }
                Owner.grid.SearchForGroup(OrderRecord.GetGridRows<GridContainer>(SymbolSelectionForm.GetPrimaryGridPanel<SuperGridControl>(Owner.grid, 'ʘ', 742), 'υ', 'Α'), CachedPredicate, UnderlyingGrid.SecuritiesColumns.CATEGORY_ID, false);
                Owner.grid.AutoSelectRowIfOnlyVisible(((SuperGridControl)Owner.grid).PrimaryGrid);
            }

            /// <summary>
            /// Turns the cell value into an int id and tests it against AllowedIds. Null values and
            /// a null list both return false. Strings must be non-blank and parse, so "12" gives 12
            /// and "" gives false. Longs are cast, and any other value is unboxed as int.
            /// </summary>
            internal bool MatchesItem(object value)
            {
                if (value == null)
                {
                    return false;
                }
                if (AllowedIds == null)
                {
                    return false;
                }
                // Placeholder only; every path that reaches Contains has overwritten it.
                int id = int.MinValue;
                if (value is string)
                {
                    string text = value as string;
                    if (OrderEntryPanel.IsNullOrBlank<string>(text, 562, 530))
                    {
                        return false;
                    }
                    if (!Resources.TryParseInt<string>(text, ref id, 'ɹ', 598))
                    {
                        return false;
                    }
                }
                else if (value is long)
                {
                    // In an unchecked context an out-of-range long wraps: 4294967301 (2^32 + 5)
                    // becomes 5.
                    id = (int)(long)value;
                }
                else
                {
                    try
                    {
                        // Unboxing needs a boxed int exactly, so a boxed short or double throws
                        // here and the catch returns false.
                        id = (int)value;
                    }
                    catch
                    {
                        return false;
                    }
                }
                return AllowedIds.Contains(id);
            }
        }

        private sealed partial class InitializeState
        {
            /// <summary>
            /// Kept beside Owner so one object carries both the selection and the form it belongs
            /// to.
            /// </summary>
            public SymbolSelection Selection;

            public SymbolSelectionForm Owner;
        }
    }
}
