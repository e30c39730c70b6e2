/*
 * Handles grid styling and menu actions for the historical versus implied comparison control. A
 * cell-style handler colors status and volatility cells from their values and the current theme. A
 * row refresh copies a runner's values into the grid row tagged with that same runner. A
 * right-click stores the symbol of the first suitable selected row in the view, and each menu
 * handler reads that symbol, clears it and acts on it once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Metro.ColorTables;  // Needed for access to MetroColorGeneratorParameters structure.
using calneVo;
using DataFeed;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison : UserControl
    {
        private void OnGridGetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            // Only cells whose column tag is a GenericColumnTag are styled, and its columnID is
            // cast to ComparisonColumn to pick the rule; selected-state styles return early so the
            // selection highlight is not overridden.
            GridCell gridCell = (e == null) ? null : e.GridCell;
            if (gridCell == null)
                return;

            GridColumn dataColumn = gridCell.GridColumn;
            object x = (dataColumn == null) ? null : dataColumn.Tag;

            beeUI.GenericColumnTag genObj = x as beeUI.GenericColumnTag;
            if (genObj == null)
                return;

            ComparisonColumn columnName = (ComparisonColumn)genObj.columnID;

            switch (columnName)
            {
                case ComparisonColumn.Status:
                    switch (e.StyleType)
                    {
                        case StyleType.Selected:
                        case StyleType.SelectedMouseOver:
                        case StyleType.ReadOnlySelected:
                        case StyleType.ReadOnlySelectedMouseOver:
                        case StyleType.EmptySelected:
                            return;
                    }
                    try
                    {
                        MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
                        // The canvas brightness, a fraction from 0 to 1, is scaled to 0–255 so it
                        // can be compared with 127 to choose between two text colors for running
                        // rows.
                        int value = (int)(parameters.CanvasColor.GetBrightness() * 255);

                        // If the cell value is not a RunStatus the cast throws, the empty catch
                        // swallows it, and the cell keeps its default color.
                        switch ((RunStatus)gridCell.Value)
                        {
                            case RunStatus.Stopped:
                                e.Style.TextColor = this.primaryColor;
                                break;
                            case RunStatus.Running:
                                e.Style.TextColor = (value > 127) ? Color.FromArgb(0x67, 0x67, 4) : Color.FromArgb(0xfb, 0xfb, 0x98);
                                break;
                            case RunStatus.OK:
                            case RunStatus.MarketClosed:
                                e.Style.TextColor = this.view.ForeColor;
                                break;
                            case RunStatus.Error:
                                e.Style.TextColor = this.view.BackColor;
                                break;
                        }
                    }
                    catch
                    {
                    }
                    break;

                case ComparisonColumn.ImpliedVol15Days:
                case ComparisonColumn.ImpliedVol30Days:
                case ComparisonColumn.ImpliedVol180Days:
                case ComparisonColumn.ImpliedVol360Days:
                case ComparisonColumn.VolRatio15Days:
                    switch (e.StyleType)
                    {
                        case StyleType.Selected:
                        case StyleType.SelectedMouseOver:
                        case StyleType.ReadOnlySelected:
                        case StyleType.ReadOnlySelectedMouseOver:
                        case StyleType.EmptySelected:
                            return;
                    }

                    // A null value becomes NaN, so it takes the same early return as NaN and
                    // infinite values and keeps the default style.
                    object foobar = gridCell.Value;
                    double impliedV;
                    if (foobar == null)
                        impliedV = Double.NaN;
                    else
                        impliedV = (double)foobar;

                    if (Double.IsNaN(impliedV) || Double.IsInfinity(impliedV))
                        return;

                    // Only values strictly above 1 get the view's fore color: 1.25 gets ForeColor,
                    // while 1.0 and 0.8 get BackColor.
                    e.Style.TextColor = (impliedV > 1) ? this.view.ForeColor : this.view.BackColor;
                    break;
            }
        }

        private void ShowContextMenu(object sender, MouseEventArgs e)
        {
            // Only for Right Mouse Button and from data rows.
            if (e.Button != MouseButtons.Right)
                return;

            // Rows whose tag is not a ComparisonRunner are skipped, and a runner with a null
            // symbol moves the loop on to the next selected row.
            foreach (GridElement element in superGrid.PrimaryGrid.GetSelectedRows())
            {
                GridRow gridRow = element as GridRow;
                ComparisonRunner row = ((gridRow == null) ? null : gridRow.Tag) as ComparisonRunner;
                if (row == null)
                    continue;

                this.view.Symbol = row.GetSymbolSelection();
                if (this.view.Symbol != null)
                    break;
            }

            if (this.view.Symbol == null)
                return;

            // The mouse location is taken as relative to this control, turned into screen
            // coordinates, then into the grid's client coordinates where the menu opens.
            this.view.ContextMenu.Show(superGrid, superGrid.PointToClient(PointToScreen(e.Location)));
        }

        private void RefreshGridRows(ComparisonRunner data)
        {
            if (data == null)
                return;

            // BeginDataUpdate and EndDataUpdate bracket the changes so the grid redraws once after
            // the values are written.
            superGrid.PrimaryGrid.BeginDataUpdate();

            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                // Ignore header rows 
                GridRow gridRow = element as GridRow;
                ComparisonRunner row = ((gridRow == null) ? null : gridRow.Tag) as ComparisonRunner;
                // Rows are matched by reference to the same runner instance, and the loop stops at
                // the first match.
                if (row != data)
                    continue;

                object[] values = GetRowValues(row);
                // Only as many cells as both sides have are written: eight values into six cells
                // copies six, and a null array copies none.
                int count = Math.Min((values == null) ? 0 : values.Length, gridRow.Cells.Count);
                for (int i = 0; i < count; i++)
                    gridRow.Cells[i].Value = values[i];

                gridRow.InvalidateRender();
                break;
            }

            // Force grid to redraw 
            superGrid.PrimaryGrid.EndDataUpdate();
            // Adjust the width of the columns.
            beeUI.GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, this.Font);
        }

        private void OpenHelp(object sender, EventArgs e)
        {
            // The Italian page is used only when the current language is Italiano; every other
            // language gets the default page, opened through the shell by Process.Start.
            string helpUrl = (LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano)
                ? "https://help.example/volatility-comparison/it"
                : "https://help.example/volatility-comparison";
            Process.Start(helpUrl);
        }

        private void ResetSymbolAndStart(object sender, EventArgs e)
        {
            // The stored symbol is read and cleared before use, so one menu pick acts on it at
            // most once.
            DataFeed.SymbolSelection symbol = this.view.Symbol;
            this.view.Symbol = null;

            if (symbol == null)
                return;

            ComparisonRunner.ClearSnapshots(symbol);
            Start();
        }

        private void OnSymbolSelected(object sender, EventArgs e)
        {
            DataFeed.SymbolSelection symbol = this.view.Symbol;
            this.view.Symbol = null;

            if (symbol == null)
                return;

            // The open-chart handler is called only if one is attached.
            openChartHandler?.Invoke(this, symbol);
        }

        private void RaiseSymbolChanged(object sender, EventArgs e)
        {
            DataFeed.SymbolSelection symbol = this.view.Symbol;
            this.view.Symbol = null;

            if (symbol == null)
                return;

            // The view's SymbolChanged handler is copied to a local before the null check and the
            // call.
            EventHandler<DataFeed.SymbolSelection> handler = this.view.SymbolChanged;
            handler?.Invoke(this, symbol);
        }

        /// <summary>
        /// Present dialog box to change the cross hair colors
        /// </summary>
        public void ChangeColors()
        {
            // The dialog starts with the current crosshair background and secondary colors. Both
            // are written back, and the chart refreshed so it redraws with them, only when the
            // user confirms with OK. The using block disposes the form in either case.
            using (ColorPickerForm frmColors = new ColorPickerForm())
            {
                frmColors.PrimaryColor = this.view.CrossHair.BackgroundColor;
                frmColors.SecondaryColor = this.secondaryColor;

                if (frmColors.ShowDialog() == DialogResult.OK)
                {
                    this.view.CrossHair.BackgroundColor = frmColors.PrimaryColor;
                    this.secondaryColor = frmColors.SecondaryColor;

                    this.view.ChartView.Refresh();
                }
            }
        }
    }
}
