/*
 * Colours the Expiry column cells of the chain grid. StyleExpiryCell colours one expiry row's cell
 * from a quick put/call parity comparison when the strategy's moneyness mode uses the parity
 * calculator, and otherwise gives it the standard expiry colours. StyleRows and StyleStrikeRows
 * walk the nested row tree recursively and reset the Expiry cells of non-strike rows and
 * strike-pair rows respectively. SetCellTextColors sets one text colour for the unselected states
 * and another for the selected states.
 */
using calneVo;
using zalneBex;
using galdaLio.Options;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        /// <summary>
        /// Returns without styling when the cell, its parent row, the row Tag or underlying is
        /// null. The flag m records whether comparison colours were applied; if not, the standard
        /// expiry colours are set at the end.
        /// </summary>
        private void StyleExpiryCell(GridCell c, string e)
        {
            bool m;
            object u;
            List<DateTime> @as;
            bool by;
            double ce = 0;
            double cf = 0;
            bool cg = false;
            Color ch;
            int ci;
            Color cj;
            Color ck;
            MetroColorGeneratorParameters cl;

            try
            {
                if (c == null)
                    return;

                if ((c.Parent as GridRow) == null) return;
                if ((c.Parent as GridRow).Tag == null) return;
                if (underlying == null) return;

                m = false;

                // The row must be an OptionChainTradingClassExpirySelection whose TradingClass
                // equals e, and its Expiry must appear among the underlying's selected put/call
                // parity expiries for e; otherwise @as becomes null and the default colours apply.
                if (strategy != null && strategy.Settings.MoneynessMode.UsesParityCalculator())
                {
                    u = (c.Parent as GridRow).Tag as OptionChainTradingClassExpirySelection;
                    if ((u as OptionChainTradingClassExpirySelection) == null)
                        return;
                    if (((OptionChainTradingClassExpirySelection)u).TradingClass != e)
                        return;

                    if (!underlying.SelectedPutCallParityTradingClassesExpiries.TryGetValue(e, out @as))
                        @as = null;

                    if (@as != null)
                        if (!@as.Contains((u as OptionChainTradingClassExpirySelection).Expiry))
                            @as = null;

                    if (@as != null)
                    {
                        by = false;

                        // MakeQuickComparison fills ce, cf and cg by ref, but only ce is read:
                        // whether it is a valid price chooses the colour. If the call returns
                        // false, m stays false.
                        if (frmQuickComparison.MakeQuickComparison(underlying, e, (u as OptionChainTradingClassExpirySelection).Expiry, ref ce, ref cf, ref cg))
                        {
                            by = calneVo.Extensions.IsValidPrice(ce);
                            m = true;

                            cl = StyleManager.MetroColorGeneratorParameters;
                            ci = cl.BaseColor.Luminance();

                            // A base colour with luminance above 127 selects PaleGreen for a valid
                            // price or Coral for an invalid one; any darker base takes its colours
                            // from the two helper calls instead.
                            if (ci > 127)
                            {
                                if (by)
                                    ch = Color.PaleGreen;
                                else
                                    ch = Color.Coral;
                            }
                            else
                            {
                                if (by)
                                    ch = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetStatusColor();
                                else
                                    ch = ctlWhatIfPlanner.GetColorByIndex();
                            }

                            // A disconnected underlying overrides the price-based colour, choosing
                            // MidnightBlue or Color.FromArgb(255, 223, 127) from the same
                            // luminance test.
                            if (!underlying.Connected)
                            {
                                if (ci > 127)
                                    ch = Color.MidnightBlue;
                                else
                                    ch = Color.FromArgb(255, 223, 127);
                            }

                            // The selected background is the chosen colour darkened by 0.66. Text
                            // is black on a background with luminance above 127 and white
                            // otherwise, and is used for both normal and selected states.
                            cj = ch.Darken(0.66);

                            if (ch.Luminance() > 127)
                                ck = Color.Black;
                            else
                                ck = Color.White;

                            SetCellStyleColors(c, ch, ck, cj, ck);
                        }
                    }
                }

                if (!m)
                    SetCellStyleColors(c, ColorExpiryBack, ColorExpiryText, ColorExpirySelectedBack, ColorExpirySelectedText);
            }
            catch (Exception _)
            {
                Logger.Iceberg.Error(_);
            }
        }

        /// <summary>
        /// Non-row elements are skipped and not descended into. Each row whose Tag is not a
        /// Tuple&lt;Option, Option&gt; gets the standard expiry colours on its Expiry cell, and
        /// then its child Rows are visited.
        /// </summary>
        private void StyleRows(GridItemsCollection c)
        {
            object m;

            try
            {
                if (c == null)
                    return;

                foreach (GridElement element in c)
                {
                    m = element as GridRow;
                    if (m as GridRow == null)
                        continue;

                    if (!((m as GridRow).Tag is Tuple<Option, Option>))
                        SetCellStyleColors(((GridRow)m).Cells[columnMap[ChainColumns.Expiry]], ColorExpiryBack, ColorExpiryText, ColorExpirySelectedBack, ColorExpirySelectedText);

                    StyleRows(((GridRow)m).Rows);
                }
            }
            catch (Exception _)
            {
                Logger.Iceberg.Error(_);
            }
        }

        /// <summary>
        /// Does nothing for a null cell. The four unselected states share e and the four selected
        /// states share m, so hovering or read-only mode never changes the text colour.
        /// </summary>
        private static void SetCellTextColors(GridCell c, Color e, Color m)
        {
            if (c == null)
                return;

            c.CellStyles.Default.TextColor = e;
            c.CellStyles.MouseOver.TextColor = e;
            c.CellStyles.ReadOnly.TextColor = e;
            c.CellStyles.ReadOnlyMouseOver.TextColor = e;

            c.CellStyles.Selected.TextColor = m;
            c.CellStyles.SelectedMouseOver.TextColor = m;
            c.CellStyles.ReadOnlySelected.TextColor = m;
            c.CellStyles.ReadOnlySelectedMouseOver.TextColor = m;
        }

        /// <summary>
        /// Unlike StyleRows, this method has no try/catch, so exceptions reach the caller.
        /// </summary>
        private void StyleStrikeRows(GridItemsCollection c)
        {
            GridContainer m;

            if (c == null)
                return;

            foreach (GridElement element in c)
            {
                m = element as GridRow;
                if (!(m is GridRow))
                    continue;

                // For strike-pair rows, the Expiry cell takes the grid's default and selected
                // backgrounds, and ColorStrikeBack is passed in the text positions.
                if ((m as GridRow).Tag is Tuple<Option, Option>)
                    SetCellStyleColors(((GridRow)m).Cells[columnMap[ChainColumns.Expiry]],
                         superGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1,
                         ColorStrikeBack,
                         superGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1,
                         ColorStrikeBack);

                StyleStrikeRows(m.Rows);
            }
        }
    }
}
