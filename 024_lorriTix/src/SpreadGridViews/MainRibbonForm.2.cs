/*
 * Fills the symbol grid from saved chart selections under a row cap, and handles the ribbon's
 * periodicity, toggle and export buttons. LoadSelections adds rows through AddChartSelectionRow,
 * which shares the LookupIndex cap and the key-based duplicate check with AddSymbolSelectionRow.
 * Each row keeps its SymbolSelection in its Tag, and duplicates are found by comparing
 * SelectionHelper keys. A periodicity click copies the clicked button's PeriodicityPair into dr
 * and leaves only that item checked.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using beeHistoricalData;
using zalneBex;
using beeUI;
using lorriTix.Resources.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace SpreadGridViews
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region DRAWING

        /// <summary>
        /// Example: with LookupIndex 2 and three distinct selections, the third add fails and the
        /// loop stops with two rows. If the user then confirms, the second pass walks all three
        /// again, and the first two are skipped as duplicate keys.
        /// </summary>
        void LoadSelections(ChartSelectionList d, bool e = true)
        {
            if (d == null)
                return;

            // The clear and all adds happen inside one begin/end pair, so the grid refreshes once
            // rather than per row.
            dr.SymbolGrid.PrimaryGrid.BeginDataUpdate();
            dr.SymbolGrid.PrimaryGrid.Rows.Clear();
            bool check = true;

            foreach (ChartSelection chartSelection in d.Selections)
            {
                check &= AddChartSelectionRow(chartSelection);
                if (!check)
                    break;
            }
            dr.SymbolGrid.PrimaryGrid.EndDataUpdate();

            // Returns when every selection fit, or when the user declines, which leaves the grid
            // cut off at the cap.
            if (check || !ConfirmOverwrite())
                return;

            int previousLimit = LookupIndex;
            // Lifts the cap only for the second pass. Rows are not cleared first, so rows already
            // present are matched by key and not added twice.
            LookupIndex = 1000000;
            dr.SymbolGrid.PrimaryGrid.BeginDataUpdate();

            foreach (ChartSelection chartSelection in d.Selections)
            {
                AddChartSelectionRow(chartSelection);
            }
            dr.SymbolGrid.PrimaryGrid.EndDataUpdate();
            // Restores the cap, so later single adds obey the normal limit again.
            LookupIndex = previousLimit;
        }

        /// <summary>
        /// Returns false for a null selection, a null SymbolSelection, or a full grid. Returns true
        /// both when a row is added and when its key already exists. The cap is checked before the
        /// duplicate search, so a duplicate reports false once the grid is full.
        /// </summary>
        bool AddChartSelectionRow(ChartSelection i)
        {
            if (i == null)
            {
                return false;
            }

            if (i.SymbolSelection == null)
                return false;

            if (dr.SymbolGrid.PrimaryGrid.Rows.Count >= LookupIndex)
                return false;

            string a = SelectionHelper.GetKey(i.SymbolSelection);
            foreach (GridElement element in dr.SymbolGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null) continue;
                SymbolSelection existing = row.Tag as SymbolSelection;
                if (existing == null) continue;
                if (SelectionHelper.GetKey(existing) == a) return true;
            }
            GridRow r = new GridRow(i.SymbolSelection.Name);
            r.Tag = i.SymbolSelection;

            dr.SymbolGrid.PrimaryGrid.Rows.Add(r);
            return true;
        }

        /// <summary>
        /// Unlike AddChartSelectionRow, this searches for duplicates before the cap check, so an
        /// existing key returns true even when the grid is full.
        /// </summary>
        bool AddSymbolSelectionRow(SymbolSelection i)
        {
            if (i == null)
            {
                return false;
            }

            string symbolName = SelectionHelper.GetKey(i);

            foreach (GridElement element in dr.SymbolGrid.PrimaryGrid.Rows)
            {
                GridRow row = element as GridRow;
                if (row == null)
                {
                    continue;
                }
                SymbolSelection existing = row.Tag as SymbolSelection;
                if (existing == null)
                {
                    continue;
                }
                if (SelectionHelper.GetKey(existing) == symbolName)
                {
                    return true;
                }
            }

            if (dr.SymbolGrid.PrimaryGrid.Rows.Count >= LookupIndex)
                return false;

            GridRow r = new GridRow(i.Name);
            r.Tag = i;

            dr.SymbolGrid.PrimaryGrid.Rows.Add(r);
            return true;
        }
        #endregion

        private void UpdateCheckedItems(ButtonItem i)
        {
            // An item is checked only if it is the one passed in, so the ten items act as a radio
            // group. Passing any other item unchecks all of them.
            RootItem.Checked = i == RootItem;
            dr.WeeklyItem.Checked = i == dr.WeeklyItem;
            dr.MonthlyItem.Checked = i == dr.MonthlyItem;
            dr.SecondItem.Checked = i == dr.SecondItem;
            HourlyItem.Checked = i == HourlyItem;
            DayItem.Checked = i == DayItem;
            MinuteItem.Checked = i == MinuteItem;
            DailyItem.Checked = i == DailyItem;
            DefaultPeriodItem.Checked = i == DefaultPeriodItem;
            dr.YearlyItem.Checked = i == dr.YearlyItem;
        }

        private void OnPeriodicityItemClick(object j, EventArgs e)
        {
            ButtonItem i = j as ButtonItem;
            // Senders that are not ButtonItems, or that lack a PeriodicityPair Tag, are ignored.
            // Settings and check marks then stay as they were.
            if (i == null) return;

            PeriodicityPair ex = i.Tag as PeriodicityPair;
            if (ex == null) return;
            dr.Periodicity = ex.Periodicity;
            dr.Interval = ex.Interval;
            UpdateCheckedItems(i);
            // Enabled after a periodicity change so the new setting can be confirmed.
            ConfirmItem.Enabled = true;
        }

        private void OnToggleItemClick(object sender, EventArgs e)
        {
            dr.ToggleItem.Checked = !dr.ToggleItem.Checked;
        }

        private void OnExportClick(object sender, EventArgs e)
        {
            PairSettingsSnapshot.ShowTaskMessage(frmSpreadSymbols.GetMessageTitle(), frmSpreadSymbols.GetMessageText(), true, this);
        }
    }
}

#pragma warning restore 1591
