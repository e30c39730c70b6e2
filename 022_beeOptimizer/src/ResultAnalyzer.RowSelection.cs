/*
 * Turns a selected row of the optimization results grid into an event carrying the row's parameter
 * values, quantity, amount, initial capital, timeframe and trailing mode. selectRow reads the
 * result from the row's Tag and the parameter columns marked by ColumnTAG, then keeps the row in
 * ExtractedGrdrow so the next selection can tell whether the combination changed. NotifyResult
 * writes colored text into one of three labels reached through m.ႳႼ, chosen by mode. The remaining
 * handlers toggle the first grid column, refresh results and reveal the selection details control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.VisualBasic.CompilerServices;
using calneVo;
using fenviLin;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : RibbonForm
    {
        public void selectRow(GridRow r)
        {
            if (_CurrentLoaded == null || _CurrentLoaded.VettoreRisultati == null)
                return;

            if (r == null)
                return;

            BackTestResultsOptimizzer result = (BackTestResultsOptimizzer)r.Tag;
            if (result == null)
                return;

            // Trailing state is reset when there is no earlier selection, the earlier row has no
            // result, or the combination number differs; reselecting the same combination keeps
            // the user's trailing buttons.
            bool resetTrailing;
            if (ExtractedGrdrow == null)
            {
                resetTrailing = true;
            }
            else
            {
                BackTestResultsOptimizzer previous = (BackTestResultsOptimizzer)ExtractedGrdrow.Tag;
                resetTrailing = previous == null || result._NumeroCombinazione != previous._NumeroCombinazione;
            }

            if (resetTrailing)
            {
                // The reset runs before the parameter scan, so an early return below still leaves
                // the buttons at no-trailing while ExtractedGrdrow keeps the old row.
                m.ႳႼ.Clear();
                GetNoTrailingButton().Checked = true;
                GetTrailingButton().Checked = false;
                GetBreakEvenButton().Checked = false;
            }

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            int lastIndex = checked(GetResultsGrid().PrimaryGrid.Columns.Count - 1);

            for (int index = 0; index <= lastIndex; index++)
            {
                GridColumn column = GetResultsGrid().PrimaryGrid.Columns[index];
                // A missing column or parameter cell aborts the whole selection: no event is
                // raised and ExtractedGrdrow is not updated.
                if (column == null)
                    return;

                if (column.Tag == null)
                    continue;

                ColumnTAG columnTag = column.Tag as ColumnTAG;
                if (columnTag == null || !columnTag._IsParameter)
                    continue;

                if (r.Cells[index].Value == null)
                    return;

                string cellText = r.Cells[index].Value.ToString();
                double value;
                // Cells are parsed in the current culture and written back invariantly, so with a
                // comma-decimal culture "1,5" becomes "1.5"; unparsable text becomes "0".
                if (!double.TryParse(cellText, NumberStyles.Any, CultureInfo.CurrentCulture, out value))
                    value = 0d;

                // Two parameter columns with the same header text make Add throw
                // ArgumentException.
                parameters.Add(columnTag._headerText, value.ToString(CultureInfo.InvariantCulture));
            }

            // Trailing takes precedence over BreakEven if both buttons are checked; neither
            // checked means None.
            BacktestTrailingMode mode = BacktestTrailingMode.None;
            if (GetTrailingButton().Checked)
                mode = BacktestTrailingMode.Trailing;
            else if (GetBreakEvenButton().Checked)
                mode = BacktestTrailingMode.BreakEven;

            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot cause a null invocation.
            OptimizationRowSelectionEventEventHandler handler = OptimizationRowSelectionEventEvent;
            if (handler != null)
            {
                // Quantity is rounded with Math.Round's default to-even rule (2.5 gives 2), and a
                // value beyond int range throws OverflowException.
                handler(this, new OptimizationRowSelectionArgs(parameters, checked((int)Math.Round(result._Quantity)), result._Amount, _CurrentLoaded.CapitaleIniziale, result._TimeFrame_min, mode));
            }

            ExtractedGrdrow = r;
        }

        public void NotifyResult(double tnp, BacktestTrailingMode mode)
        {
            MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
            // Only the canvas color's red channel decides the text color, with values above 127
            // taking the dark-theme color.
            int brightness = colorParameters.CanvasColor.R;

            Color color;
            if (brightness > 127)
                color = ctlResultAnalyzerTrailing.GetDarkThemeTextColor();
            else
                color = MyGridGaugeRenderControl.GetLightThemeTextColor();

            if (tnp > 0d)
            {
                if (brightness > 127)
                    color = ctlResultAnalyzerTrailing.GetDarkThemeTextColor();
                else
                    color = MyGridGaugeRenderControl.GetLightThemeTextColor();
            }

            // The label text puts the chosen color, as an HTML color string, and tnp, formatted by
            // Conversions.ToString, between fixed fragments.
            string text = string.Concat(new string[]
            {
                ႰႠႤႷ.Ⴃ(0, null, 14, 617785181),
                ColorTranslator.ToHtml(color),
                ႰႠႤႷ.Ⴃ(1, null, 15, 617785132),
                Conversions.ToString(tnp, null),
                ႰႠႤႷ.Ⴃ(5, null, 25, 617783454)
            });

            // A mode outside the three cases leaves every label unchanged.
            switch (mode)
            {
                case BacktestTrailingMode.None:
                    m.ႳႼ.GetNoTrailingLabel().Text = text;
                    break;

                case BacktestTrailingMode.Trailing:
                    m.ႳႼ.GetTrailingLabel().Text = text;
                    break;

                case BacktestTrailingMode.BreakEven:
                    m.ႳႼ.GetBreakEvenLabel().Text = text;
                    break;
            }
        }

        public event OptimizationRowSelectionEventEventHandler OptimizationRowSelectionEvent
        {
            add
            {
                OptimizationRowSelectionEventEventHandler current = OptimizationRowSelectionEventEvent;
                OptimizationRowSelectionEventEventHandler original;
                // The combined delegate is stored only if the field still holds the value it was
                // built from; otherwise the loop retries with the newer value.
                do
                {
                    original = current;
                    OptimizationRowSelectionEventEventHandler combined = (OptimizationRowSelectionEventEventHandler)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref OptimizationRowSelectionEventEvent, combined, original);
                }
                while (current != original);
            }

            remove
            {
                OptimizationRowSelectionEventEventHandler current = OptimizationRowSelectionEventEvent;
                OptimizationRowSelectionEventEventHandler original;
                // Same compare-and-swap retry as add; removing a handler that was never added
                // leaves the list unchanged.
                do
                {
                    original = current;
                    OptimizationRowSelectionEventEventHandler reduced = (OptimizationRowSelectionEventEventHandler)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref OptimizationRowSelectionEventEvent, reduced, original);
                }
                while (current != original);
            }
        }

        private void HideFirstColumn_Click(object sender, EventArgs e)
        {
            // Only visibility changes; the column and its cell values stay in the grid.
            GetResultsGrid().PrimaryGrid.Columns[0].Visible = false;
        }

        private void ShowFirstColumn_Click(object sender, EventArgs e)
        {
            GetResultsGrid().PrimaryGrid.Columns[0].Visible = true;
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            RefreshResults();
        }

        private void Chart_SelectionRangeChanged(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {
            // A zero-width selection leaves the details control as it is, and nothing here hides
            // it again.
            if (e.NewSelectionStart != e.NewSelectionEnd)
            {
                GetSelectionDetailsControl().Visible = true;
            }
        }
    }
}
