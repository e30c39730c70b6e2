/*
 * Nested helpers for the option chain grid panel. In the column-group header, each setter stores a
 * new value in Ⴜ (or bd) only when it differs, and then sets Ⴜ.isActive. ApplyHeaderStyle does
 * nothing until that flag is set, then rebuilds the header text and colors and clears the flag.
 * The remaining small classes each hold one captured value (an offset, a strike range, a column,
 * cell-style arguments or an editor) and expose methods shaped as predicates, selectors or event
 * handlers.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace OptionChainGrid
{
    internal sealed partial class ChainGridPanel : AbstractPartControl
    {
        private sealed partial class ColumnGroup : ColumnGroupHeader
        {
            public void SetStrikePrice(double c)
            {
                // double.Epsilon is the smallest positive double, so any real difference passes.
                // For example, 100 to 100.5 gives 0.5 and triggers an update. A NaN argument fails
                // the comparison and leaves the price unchanged.
                if (Math.Abs(Ⴜ.price - c) > double.Epsilon)
                {
                    Ⴜ.price = c; Ⴜ.isActive = true;
                }
            }
            public void SetLevel(int c)
            {
                if (Ⴜ.quantity != c)
                {
                    Ⴜ.quantity = c; Ⴜ.isActive = true;
                }
            }
            /// <summary>
            /// This setter writes Ⴜ.isEnabled. ApplyHeaderStyle uses that field to choose between
            /// the coloured and the plain header layout.
            /// </summary>
            public void SetIsActive(bool c)
            {
                if (Ⴜ.isEnabled != c)
                {
                    Ⴜ.isEnabled = c; Ⴜ.isActive = true;
                }
            }
            public void SetIsVisible(bool c)
            {
                if (bd != c)
                {
                    bd = c; Ⴜ.isActive = true;
                }
            }
            /// <summary>
            /// Returns Ⴜ.isCall, the field that SetIsEnabled writes. When it is false,
            /// ApplyHeaderStyle replaces the background color with Ⴜ.color.
            /// </summary>
            public bool GetIsEnabled() => Ⴜ.isCall;
            public void SetIsEnabled(bool c)
            {
                if (c != Ⴜ.isCall)
                {
                    Ⴜ.isCall = c; Ⴜ.isActive = true;
                }
            }
            /// <summary>
            /// Call after any setter. Repeated calls with no change in between return at once.
            /// </summary>
            public void ApplyHeaderStyle()
            {
                if (!Ⴜ.isActive)
                {
                    return;
                }
                if (ExpirySelection == null)
                {
                    return;
                }
                // The flag is cleared only after the ExpirySelection check. A change made while no
                // expiry is set therefore stays pending and is applied on a later call.
                Ⴜ.isActive = false;
                string priceText;
                // With a symbol selection, price formatting goes through that selection. Without
                // one, _Level is formatted with a format string built from Ⴜ.quantity.
                if (SymbolSelection != null)
                {
                    priceText = PropertyGridCell.FormatPriceString<SymbolSelection>(SymbolSelection, this._Level, Ⴜ.quantity, false, 'ǣ', 'ƽ');
                }
                else
                {
                    priceText = this._Level.ToString(CtlSimpleChain.ReadResourceString(null, 3, 193703348) + Ⴜ.quantity.ToString(), CultureInfo.InvariantCulture);
                }
                ColumnHeaderVisualStyle columnHeaderVisualStyle = base.HeaderStyles.Default;
                string headerText;
                if (Ⴜ.isEnabled)
                {
                    SymbolSelection symbolSelection = SymbolSelection;
                    // stepText falls back to a plain invariant-culture formatting of Ⴜ.price when
                    // there is no symbol selection or the helper returns null.
                    string stepText = symbolSelection == null ? null : IxroLio.Chain.Properties.Resources.GetPriceHtml<SymbolSelection>(symbolSelection, Ⴜ.price, 779, 835);
                    if (stepText == null)
                    {
                        stepText = Ⴜ.price.ToString(IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286892, null, 5), CultureInfo.InvariantCulture);
                    }
                    headerText = string.Format(FrmMissingUnderlyingPrice.DecodeString(null, 215175413, 7), ExpirySelection, priceText, stepText);
                    // This is the header's own IsActive property, separate from the Ⴜ.isActive
                    // change flag. When it is true, the already formatted text is formatted once
                    // more.
                    if (this.IsActive)
                    {
                        headerText = frmQuickComparison.Format<string, object>(FrmMissingUnderlyingPrice.DecodeString(null, 215175366, 4), headerText, 'ƴ', 'Ǔ') as string;
                    }
                    // The bd flag picks between two colors. Text color is then derived from the
                    // final background so the two stay paired.
                    Color color = bd ? Ⴗ : Ⴀ;
                    if (!GetIsEnabled())
                    {
                        color = Ⴜ.color;
                    }
                    columnHeaderVisualStyle.Background.Color1 = color;
                    columnHeaderVisualStyle.Background.Color2 = color;
                    columnHeaderVisualStyle.TextColor = calneVo.Extensions.InverseBW(color);
                }
                else
                {
                    // The plain layout shows only the expiry and price text. It resets both
                    // background colors and the text color to Color.Empty.
                    headerText = string.Format(frmQuickComparison.Ⴜ(null, 18, 0, 1264984512), ExpirySelection, priceText);
                    columnHeaderVisualStyle.Background.Color1 = System.Drawing.Color.Empty;
                    columnHeaderVisualStyle.Background.Color2 = System.Drawing.Color.Empty;
                    columnHeaderVisualStyle.TextColor = System.Drawing.Color.Empty;
                }
                base.HeaderText = headerText;
            }

            [Serializable]
            internal sealed class ColumnKeyCache
            {
                public static readonly ColumnKeyCache Instance = new ColumnKeyCache();
                public static Func<GridColumn, int> SortKeyA;
                public static Func<GridColumn, int> SortKeyB;
                public ColumnKeyCache() { }
                /// <summary>
                /// Both keys return DisplayIndex, so sorting columns by either one yields their
                /// on-screen order.
                /// </summary>
                internal int GetPrimaryKey(GridColumn c) => c.DisplayIndex;
                internal int GetSecondaryKey(GridColumn c) => c.DisplayIndex;
            }
        }

        [Serializable]
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<OptionChainTradingClassExpirySelection, ConcurrentDictionary<double, OptionChainRow>, ConcurrentDictionary<double, OptionChainRow>> ExpiryMapSelector;
            public static Func<double, OptionChainRow, OptionChainRow> EntryBuilder;

            public static Func<OptionChainRow, OptionChainTradingClassExpirySelection> ExpiryOfEntry;
            public static Func<GridColumn, int> ColumnKeyA;
            public static Func<GridColumn, int> ColumnKeyB;

            public static Func<KeyValuePair<double, OptionChainRow>, OptionChainRow> EntryValueSelector;

            public static Func<OptionChainRow, HashSet<GridCell>, HashSet<GridCell>> CellSetSelector;
            public DelegateCache() { }
            /// <summary>
            /// These pass-through selectors return their second argument unchanged.
            /// GetExpiryFromEntry returns the row's chain selection.
            /// </summary>
            internal ConcurrentDictionary<double, OptionChainRow> MapPassThrough(OptionChainTradingClassExpirySelection c, ConcurrentDictionary<double, OptionChainRow> e) => e; internal OptionChainRow EntrySelect(double c, OptionChainRow e) => e; internal OptionChainTradingClassExpirySelection GetExpiryFromEntry(OptionChainRow c) => c.GetChainSelection();
            /// <summary>
            /// As in ColumnKeyCache, both column keys are DisplayIndex.
            /// </summary>
            internal int GetColumnKey(GridColumn c) => c.DisplayIndex;
            internal int GetColumnOrder(GridColumn c) => c.DisplayIndex;
            /// <summary>
            /// Projects a strike-keyed dictionary entry to its row and drops the strike.
            /// </summary>
            internal OptionChainRow GetEntryValue(KeyValuePair<double, OptionChainRow> c) => c.Value;
            internal HashSet<GridCell> PassCellSet(OptionChainRow c, HashSet<GridCell> e) { return e; }
        }
        private sealed class PriceAdjustment
        {
            public double Offset;
            public PriceAdjustment() { }
            /// <summary>
            /// Both arguments are ignored, so every call returns the stored Offset. For example,
            /// with Offset 2.5, any expiry and price give 2.5.
            /// </summary>
            internal double GetOffset(OptionChainTradingClassExpirySelection c, double e) => Offset;
        }
        private sealed class PricePair
        {
            public double MinStrike; public double MaxStrike; public Func<KeyValuePair<double, OptionChainRow>, bool> EntryFilter; public PricePair() { }
            /// <summary>
            /// The test is inclusive at both ends. With MinStrike 100 and MaxStrike 110, keys 100
            /// and 110 pass and 99.5 fails. If MinStrike is greater than MaxStrike, no key passes.
            /// </summary>
            internal bool IsWithinRange(KeyValuePair<double, OptionChainRow> c) { if (c.Key < MinStrike) { return false; } return c.Key <= MaxStrike; }
        }
        private sealed class ColumnContainsFilter
        {
            public GridColumn Column; public ColumnContainsFilter() { }
            /// <summary>
            /// True when this group's Columns include the stored column. Column must be set before
            /// the first call.
            /// </summary>
            internal bool ContainsColumn(ColumnGroup c) => c.Columns.Contains(Column);
        }
        private sealed class ColumnMatchState
        {
            public GridColumn TargetColumn; public ColumnMatchState() { }
            /// <summary>
            /// Same membership test as ColumnContainsFilter, against TargetColumn.
            /// </summary>
            internal bool ContainsTargetColumn(ColumnGroup c) => c.Columns.Contains(TargetColumn);
        }
        private sealed class CellStyleFilter
        {
            public GridGetCellStyleEventArgs CellStyleArgs; public CellStyleFilter() { }
            /// <summary>
            /// Tests the column of the cell being styled. CellStyleArgs must be assigned first, or
            /// the member access throws.
            /// </summary>
            internal bool ContainsCellColumn(ColumnGroup c) => c.Columns.Contains(CellStyleArgs.GridCell.GridColumn);
        }
        private sealed class EditControlHolder
        {
            public beeGridDoubleInputEditControl Editor; public EditControlHolder() { }
            /// <summary>
            /// Integer division by one wheel notch (120) gives whole steps. A Delta of 240 adds two
            /// Increments, -120 subtracts one, and 60 gives 0 and leaves Value unchanged.
            /// </summary>
            internal void OnMouseWheel(object c, MouseEventArgs e) { int u = e.Delta / 120; beeGridDoubleInputEditControl sender = this.Editor; sender.Value = sender.Value + u * this.Editor.Increment; }
        }
    }
}
