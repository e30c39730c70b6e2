/*
 * Shows the progress of an optimization run: a completed-of-total count, a progress bar, the time
 * elapsed since the panel was created and an estimated time remaining. The caller feeds it through
 * UpdateProgress, and UpdateVisibility later collapses it to a single status message. A click on
 * the action button is passed on to anyone subscribed to StateChanged. The handler list and the
 * highest count seen so far live in the shared controls object, and the event accessors update
 * that handler without a lock. The class also carries static one-line helpers that forward to a
 * property or method on the argument they receive.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using beeChart.Resources;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Optimization
{
    internal sealed class StrategyPanel : UserControl
    {
        /// <summary>
        /// Set once in the constructor, so both the elapsed time and the remaining-time estimate
        /// are measured from the moment the panel was built, not from the first progress call.
        /// </summary>
        private DateTime startTime = default;

        private IContainer components;

        public ButtonX ActionButton;

        public Label TitleLabel;

        private Label elapsedCaptionLabel;

        public Label ValueLabel;

        public Label NameLabel;

        private Label countCaptionLabel;

        public Label StatusLabel;

        private ProgressBarX progressBar;

        /// <summary>
        /// Holds the state shared with the dialog helper type: the StateChanged handler, the
        /// highest progress count accepted so far, the caption label, the table layout and the
        /// outer panel.
        /// </summary>
        private OptimizeParameterForm.DialogControls controls = new OptimizeParameterForm.DialogControls();

        public event EventHandler StateChanged
        {
            add
            {
                // Each accessor reads the handler, builds the new combined list and swaps it in
                // only if no other thread replaced it in the meantime; otherwise it retries with
                // the newer value.
                EventHandler current = controls.clickHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref controls.clickHandler, combined, previous);
                }
                while ((object)current != previous);
            }
            remove
            {
                EventHandler current = controls.clickHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref controls.clickHandler, reduced, previous);
                }
                while ((object)current != previous);
            }
        }

        public StrategyPanel()
        {
            startTime = chartSignal.GetNow('ɢ', 599);
            InitializeComponent();
        }

        /// <summary>
        /// Ignores a call whose count is lower than the last accepted one, so late updates cannot
        /// move the display backwards; an equal count is applied again.
        /// </summary>
        public void UpdateProgress(int current, int total)
        {
            if (current < controls.rowIndex)
            {
                return;
            }

            controls.rowIndex = current;
            NameLabel.Text = current.ToString() + frmOptimizeParameter.Ⴃ(1097305701, 7, 12) + total.ToString();
            // Maximum is assigned before Value so that the new Value is checked against the new
            // range rather than the old one.
            progressBar.Maximum = total;
            progressBar.Value = current;

            TimeSpan elapsed = OptimizationPanel.GetElapsed(chartSignal.GetNow('}', 72), startTime, 629, 528);
            TitleLabel.Text = ProgressEventArgs.Ⴅ(ref elapsed, OcoPairDialog.DecodeString(24, null, 4, 1562256783), 'Č', 378);

            DateTime now = chartSignal.GetNow('Ɏ', 635);
            long elapsedTicks = frmStrategySettings.GetTicks(ref now, 594, 'ɲ') - frmStrategySettings.GetTicks(ref startTime, 963, 'ϣ');

            // The guard prevents a division by zero before any work is done and skips the estimate
            // until time has visibly passed.
            if (current > 0 && elapsedTicks > 0L && total > 0)
            {
                // Assumes a constant rate: total time is elapsed × total / current, minus what has
                // already passed. For example, 30 s after 10 of 40 steps gives 30 × 40 / 10 − 30 =
                // 90 s remaining.
                TimeSpan remaining = TimeSpan.FromTicks(elapsedTicks * total / current - elapsedTicks);
                ValueLabel.Text = remaining.ToString(OcoPairDialog.DecodeString(2, null, 3, 1562256776));
            }
            else
            {
                ValueLabel.Text = frmOptimizeParameter.Ⴃ(1097305722, 1, 22);
            }
        }

        /// <summary>
        /// Switches the panel to its final state: the status label gets a new text, height and
        /// bottom-centred alignment, and every other label, the progress bar and the button are
        /// hidden.
        /// </summary>
        public void UpdateVisibility()
        {
            StatusLabel.Text = frmOptimizeParameter.ႨႳ(null, 1, 2, 1494713182);
            beeChart.Properties.Resources.SetHeight<Control>(StatusLabel, 160, 250, '¹');
            StatusLabel.TextAlign = ContentAlignment.BottomCenter;
            NameLabel.Visible = false;
            ValueLabel.Visible = false;
            TitleLabel.Visible = false;
            countCaptionLabel.Visible = false;
            elapsedCaptionLabel.Visible = false;
            controls.captionLabel.Visible = false;
            progressBar.Visible = false;
            ActionButton.Visible = false;
        }

        private void OnActionButtonClick(object sender, EventArgs e)
        {
            // Copies the delegate to a local first, so a concurrent unsubscribe cannot null it
            // between the check and the call.
            EventHandler eventHandler = controls.clickHandler;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, places them in the table layout and applies their stored
        /// resources. Layout is suspended until all of them are added, so the table is arranged
        /// once rather than after each addition.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategyPanel));
            ActionButton = new ButtonX();
            TitleLabel = new Label();
            elapsedCaptionLabel = new Label();
            ValueLabel = new Label();
            controls.captionLabel = new Label();
            NameLabel = new Label();
            countCaptionLabel = new Label();
            StatusLabel = new Label();
            controls.tableLayout = new beeTableLayoutPanel();
            progressBar = new ProgressBarX();
            controls.panel = new PanelEx();
            controls.tableLayout.SuspendLayout();
            controls.panel.SuspendLayout();
            SuspendLayout();

            ActionButton.AccessibleRole = AccessibleRole.PushButton;
            controls.tableLayout.SetColumnSpan(ActionButton, 2);
            resources.ApplyResources(ActionButton, frmOptimizeParameter.ႨႳ(null, 0, 1, 1494713996));
            ActionButton.Name = frmOptimizeParameter.ႨႳ(null, 0, 13, 1494713996);
            ActionButton.Style = eDotNetBarStyle.StyleManagerControlled;
            ActionButton.Click += OnActionButtonClick;

            resources.ApplyResources(TitleLabel, beeAnalyzerDialogManager.Ⴃ(1670975967, 5, typeof(AccessibilityHelper)));
            TitleLabel.BackColor = frmSelectChartGroup.Ⴗ(643, 667);
            TitleLabel.Name = beeAnalyzerDialogManager.Ⴃ(1670975964, 6, typeof(ctlChart));

            resources.ApplyResources(elapsedCaptionLabel, frmOptimizeParameter.Ⴃ(1097304652, 1, 26));
            elapsedCaptionLabel.BackColor = frmSelectChartGroup.Ⴗ(58, 34);
            elapsedCaptionLabel.Name = frmOptimizeParameter.Ⴃ(1097304649, 4, 8);

            resources.ApplyResources(ValueLabel, OcoPairDialog.DecodeString(1, null, 5, 1562257216));
            ValueLabel.BackColor = frmSelectChartGroup.Ⴗ(198, 222);
            ValueLabel.Name = OcoPairDialog.DecodeString(25, null, 1, 1562257220);

            resources.ApplyResources(controls.captionLabel, frmOptimizeParameter.ႨႳ(null, 3, 5, 1494713922));
            controls.captionLabel.BackColor = frmSelectChartGroup.Ⴗ(672, 696);
            controls.captionLabel.Name = frmOptimizeParameter.ႨႳ(null, 6, 8, 1494713927);

            resources.ApplyResources(NameLabel, BarDataEditor.DecodeString(2, 477952249, null, null));
            NameLabel.BackColor = frmSelectChartGroup.Ⴗ(541, 517);
            NameLabel.Name = BarDataEditor.DecodeString(7, 477952252, null, null);

            resources.ApplyResources(countCaptionLabel, BarDataEditor.DecodeString(8, 477953001, null, null));
            countCaptionLabel.BackColor = frmSelectChartGroup.Ⴗ(727, 719);
            countCaptionLabel.Name = BarDataEditor.DecodeString(3, 477952994, null, null);

            StatusLabel.BackColor = frmSelectChartGroup.Ⴗ(27, 3);
            controls.tableLayout.SetColumnSpan(StatusLabel, 2);
            resources.ApplyResources(StatusLabel, beeAnalyzerDialogManager.Ⴃ(1670975865, 5, typeof(AnalysisTabsControl)));
            StatusLabel.Name = beeAnalyzerDialogManager.Ⴃ(1670975864, 4, typeof(ExpertAdvisorPanel));

            resources.ApplyResources(controls.tableLayout, OcoPairDialog.DecodeString(21, null, 0, 1562257404));
            controls.tableLayout.Controls.Add(ActionButton, 1, 9);
            controls.tableLayout.Controls.Add(TitleLabel, 2, 5);
            controls.tableLayout.Controls.Add(ValueLabel, 2, 4);
            controls.tableLayout.Controls.Add(NameLabel, 2, 3);
            controls.tableLayout.Controls.Add(elapsedCaptionLabel, 1, 5);
            controls.tableLayout.Controls.Add(controls.captionLabel, 1, 4);
            controls.tableLayout.Controls.Add(countCaptionLabel, 1, 3);
            controls.tableLayout.Controls.Add(StatusLabel, 1, 1);
            controls.tableLayout.Controls.Add(progressBar, 1, 7);
            controls.tableLayout.Name = OcoPairDialog.DecodeString(27, null, 8, 1562257396);

            progressBar.BackgroundStyle.CornerType = eCornerType.Square;
            controls.tableLayout.SetColumnSpan(progressBar, 2);
            resources.ApplyResources(progressBar, KeyLookup.Ⴀ(7, 1875831176, null, null));
            progressBar.Name = KeyLookup.Ⴀ(0, 1875831183, null, null);
            progressBar.Style = eDotNetBarStyle.StyleManagerControlled;

            controls.panel.CanvasColor = SystemColors.Control;
            controls.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            controls.panel.Controls.Add(controls.tableLayout);
            controls.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(controls.panel, frmOptimizeParameter.Ⴃ(1097304833, 4, 12));
            controls.panel.Name = frmOptimizeParameter.Ⴃ(1097304834, 7, 3);
            controls.panel.Style.Alignment = StringAlignment.Center;
            controls.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            controls.panel.Style.Border = eBorderType.SingleLine;
            controls.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            controls.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            controls.panel.Style.GradientAngle = 90;

            base.AutoScaleMode = AutoScaleMode.None;
            base.Controls.Add(controls.panel);
            resources.ApplyResources(this, BarDataEditor.DecodeString(6, 477952239, null, null));
            base.Name = ParameterDialog.LookupString(815286252, 4, 9L);
            controls.tableLayout.ResumeLayout(false);
            controls.tableLayout.PerformLayout();
            controls.panel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        internal static void SetElementVisible<T0>(T0 element, bool visible, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            element.Visible = visible;
        }

        internal static void SetRowHeaderIndexOffset<T0>(T0 panel, int offset, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.RowHeaderIndexOffset = offset;
        }

        internal static void SetTimerEnabled<T0>(T0 timer, bool enabled, int key1, int key2) where T0 : System.Windows.Forms.Timer
        {
            timer.Enabled = enabled;
        }

        internal static void SetTabStop<T0>(T0 pictureBox, bool tabStop, int key1, int key2) where T0 : PictureBox
        {
            pictureBox.TabStop = tabStop;
        }

        internal static Cursor GetDefaultCursor(short key1, short key2)
        {
            return Cursors.Default;
        }

        internal static void SelectAllText<T0>(T0 textBox, int key1, short key2) where T0 : TextBoxBase
        {
            textBox.SelectAll();
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetCellColumn<T0>(T0 cell, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.GridColumn;
        }

        internal static void SetCancel<T0>(T0 args, bool cancel, int key1, short key2) where T0 : CancelEventArgs
        {
            args.Cancel = cancel;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridHeader GetPanelHeader<T0>(T0 panel, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.Header;
        }

        internal static double GetPriceStyle<T0>(T0 chart, int index, char key1, short key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.get_PriceStyleParam(index);
        }

        /// <summary>
        /// The returned Graphics belongs to the caller, who must dispose it.
        /// </summary>
        internal static Graphics CreateGraphics(IntPtr handle, short key1, int key2)
        {
            return Graphics.FromHwnd(handle);
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridCellCollection GetRowCells<T0>(T0 row, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridRow
        {
            return row.Cells;
        }

        internal static DevComponents.Instrumentation.GaugeTickMarkLabel GetTickMarkLabel<T0>(T0 label, int key1, short key2) where T0 : DevComponents.Instrumentation.GaugeCustomLabel
        {
            return label.TickMark;
        }

        /// <summary>
        /// Cancel throws ObjectDisposedException if the source has already been disposed.
        /// </summary>
        internal static void CancelToken<T0>(T0 source, int key1, int key2) where T0 : CancellationTokenSource
        {
            source.Cancel();
        }

        internal static SuperTabItem GetSelectedTab<T0>(T0 tabControl, char key1, short key2) where T0 : SuperTabControl
        {
            return tabControl.SelectedTab;
        }

        internal static void ResetAlertStatus<T0>(T0 alert, short key1, char key2) where T0 : PrinoTec.EasyScript.Alert
        {
            alert.ResetCheckedStatus();
        }

        internal static void LogDebug<T0, T1>(T1 logger, T0 message, short key1, int key2) where T1 : zalneBex.Logger
        {
            logger.Debug(message);
        }

        /// <summary>
        /// The class constraint admits any reference type, but the cast means anything other than a
        /// string throws InvalidCastException.
        /// </summary>
        internal static string[] SplitText<T0>(T0 text, char[] separators, int key1, short key2) where T0 : class
        {
            return ((string)(object)text).Split(separators);
        }

        /// <summary>
        /// Returns the assembly that contains this class, whichever assembly made the call.
        /// </summary>
        internal static Assembly GetAssembly(char key1, char key2)
        {
            return Assembly.GetExecutingAssembly();
        }

        internal static short GetCurrentPanel<T0>(T0 chart, short key1, short key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.CurrentPanel;
        }

        internal static bool IsUserEditing<T0>(T0 chart, short key1, short key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.UserEditing;
        }

        /// <summary>
        /// changed is passed on as an out argument, so the caller's value is always overwritten by
        /// ChangeOrderQuantity.
        /// </summary>
        internal static void ChangeOrder<T0, T1>(T0 source, Guid orderId, T1 owner, Point location, ref bool changed, short key1, char key2) where T0 : DataFeed.IChartSource where T1 : Control
        {
            source.ChangeOrderQuantity(orderId, owner, location, out changed);
        }

        internal static void SetForeColor<T0>(T0 item, Color color, int key1, short key2) where T0 : ToolStripItem
        {
            item.ForeColor = color;
        }
    }
}
