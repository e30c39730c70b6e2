/*
 * Handles the preview form's chart interactions and a timeframe check. IsTimeNeeded maps a
 * timeframe string to whether a time value applies, and returns true for just one recognised
 * value. Cursor events show the second control button once a selection spans a range. The reset
 * handler clears zoom and selection and hides that button again. The other handlers open a grid
 * window on the same chart or re-run chart configuration.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MetaStockDataFeed.My;
using torraNix;
using DevComponents.DotNetBar.Metro;

namespace MetaStockDataFeed
{
    public partial class MetastockDataPreview : DevComponents.DotNetBar.Metro.MetroForm
    {
        public bool IsTimeNeeded(string TF)
        {
            bool result;
            string timeFrame = TF;
            // Empty input and any unmatched string both end up false, so only a match with the
            // second decoded value makes the result true.
            if (MyComputer.CompareStrings(timeFrame, string.Empty, false, 714, 660) == 0)
            {
                result = false;
            }
            else if (MyComputer.CompareStrings(timeFrame, global::App.Rendering.UiHelpers.DecryptString(1550766572, 6, null, null), false, 552, 630) == 0)
            {
                result = false;
            }
            else if (MyComputer.CompareStrings(timeFrame, global::App.Rendering.UiHelpers.DecryptString(1550766568, 6, TF, null), false, 597, 523) == 0)
            {
                result = true;
            }
            else if (MyComputer.CompareStrings(timeFrame, global::App.Rendering.UiHelpers.DecryptString(1550766563, 1, TF, null), false, 451, 413) == 0)
            {
                result = false;
            }
            else
            {
                result = false;
            }

            return result;
        }

        private void ResetChartCursor()
        {
            // Each call resets the zoom on an axis scale view of the first chart area, so the view
            // returns to its unzoomed range.
            My.Resources.Resources.ResetZoom(global::App.Rendering.UiHelpers.GetScaleView(PropertyGridForm.GetAxis(PropertyGridForm.GetChartAreas(GetChart(), 353, 275)[0], 820, 824), 734, '˟'), 100, '˒', 735);
            My.Resources.Resources.ResetZoom(global::App.Rendering.UiHelpers.GetScaleView(PropertyGridForm.GetAxis(PropertyGridForm.GetChartAreas(GetChart(), 414, 492)[0], 104, 101), 64, 'A'), 100, 'ǂ', 463);
            // Setting both ends to NaN clears the X cursor selection, so no highlighted range
            // remains after the reset.
            GetChart().ChartAreas[0].CursorX.SelectionStart = double.NaN;
            GetChart().ChartAreas[0].CursorX.SelectionEnd = double.NaN;
            // Hiding the button undoes what OnCursorMoved shows; it reappears on the next
            // selection with distinct ends.
            GetControlsSecondButton().Visible = false;
        }

        private void OnResetRequested(object sender, EventArgs e)
        {
            ResetChartCursor();
        }

        private void OnCursorMoved(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {
            // The button becomes visible only when the two selection values differ, as after a
            // drag rather than a click; this handler never hides it.
            if (My.Resources.Resources.GetSelectionValue(e, '\u008B', 'Ô') != My.Resources.Resources.GetSelectionValue(e, 'ȼ', 'ɜ'))
            {
                GetControlsSecondButton().Visible = true;
            }
        }

        private void OpenGridWindow(object sender, EventArgs e)
        {
            MyApplication.ShowControl<Control>(new griglia(GetChart()), 841, '͢');
            new griglia(GetChart()).Show();
        }

        private void RefreshChartView(object sender, EventArgs e)
        {
            // Chart configuration is applied again to the existing chart instance rather than to a
            // new one.
            ConfigureChart(GetChart());
        }
    }
}
