/*
 * Applies per-cell colors to the grid `grd`, whose rows carry a CointegrationPair in their Tag and
 * whose columns carry a GenericColumnTag. ApplyCellStyle handles the grid's style request for one
 * cell. It first decides whether the cell is colorized, then builds the style for the requested
 * visual state, either with the pair's colors laid over the cell's own style or with the cell's
 * own style alone. ApplyStyleColors does that layering. GetRowByPair searches the top-level rows
 * for the row tagged with a given pair.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;

namespace lorriTix
{

    public partial class ctlCointegrationResult : System.Windows.Forms.UserControl
    {

        #region Event handlers
        private void ApplyCellStyle(object sender, DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs e)
        {
            // Each early return below leaves e.Style exactly as the grid supplied it, so cells
            // without a pair row or a tagged column get no custom styling at all.
            if (e == null)
                return;

            if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            if (e.GridPanel == null || e.Style == null)
                return;

            CointegrationPair pair = e.GridCell.GridRow.Tag as CointegrationPair;
            if (pair == null)
                return;

            object tag = (e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag);
            if (!(tag is beeUI.GenericColumnTag))
                return;

            bool colorize_word = false;
            // The column's numeric columnID is cast to TGridColumns, so the tag's IDs must follow
            // that enum's numbering.
            TGridColumns column_id = (TGridColumns)(tag as beeUI.GenericColumnTag).columnID;
            // Pair name, checkbox, historical bars and the three market position columns are
            // always colorized, whatever the column's ColorInfo or the grid's sorting.
            if (column_id == TGridColumns.PAIR_NAME || column_id == TGridColumns.PAIR_CHECKBOX)
            {
                colorize_word = true;
            }
            else if (column_id == TGridColumns.HISTORICAL_BARS)
            {
                colorize_word = true;
            }
            else if (column_id == TGridColumns.MARKET_POSITION_SYMBOL1 || (column_id == TGridColumns.MARKET_POSITION_SYMBOL2 || column_id == TGridColumns.MARKET_POSITION_PAIR))
            {
                colorize_word = true;
            }
            else
            {
                object column_colorization_info = (tag as beeUI.GenericColumnTag).ColorInfo;

                // When the grid is sorted, only the first sort column may be colorized; every
                // other column falls back to its plain style. With no sort active, the column's
                // ColorInfo.Colored flag alone decides.
                if (e.GridPanel.SortColumns.Count > 0 && e.GridPanel.SortColumns[0] != e.GridCell.GridColumn)
                {
                    colorize_word = false;
                }
                else if ((beeUI.GenericColumnTag.ColumnColorizationInfo)column_colorization_info != null)
                {
                    colorize_word = ((beeUI.GenericColumnTag.ColumnColorizationInfo)column_colorization_info).Colored;
                }
                else
                {
                    colorize_word = false;
                }
            }

            if (colorize_word)
            {
                // The grid-wide default and selected colors are the starting values; any the pair
                // does not change are applied as they are.
                Color normal_background_c1 = grd.DefaultVisualStyles.CellStyles.Default.Background.Color1;
                Color normal_forecolor = grd.DefaultVisualStyles.CellStyles.Default.TextColor;

                Color selected_background_c1 = grd.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
                Color selected_forecolor = grd.DefaultVisualStyles.CellStyles.Selected.TextColor;

                // The four colors are passed by ref, so the pair can replace any of them for this
                // column; the non-selected pair is used for the normal states and the selected
                // pair for the selected states.
                pair.GetCellColors(column_id, ref normal_background_c1, ref normal_forecolor, ref selected_background_c1, ref selected_forecolor);

                DevComponents.DotNetBar.SuperGrid.Style.StyleType style = e.StyleType;
                switch (style)
                {
                    case DevComponents.DotNetBar.SuperGrid.Style.StyleType.Default:
                        {
                            ApplyStyleColors(e.Style, e.GridCell.CellStyles.Default, normal_background_c1, normal_forecolor);
                            break;
                        }

                    // The Empty state always uses the cell's own Empty style, with no pair colors,
                    // even in a colorized column.
                    case DevComponents.DotNetBar.SuperGrid.Style.StyleType.Empty:
                        {
                            e.Style.ApplyStyle(e.GridCell.CellStyles.Empty);
                            break;
                        }


                    case DevComponents.DotNetBar.SuperGrid.Style.StyleType.MouseOver:
                        {
                            ApplyStyleColors(e.Style, e.GridCell.CellStyles.MouseOver, normal_background_c1, normal_forecolor);
                            break;
                        }

                    case DevComponents.DotNetBar.SuperGrid.Style.StyleType.NotSelectable:
                        {
                            ApplyStyleColors(e.Style, e.GridCell.CellStyles.NotSelectable, normal_background_c1, normal_forecolor);
                            break;
                        }

                    case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnly:
                        {
                            ApplyStyleColors(e.Style, e.GridCell.CellStyles.ReadOnly, normal_background_c1, normal_forecolor);
                            break;
                        }

                    case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlyMouseOver:
                        {
                            ApplyStyleColors(e.Style, e.GridCell.CellStyles.ReadOnlyMouseOver, normal_background_c1, normal_forecolor);
                            break;
                        }

                    // Every ReadOnlySelected and Selected state takes the selected colors, so a
                    // highlighted row keeps a pair-specific selection color.
                    case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlySelected:
                        {
                            ApplyStyleColors(e.Style, e.GridCell.CellStyles.ReadOnlySelected, selected_background_c1, selected_forecolor);
                            break;
                        }

                    case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlySelectedMouseOver:
                        {
                            ApplyStyleColors(e.Style, e.GridCell.CellStyles.ReadOnlySelectedMouseOver, selected_background_c1, selected_forecolor);
                            break;
                        }

                    case DevComponents.DotNetBar.SuperGrid.Style.StyleType.Selected:
                        {
                            ApplyStyleColors(e.Style, e.GridCell.CellStyles.Selected, selected_background_c1, selected_forecolor);
                            break;
                        }

                    case DevComponents.DotNetBar.SuperGrid.Style.StyleType.SelectedMouseOver:
                        {
                            ApplyStyleColors(e.Style, e.GridCell.CellStyles.SelectedMouseOver, selected_background_c1, selected_forecolor);
                            break;
                        }
                }
                // Returning here skips the plain fallback below, which would otherwise overwrite
                // the colors just applied.
                return;
            }

            // Non-colorized cells copy the cell's own style for the requested state, leaving the
            // grid to use its normal appearance.
            switch (e.StyleType)
            {
                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.Default:
                    {
                        e.Style.ApplyStyle(e.GridCell.CellStyles.Default);
                        break;
                    }

                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.Empty:
                    {
                        e.Style.ApplyStyle(e.GridCell.CellStyles.Empty);
                        break;
                    }

                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.MouseOver:
                    {
                        e.Style.ApplyStyle(e.GridCell.CellStyles.MouseOver);
                        break;
                    }
                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.NotSelectable:
                    {
                        e.Style.ApplyStyle(e.GridCell.CellStyles.NotSelectable);
                        break;
                    }

                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnly:
                    {
                        e.Style.ApplyStyle(e.GridCell.CellStyles.ReadOnly);
                        break;
                    }

                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlyMouseOver:
                    {
                        e.Style.ApplyStyle(e.GridCell.CellStyles.ReadOnlyMouseOver);
                        break;
                    }

                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlySelected:
                    {
                        e.Style.ApplyStyle(e.GridCell.CellStyles.ReadOnlySelected);
                        break;
                    }

                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlySelectedMouseOver:
                    {
                        e.Style.ApplyStyle(e.GridCell.CellStyles.ReadOnlySelectedMouseOver);
                        break;
                    }

                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.Selected:
                    {
                        e.Style.ApplyStyle(e.GridCell.CellStyles.Selected);
                        break;
                    }

                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.SelectedMouseOver:
                    {
                        e.Style.ApplyStyle(e.GridCell.CellStyles.SelectedMouseOver);
                        break;
                    }
            }
        }

        /// <summary>
        /// Copies alternative_style into style first and only then overrides colors. The reverse
        /// order would let ApplyStyle overwrite the overrides. A null style does nothing, and a
        /// null alternative_style leaves style's other properties as they are.
        /// </summary>
        private static void ApplyStyleColors(DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle style, CellVisualStyle alternative_style, System.Drawing.Color background_color, System.Drawing.Color alternative_forecolor)
        {
            if (style == null)
                return;
            if (alternative_style != null)
                style.ApplyStyle(alternative_style);

            // Color.Empty means "keep the copied color". Color.Equals also compares the color's
            // name and kind, so a transparent color built from ARGB 0 is not Empty and is still
            // applied.
            if (background_color.Equals(System.Drawing.Color.Empty) == false)
            {
                // Both gradient ends are set to the same color, so a gradient in the copied style
                // becomes a solid fill. For example, a light-to-dark default becomes a solid pair
                // color.
                style.Background.Color1 = background_color;
                style.Background.Color2 = background_color;
            }

            // As with the background, an Empty text color keeps whatever text color came from
            // alternative_style.
            if ((alternative_forecolor != System.Drawing.Color.Empty))
            {
                (style as CellVisualStyle).TextColor = alternative_forecolor;
            }
        }
        #endregion

        /// <summary>
        /// Scans only the top-level rows of PrimaryGrid and returns the first row whose Tag matches
        /// pair under CointegrationPair's == operator. It returns null when pair is null, when no
        /// row carries it, or when it sits only in a nested panel.
        /// </summary>
        protected DevComponents.DotNetBar.SuperGrid.GridRow GetRowByPair(CointegrationPair pair)
        {
            if (pair == null)
                return null;

            foreach (DevComponents.DotNetBar.SuperGrid.GridRow GridRow in grd.PrimaryGrid.Rows)
            {
                if (GridRow != null)
                {
                    // Rows whose Tag is not a CointegrationPair, such as rows without data, are
                    // skipped rather than compared.
                    CointegrationPair candidato = GridRow.Tag as CointegrationPair;
                    if (candidato != null)
                    {
                        if (candidato == pair)
                        {
                            return GridRow;
                        }
                    }
                }
            }
            return null;
        }
   }
}
