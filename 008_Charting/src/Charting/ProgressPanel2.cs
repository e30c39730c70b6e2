/*
 * A WinForms user control that reports the progress of a long job with a counter, a progress bar,
 * elapsed time, an estimate of remaining time and a cancel button. The constructor records a start
 * time in a shared state object and then builds the child controls. Callers then call
 * UpdateDisplay with current and total counts, and it skips any count lower than the highest one
 * already shown. Clicking the button raises Completed, whose handlers live in that same state
 * object. HideLabels turns the panel into a message-only view.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Charting
{
    internal sealed partial class ProgressPanel2 : UserControl
    {
        private IContainer Components;
        public ButtonX CancelButton;
        public Label StatusLabel;
        private Label label5;
        public Label DetailLabel;
        public Label ValueLabel;
        private Label label8;
        public Label MessageLabel;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private PanelEx panelX1;
        /// <summary>
        /// Holds the start time, the highest index shown, the Completed subscribers, the table
        /// layout and one of the labels, so it must exist before Initialize writes into it.
        /// </summary>
        private TextWrapper.FormState formState;
        #region Events

        /// <summary>
        /// Subscribers are kept in formState.Handler rather than in a field of this class;
        /// Delegate.Combine with a null handler yields the added delegate alone, and removing the
        /// last one leaves null.
        /// </summary>
        public event EventHandler Completed
        {
            add { formState.Handler = (EventHandler) Delegate.Combine (formState.Handler, value); }
            remove { formState.Handler = (EventHandler) Delegate.Remove (formState.Handler, value); }
        }

        /// <summary>
        /// Clicking the cancel button raises Completed with this panel as sender and the click's
        /// own arguments; with no subscribers the null-conditional call does nothing.
        /// </summary>
        private void button2_Click (object sender, EventArgs e) => formState.Handler?.Invoke (this, e);
        #endregion

        public ProgressPanel2()
        {
            // Must come before Initialize, which assigns formState.StatusLabel and
            // formState.Layout; with the order reversed those assignments would hit a null
            // reference.
            formState = new TextWrapper.FormState();
            // Elapsed time and the remaining-time estimate are both measured from this moment, so
            // the clock starts at construction rather than at the first update.
            formState.Date = DateTime.Now;

            Initialize();
        }

        public void UpdateDisplay (int current, int total)
        {
            // Keeps the display monotonic: a count below the last stored Index is dropped, so late
            // or out-of-order reports cannot move the bar backwards, while an equal count still
            // refreshes the times.
            if (current < formState.Index)
            {
                return;
            }

            formState.Index = current;
            ValueLabel.Text = current.ToString()
                + beeChart.Resources.frmOrderCancelOrder.DecodeString (771365006, 6, 15)
                + total.ToString();
            // Maximum is assigned before Value so that a current count above the old maximum is
            // set against the new range.
            progressBarX1.Maximum = total;
            progressBarX1.Value = current;
            TimeSpan elapsed = DateTime.Now - formState.Date;
            StatusLabel.Text = elapsed.ToString (IndexRangeEventArgs.ResolveString (6, 4, 1836971025, 10L));
            // The same interval as elapsed, taken as raw ticks so the estimate below can use
            // integer arithmetic.
            long ticks = DateTime.Now.Ticks - formState.Date.Ticks;

            // Each factor is checked so the division by current cannot hit zero and a run with no
            // elapsed time or no total gives no estimate.
            if (current > 0 && ticks > 0 && total > 0)
            {
                // Linear extrapolation, with total expected time = ticks * total / current and
                // remaining = that minus ticks. For example, 30 s elapsed at 10 of 40 gives 30 *
                // 40 / 10 = 120 s in all, so 90 s remain.
                TimeSpan timeSpan = TimeSpan.FromTicks (ticks * total / current - ticks);
                DetailLabel.Text = timeSpan.ToString (IndexRangeEventArgs.ResolveString (14, 3, 1836971030, 10L));
                return;
            }

            // When no estimate can be made, DetailLabel gets a fixed text instead of a time.
            DetailLabel.Text = beeChart.Resources.frmOptimizeParameter.DecodeString (78272269, null, 4, 'Ë');
        }

        /// <summary>
        /// Nothing in this class makes these controls visible again once hidden.
        /// </summary>
        public void HideLabels()
        {
            MessageLabel.Text = beeChart.Resources.frmEditData.DecodeString (typeof (beeChart.DateTimeEx), 1554628942, 0);
            // A taller, bottom-aligned message takes up the space left by the hidden rows.
            MessageLabel.Height = 160;
            MessageLabel.TextAlign = ContentAlignment.BottomCenter;
            ValueLabel.Visible = false;
            DetailLabel.Visible = false;
            StatusLabel.Visible = false;
            label8.Visible = false;
            label5.Visible = false;
            // The label created into formState sits in the same table and is hidden along with the
            // rest.
            formState.StatusLabel.Visible = false;
            progressBarX1.Visible = false;
            CancelButton.Visible = false;
        }

        protected override void Dispose (bool disposing)
        {
            // Components is released only when disposing from code and only if it was set.
            if (disposing && Components != null)
            {
                Components.Dispose();
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Builds the control tree in designer style, with layout suspended on the table, the outer
        /// panel and this control while properties are applied, then resumed at the end. Each
        /// ApplyResources call loads stored properties for the control under the given resource
        /// name.
        /// </summary>
        private void Initialize()
        {
            ComponentResourceManager resources = new ComponentResourceManager (typeof (ProgressPanel2));
            CancelButton = new ButtonX();
            StatusLabel = new Label();
            label5 = new Label();
            DetailLabel = new Label();
            formState.StatusLabel = new Label();
            ValueLabel = new Label();
            label8 = new Label();
            MessageLabel = new Label();
            formState.Layout = new beeUI.beeTableLayoutPanel();
            progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            panelX1 = new PanelEx();
            formState.Layout.SuspendLayout();
            panelX1.SuspendLayout();
            SuspendLayout();
            CancelButton.AccessibleRole = AccessibleRole.PushButton;
            // The span is recorded for the button before it is added to the table, so it covers
            // two columns once placed.
            formState.Layout.SetColumnSpan (CancelButton, 2);
            resources.ApplyResources (CancelButton, beeChart.Resources.frmOrderCancelOrder.DecodeString (771366037, 4, 24));
            CancelButton.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString (771366035, 2, 22);
            CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            CancelButton.Click += new EventHandler (button2_Click);
            resources.ApplyResources (StatusLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString (771366045, 8, 10));
            StatusLabel.BackColor = Color.Transparent;
            StatusLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString (771366037, 0, 9);
            resources.ApplyResources (label5, beeChart.Resources.frmOptimizeParameter.DecodeString (78271712, null, 0, 'Â'));
            label5.BackColor = Color.Transparent;
            label5.Name = beeChart.Resources.frmOptimizeParameter.DecodeString (78271713, null, 1, '@');
            resources.ApplyResources (DetailLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString (771366042, 7, 17));
            DetailLabel.BackColor = Color.Transparent;
            DetailLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString (771366040, 5, 12);
            resources.ApplyResources (formState.StatusLabel, beeChart.Resources.frmOptimizeParameter.DecodeString (78272119, null, 2, 'È'));
            formState.StatusLabel.BackColor = Color.Transparent;
            formState.StatusLabel.Name = beeChart.Resources.frmOptimizeParameter.DecodeString (78272119, null, 2, 'Ò');
            resources.ApplyResources (ValueLabel, beeChart.Resources.frmEditData.DecodeString (typeof (beeChart.ctlChart2.OrderUiAction), 1554630098, 7));
            ValueLabel.BackColor = Color.Transparent;
            ValueLabel.Name = beeChart.Resources.frmEditData.DecodeString (typeof (ChartSettingsPanel2.CancelHandler), 1554630103, 2);
            resources.ApplyResources (label8, beeChart.Resources.frmOrderCancelOrder.DecodeString (771366860, 4, 2));
            label8.BackColor = Color.Transparent;
            label8.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString (771366862, 6, 10);
            MessageLabel.BackColor = Color.Transparent;
            formState.Layout.SetColumnSpan (MessageLabel, 2);
            resources.ApplyResources (MessageLabel, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString (15, 13L, 1442576586, 8));
            MessageLabel.Name = beeChart.Resources.frmOrderCancelOrder.DecodeCachedString (2, 13L, 1442576577, 3);
            resources.ApplyResources (formState.Layout, beeChart.Resources.frmOrderCancelOrder.DecodeString (771366819, 3, 29));
            // Add takes column then row: captions go in column 1 and values in column 2 on rows 3
            // to 5, the message on row 1, the bar on row 7 and the button on row 9.
            formState.Layout.Controls.Add (CancelButton, 1, 9);
            formState.Layout.Controls.Add (StatusLabel, 2, 5);
            formState.Layout.Controls.Add (DetailLabel, 2, 4);
            formState.Layout.Controls.Add (ValueLabel, 2, 3);
            formState.Layout.Controls.Add (label5, 1, 5);
            formState.Layout.Controls.Add (formState.StatusLabel, 1, 4);
            formState.Layout.Controls.Add (label8, 1, 3);
            formState.Layout.Controls.Add (MessageLabel, 1, 1);
            formState.Layout.Controls.Add (progressBarX1, 1, 7);
            formState.Layout.Name = beeChart.Resources.frmOrderCancelOrder.DecodeString (771366823, 7, 26);
            progressBarX1.BackgroundStyle.CornerType = eCornerType.Square;
            formState.Layout.SetColumnSpan (progressBarX1, 2);
            resources.ApplyResources (progressBarX1, IndexRangeEventArgs.ResolveString (19, 2, 1836971437, 12L));
            progressBarX1.Name = IndexRangeEventArgs.ResolveString (24, 7, 1836971432, 15L);
            progressBarX1.Style = eDotNetBarStyle.StyleManagerControlled;
            panelX1.CanvasColor = SystemColors.Control;
            panelX1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            // The table is nested inside panelX1, which is the only child added directly to this
            // control.
            panelX1.Controls.Add (formState.Layout);
            panelX1.DisabledBackColor = Color.Empty;
            resources.ApplyResources (panelX1, beeChart.Resources.frmEditData.DecodeString (typeof (beeChart.ctlChart2.ActionContext), 1554630388, 2));
            panelX1.Name = beeChart.Resources.frmEditData.DecodeString (typeof (beeChart.ctlChart2.DateSelectorCache), 1554630389, 3);
            panelX1.Style.Alignment = StringAlignment.Center;
            panelX1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelX1.Style.Border = eBorderType.SingleLine;
            panelX1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelX1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelX1.Style.GradientAngle = 90;
            this.AutoScaleMode = AutoScaleMode.None;
            Controls.Add (panelX1);
            resources.ApplyResources (this, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString (1, 5L, 1442576932, 6));
            Name = beeChart.Resources.frmOptimizeParameter.DecodeString (78272274, null, 6, '{');
            // Layout is resumed inner first, with the table forced to lay out once so its rows are
            // arranged before the outer panel and control resume.
            formState.Layout.ResumeLayout (false);
            formState.Layout.PerformLayout();
            panelX1.ResumeLayout (false);
            ResumeLayout (false);
        }

        /// <summary>
        /// Places control in the given column and row of the table's collection through
        /// Add(control, column, row).
        /// </summary>
        internal static void AddToLayout<T0, T1>(T0 controls, T1 control, int column, int row, char key1, int key2) where T0 : System.Windows.Forms.TableLayoutControlCollection where T1 : System.Windows.Forms.Control
        {
            controls.Add(control, column, row);
        }

        /// <summary>
        /// The result is just the QuantityAmountMode property of settings.
        /// </summary>
        internal static calneVo.QuantityAmountMode GetQuantityMode<T0>(T0 settings, int key1, int key2) where T0 : calneVo.StrategySettings
        {
            return settings.QuantityAmountMode;
        }
    }
}
