/*
 * Applies colour styling to grid rows and moves rows between parents in the symbol grid.
 * ApplyRowStyles takes a base colour, builds a darker or lighter selected colour from it depending
 * on its brightness, and copies both looks onto every cell and row style state. MoveRow re-parents
 * a row under another row and removes the former parent when it is left empty and isn't tagged
 * with a RowTag.
 */
using calneVo;
using beeCorrelation;
using lorreRia;
using beeScripts;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static System.Math;


namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        private static void ApplyRowStyles(GridRow e, Color m)
        {
            if (e == null)
            {
                return;
            }

            // The base colour m becomes the default cell background before the brightness test
            // decides the text and selected colours.
            global::dalmeRel.Properties.Resources.SetBackgroundColors(e.CellStyles.Default.Background, m, 177, 165);

            // Weighted luminance with the Rec. 709 coefficients; above 127 counts as a light
            // colour, e.g. grey (200,200,200) scores 200 and takes this branch.
            if (0.2126 * m.R + 0.7152 * m.G + 0.0722 * m.B > 127.0)
            {
                e.CellStyles.Default.TextColor = global::Support.SettingsForm.PickColor(702, 'ˆ');
                // On a light base the selected colour is darkened: each channel times 0.66, e.g.
                // 200 gives 132 before RoundOrAbs.
                global::dalmeRel.Properties.Resources.SetBackgroundColors(e.CellStyles.Selected.Background,
                    Color.FromArgb(
                        (int)global::Support.SettingsForm.RoundOrAbs(m.R * 0.66, 842, 883),
                        (int)global::Support.SettingsForm.RoundOrAbs(m.G * 0.66, 235, 210),
                        (int)global::Support.SettingsForm.RoundOrAbs(m.B * 0.66, 84, 109)),
                    821, 801);
            }
            else
            {
                e.CellStyles.Default.TextColor = global::dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('˶', 736);
                // On a dark base each channel is scaled up by 1.25 and capped at 255 so FromArgb
                // gets a valid channel, e.g. 220 gives 275, then 255.
                global::dalmeRel.Properties.Resources.SetBackgroundColors(e.CellStyles.Selected.Background,
                    Color.FromArgb(
                        Min((int)global::Support.SettingsForm.RoundOrAbs(m.R * 1.25, 165, 156), 255),
                        Min((int)global::Support.SettingsForm.RoundOrAbs(m.G * 1.25, 363, 338), 255),
                        Min((int)global::Support.SettingsForm.RoundOrAbs(m.B * 1.25, 791, 814), 255)),
                    804, 816);
            }

            // Feeds the selected background's current Color1 back through SetBackgroundColors, so
            // the test below reads the colour left by that call.
            global::dalmeRel.Properties.Resources.SetBackgroundColors(e.CellStyles.Selected.Background, e.CellStyles.Selected.Background.Color1, 921, 908);

            Color selectedColor = e.CellStyles.Selected.Background.Color1;
            // Same luminance test, now on the selected colour: dark blue text on a light
            // selection, pale yellow on a dark one.
            if (0.2126 * selectedColor.R + 0.7152 * selectedColor.G + 0.0722 * selectedColor.B > 127.0)
            {
                e.CellStyles.Selected.TextColor = Color.FromArgb(0, 32, 128);
            }
            else
            {
                e.CellStyles.Selected.TextColor = Color.FromArgb(255, 223, 127);
            }

            // Hover, read-only and empty states copy the default or selected look, so pointing at
            // a row doesn't change how it looks.
            e.CellStyles.Empty.ApplyStyle(e.CellStyles.Default);
            e.CellStyles.MouseOver.ApplyStyle(e.CellStyles.Default);
            e.CellStyles.NotSelectable.ApplyStyle(e.CellStyles.Default);
            e.CellStyles.ReadOnly.ApplyStyle(e.CellStyles.Default);
            e.CellStyles.ReadOnlyMouseOver.ApplyStyle(e.CellStyles.Default);
            e.CellStyles.ReadOnlySelectedMouseOver.ApplyStyle(e.CellStyles.Selected);
            e.CellStyles.SelectedMouseOver.ApplyStyle(e.CellStyles.Selected);

            // Row backgrounds are set with both gradient ends equal, giving a flat fill that
            // matches the cells.
            e.RowStyles.Default.Background.Color1 = m;
            e.RowStyles.Default.Background.Color2 = m;
            e.RowStyles.Selected.Background.Color1 = e.CellStyles.Selected.Background.Color1;
            e.RowStyles.Selected.Background.Color2 = e.CellStyles.Selected.Background.Color1;

            e.RowStyles.Empty.ApplyStyle(e.RowStyles.Default);
            e.RowStyles.MouseOver.ApplyStyle(e.RowStyles.Default);
            e.RowStyles.NotSelectable.ApplyStyle(e.RowStyles.Default);
            e.RowStyles.ReadOnly.ApplyStyle(e.RowStyles.Default);
            e.RowStyles.ReadOnlyMouseOver.ApplyStyle(e.RowStyles.Default);
            e.RowStyles.ReadOnlySelectedMouseOver.ApplyStyle(e.RowStyles.Selected);
            e.RowStyles.SelectedMouseOver.ApplyStyle(e.RowStyles.Selected);
        }

        /// <summary>
        /// Moves row e to become the last child of m; does nothing if either is null.
        /// </summary>
        private void MoveRow(GridRow e, GridRow m)
        {
            if (e == null || m == null)
            {
                return;
            }

            // A row without a GridRow parent sits in the grid's top-level Rows, so that collection
            // is used unless a parent row exists.
            GridItemsCollection rows = symbolGrid.PrimaryGrid.Rows;
            GridRow parentRow = e.Parent as GridRow;
            if (parentRow != null)
            {
                rows = parentRow.Rows;
            }

            // e leaves its old collection before it joins m.Rows.
            rows.Remove(e);
            m.Rows.Add(e);

            // Returns when e was top-level, when the old parent still has children, or when the
            // old parent carries a RowTag.
            if (!(parentRow is GridRow))
            {
                return;
            }
            if (parentRow.Rows.Count != 0)
            {
                return;
            }
            if (parentRow.Tag is RowTag)
            {
                return;
            }

            // Only the emptied parent is removed, from its own parent's Rows or the top level;
            // rows further up aren't checked.
            rows = symbolGrid.PrimaryGrid.Rows;
            GridRow grandParentRow = parentRow.Parent as GridRow;
            if (grandParentRow != null)
            {
                rows = grandParentRow.Rows;
            }
            rows.Remove(parentRow);
        }
    }
}
