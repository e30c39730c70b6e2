/*
 * Two click handlers on the chart control. The quick-panel handler runs a chain of guards, then
 * either starts background work or opens a settings panel at the cursor, kept inside the client
 * area. The context object keeps the panel so its own handlers can later remove it. The sessions
 * handler opens a dialog over the session list only when there are at least two sessions.
 */
#region References
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Charting;
using zalneBex;
using StockChartDX;
using DataFeed;
#endregion

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        #region quick panel

        private void OnQuickPanelClick(object sender, EventArgs e)
        {
            // The context is built before the FixedSettings check, so a fixed chart returns with
            // an unused context and no panel.
            var context = new ChartContext();
            context.Chart = this;
            if (FixedSettings)
                return;

            // Both the trailing amount and the risk percent must exceed double.Epsilon; if either
            // is zero, the handler falls through to the strategy and style checks.
            if (CandlesStyleEditor.GetTrailingAmount<ChartTrailingStop>(trailingStop, 500, 'ǡ') > double.Epsilon
                && DoubleInputPanel.GetRiskPercent<ChartTrailingStop>(trailingStop, 'Ƞ', 'Ȝ') > double.Epsilon)
            {
                KagiStyleForm.LogMessage<object, Logger>(ChartSettingsForm.GetLogger(849, '̢'), ValueEventArgs.DecodeString(8, 1311281049, null, 13) + Title, 925, 953);
                // Logging and background work replace the panel entirely; the early return skips
                // every later guard.
                RunOnBackground(null);
                return;
            }

            // If the price chart has a non-empty strategy name, a message is shown and no panel
            // opens; the order chart gets the same check next.
            if (!ImbalanceStyleEditor.IsNullOrEmptyText<string>(chartHost.priceChart.GetStrategyName(), 43, 90))
            {
                ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(Resources.ctlChart.LocalizedText047(), Resources.ctlChart.LocalizedText046(), true, null, 'ˎ', 658);
                return;
            }

            if (!ImbalanceStyleEditor.IsNullOrEmptyText<string>(chartHost.orderChart.GetStrategyName(), 545, 592))
            {
                ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(Resources.ctlChart.LocalizedText051(), Resources.ctlChart.LocalizedText050(), true, null, 'ɲ', 558);
                return;
            }

            if (!ChartSettingsPanel2.IsPriceStyleValid(TpoReferenceLinesForm.GetPriceStyle<StockChartControl>(StockChartX1, '̻', 824), 'Û', '\u0099'))
            {
                ChartOptionsPanel.ShowTaskErrorForm<IWin32Window, string, string>(Resources.ctlChart.LocalizedText049(), Resources.ctlChart.LocalizedText048(), true, null, 'ʃ', 651);
                return;
            }

            Point cursor = ChartOptionsPanel.GetCursorPosition('ɾ', 584);
            // The cursor point is converted against this control before it is used for the panel's
            // position.
            cursor = Resources.chartStrategy.ConvertPoint<Control>(this, cursor, 143, 245);

            context.Control = new ChartSettingsPanel3();
            ChartSettingsForm.SetLocation<Control>(context.Control, CancelOrderDialog.GetPointCoordinate(ref cursor, 982, 897), 394, 'ƭ');

            // keep the panel inside the chart
            if (context.Control.Left + context.Control.Width > ClientSize.Width)
                context.Control.Left = ClientSize.Width - context.Control.Width - 8;
            // Example: client height 300, panel height 120 and Top 250 give 370 > 300, so Top
            // becomes 300 - 120 - 8 = 172.
            if (context.Control.Top + context.Control.Height > ClientSize.Height)
                context.Control.Top = ClientSize.Height - context.Control.Height - 8;

            Controls.Add(context.Control);
            context.Control.Visible = true;
            context.Control.BringToFront();
            // A click removes the panel through the context, while a value change only schedules
            // its removal.
            context.Control.AddClickHandler(new ChartSettingsPanel3.ClickHandler(context.RemoveControl));
            context.Control.AddValueChangedHandler(new ChartSettingsPanel3.ValueChangedHandler(context.ScheduleRemoval));
        }

        #endregion

        #region sessions

        private void OnCancelOrdersClick(object sender, EventArgs e)
        {
            if (FixedSettings)
                return;

            // With zero or one session there is nothing to choose from, so an error is shown
            // instead of the dialog.
            if (objectProperties.Sessions.Count < 2)
            {
                ChartOptionsPanel.ShowTaskErrorForm<IWin32Window, string, string>(Resources.ctlChart.LocalizedText057(), Resources.ctlChart.LocalizedText056(), true, null, 'X', 80);
                return;
            }

            // The using block disposes the dialog whether or not it returns OK.
            using (var dialog = new CancelOrderDialog(objectProperties.Sessions.Values.ToList()))
            {
                if (BarGridForm.ShowDialogResult<Form>(dialog, 663, 643) == DialogResult.OK)
                    ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(Resources.ctlChart.LocalizedText059(), Resources.ctlChart.LocalizedText058(), true, null, '\r', 81);
            }
        }

        #endregion
    }
}
