/*
 * Lets the user reshape one volatility curve of an underlying's theoretical surface through a
 * hosted ctlAdjustVolatilityCurve control. On load the curve combo is filled from the underlying's
 * calls or puts surface. Whenever the chain type or curve changes, BuildChart picks the matching
 * initial and editing surfaces, finds in each the curve closest in expiry to the chosen one, hands
 * both to the control and asks it to calculate. Ribbon buttons forward edits and display options
 * to the control, a timer repeats increment or decrement steps faster the longer a button is held,
 * and edits reported by the control are re-raised as OnEdit.
 */
using calneVo;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beeTheoreticalsUI.Forms
{
    public class frmAdjustVolatilityCurve : RibbonForm
    {
        /// <summary>
        /// What a held button should keep doing on each timer tick; None stops repeating without
        /// stopping the timer.
        /// </summary>
        private enum RepeatAction
        {
            None = 0,
            Increment = 1,
            Decrement = 2
        }

        /// <summary>
        /// Raised with the control's own sender whenever the hosted control reports an edit.
        /// </summary>
        public event EventHandler<EventArgs> OnEdit;

        public beeTheoreticalsUI.Controls.ctlAdjustVolatilityCurve control;

        /// <summary>
        /// Each pair holds a calls and a puts surface; the chain type combo decides which member of
        /// each pair reaches the control, the initial one as its reference and the editing one as
        /// the surface being changed.
        /// </summary>
        private TheoreticalSurface initialCallsSurface;
        private TheoreticalSurface initialPutsSurface;
        private TheoreticalSurface editingCallsSurface;
        private TheoreticalSurface editingPutsSurface;
        private Underlying underlying;

        /// <summary>
        /// Hold state for the repeat timer: repeatStartTime is DateTime.MinValue while nothing is
        /// held, lastRepeatTime marks the last applied step, and repeatInterval is the minimum gap
        /// in milliseconds between steps.
        /// </summary>
        private RepeatAction repeatAction;
        private DateTime lastRepeatTime;
        private DateTime repeatStartTime;
        private int repeatInterval;

        /// <summary>
        /// Designer container; Dispose releases it together with the components it owns.
        /// </summary>
        private IContainer components;
        private RibbonPanel ribbonPanel1;
        private RibbonBar ribbonBar1;
        private ApplicationButton applicationButton1;
        private ButtonItem buttonItem1;
        private RibbonTabItem ribbonTabItem1;
        private ItemContainer itemContainer1;
        private ItemContainer itemContainer2;
        private LabelItem labelItem1;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private LabelItem labelItem2;
        private ComboBoxItem cboCurve;
        private ItemContainer itemContainer3;
        private ComboBoxItem cboOption;
        private ButtonItem buttonItem2;
        private ButtonItem buttonItem3;
        private ButtonItem buttonItem4;
        private ItemContainer itemContainer4;
        private ButtonItem buttonItem5;
        private ItemContainer itemContainer5;
        private ItemContainer itemContainer6;
        private DevComponents.Editors.ComboItem comboItem3;
        private ButtonItem btnLogScale;
        private System.Windows.Forms.Timer repeatTimer;
        private ItemContainer itemContainer7;
        private ItemContainer itemContainer8;
        private ComboBoxItem cboIncPercent;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private PanelEx panelEx1;
        private ComboBoxItem cboChainType;
        private ComboBoxItem cboRangeType;
        private ButtonItem btnShowCrosshair;

        private void frmAdjustVolatilityCurve_Shown(object sender, EventArgs e)
        {
            // Applies a fixed window size once the form is first displayed.
            this.Size = new Size(784, 831);
        }

        private void BuildChart()
        {
            TheoreticalSurface originalSurface = SelectSurface(this.initialCallsSurface, this.initialPutsSurface);
            TheoreticalSurface editingSurface = SelectSurface(this.editingCallsSurface, this.editingPutsSurface);

            // FindCurve already returns null for a null surface, so looking curves up before the
            // surface checks cannot fail.
            TheoreticalCurve originalCurve = FindCurve(originalSurface);
            TheoreticalCurve editingCurve = FindCurve(editingSurface);

            if (originalSurface == null || editingSurface == null)
                return;

            if (originalCurve == null || editingCurve == null)
                return;

            DevComponents.Editors.ComboItem comboOption;

            // The option combo must hold ComboItems whose Value is a boxed int, or the cast below
            // throws.
            if ((comboOption = this.cboOption.SelectedItem as DevComponents.Editors.ComboItem) == null)
                return;

            int strikesFromATM = (int)comboOption.Value;

            this.control.ChainType = this.cboChainType.SelectedIndex == 0 ? OptionSeries.Calls : OptionSeries.Puts;
            this.control.InitialSurface = originalSurface;
            this.control.EditingSurface = editingSurface;

            this.control.InitialCurve = originalCurve;
            this.control.EditingCurve = editingCurve;

            this.control.NumStrikesFromATM = strikesFromATM;
            // All inputs are set before CalculateInitialCurve so the calculation sees the new
            // surfaces, curves and strike count together.
            this.control.CalculateInitialCurve();
        }

        /// <summary>
        /// Index 0 of the chain type combo means calls, any other index means puts.
        /// </summary>
        private TheoreticalSurface SelectSurface(TheoreticalSurface callsSurface, TheoreticalSurface putsSurface)
        {
            return this.cboChainType.SelectedIndex == 0 ? callsSurface : putsSurface;
        }

        private TheoreticalCurve FindCurve(TheoreticalSurface surface)
        {
            if (surface == null)
                return null;

            if (null == this.underlying)
                return null;

            ComboItem item;

            if ((item = this.cboCurve.SelectedItem as ComboItem) == null)
                return null;

            TheoreticalCurve result;

            if ((result = item.Value as TheoreticalCurve) == null)
                return null;

            // The combo's curve comes from the underlying's own surface, so only its expiry is
            // used to locate the curve with the nearest key in the given surface. For example, a
            // selected curve at 0.250 is matched to the key FindNearest returns from the surface's
            // keys.
            double timeTillExpiration = result.TimeTillExpiration;

            timeTillExpiration = new List<double>(surface.Curves.Keys).FindNearest(timeTillExpiration);

            // Returns null if the key FindNearest returns is not in the dictionary.
            if (!surface.Curves.TryGetValue(timeTillExpiration, out result))
                return null;

            return result;
        }

        private void frmAdjustVolatilityCurve_Load(object sender, EventArgs e)
        {
            // Cleared first so the list is empty, not stale, when there is no underlying.
            this.cboCurve.Items.Clear();

            if (null == this.underlying)
                return;

            var chainType = this.cboChainType.SelectedIndex == 0 ? OptionSeries.Calls : OptionSeries.Puts;

            var originalSurface = this.underlying.GetVolatilitySurface(chainType) as TheoreticalSurface;

            if (originalSurface != null)
            {
                foreach (var curve in originalSurface.Curves)
                    this.cboCurve.Items.Add(new ComboItem($"{curve.Key:N3}", curve.Value));
            }

            // Selecting the first entry gives BuildChart a curve to start from.
            if (this.cboCurve.Items.Count > 0)
                this.cboCurve.SelectedIndex = 0;
        }

        private void ChainType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.BuildChart();
        }

        private void Curve_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.BuildChart();
        }

        private void IncrementCurve_Click(object sender, EventArgs e)
        {
            this.control.IncrementCurve();
        }

        private void DecrementCurve_Click(object sender, EventArgs e)
        {
            this.control.DecrementCurve();
        }

        private void InclineCurveLeft_Click(object sender, EventArgs e)
        {
            this.control.InclineLeft();
        }

        private void InclineCurveRight_Click(object sender, EventArgs e)
        {
            this.control.InclineRight();
        }

        private void IncreaseCurveSmile_Click(object sender, EventArgs e)
        {
            this.control.IncreaseSmile();
        }

        private void DecreaseCurveSmile_Click(object sender, EventArgs e)
        {
            this.control.DecreaseSmile();
        }

        private void ResetCurve_Click(object sender, EventArgs e)
        {
            this.control.ResetCurve();
        }

        private void Range_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboRangeType.SelectedItem == null)
                return;

            // Items of the range combo must be boxed GreeksChartProperty values for this cast to
            // succeed.
            this.control.GreekProperty = (beeTheoreticalsUI.Controls.ctlAdjustVolatilityCurve.GreeksChartProperty)this.cboRangeType.SelectedItem;
        }

        private void LogScale_Click(object sender, EventArgs e)
        {
            // The button keeps its own checked state, and the control's log scale setting follows
            // it.
            this.btnLogScale.Checked = !this.btnLogScale.Checked;
            this.control.LogarithmicScale = this.btnLogScale.Checked;
        }

        private void IncrementCurve_MouseDown(object sender, MouseEventArgs e)
        {
            repeatAction = RepeatAction.Increment;
            // Starting the hold clock lets repeatTimer_Tick shorten the interval as the button
            // stays pressed.
            repeatStartTime = DateTime.Now;
        }

        private void DecrementCurve_MouseDown(object sender, MouseEventArgs e)
        {
            repeatAction = RepeatAction.Decrement;
            repeatStartTime = DateTime.Now;
        }

        private void Repeat_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing or leaving the button stops repeating and restores the slowest 200 ms pace
            // for the next hold.
            repeatAction = RepeatAction.None;
            repeatInterval = 200;
            repeatStartTime = DateTime.MinValue;
        }

        private void Repeat_MouseLeave(object sender, EventArgs e)
        {
            repeatAction = RepeatAction.None;
            repeatInterval = 200;
            repeatStartTime = DateTime.MinValue;
        }

        private void repeatTimer_Tick(object sender, EventArgs e)
        {
            // The timer is paused while a step runs so ticks cannot overlap; the finally block
            // turns it back on whatever happens.
            this.repeatTimer.Enabled = false;

            try
            {
                var now = DateTime.Now;

                if (repeatAction != RepeatAction.None && repeatStartTime != DateTime.MinValue)
                {
                    // The interval shrinks with hold time: under 5 s gives 200 ms, 5 to 10 s gives
                    // 150, 10 to 15 s gives 100, and 15 s or more gives 50. For example, after 12
                    // s the 150 set by the second check is replaced by 100 from the third.
                    var held = now - repeatStartTime;

                    if (held.TotalSeconds < 5)
                    {
                        repeatInterval = 200;
                    }
                    if (held.TotalSeconds >= 5)
                    {
                        repeatInterval = 150;
                    }
                    if (held.TotalSeconds >= 10)
                    {
                        repeatInterval = 100;
                    }
                    if (held.TotalSeconds >= 15)
                    {
                        repeatInterval = 50;
                    }
                }

                // Steps are throttled to one per repeatInterval. A lastRepeatTime of
                // DateTime.MinValue, its default, lets the first step through at once.
                if (lastRepeatTime != DateTime.MinValue && (now - lastRepeatTime).TotalMilliseconds < repeatInterval)
                    return;

                switch (repeatAction)
                {
                    case RepeatAction.Increment:
                        // Reuses the click handler so a held button applies exactly the same step
                        // as a single click.
                        IncrementCurve_Click(null, EventArgs.Empty);
                        lastRepeatTime = now;
                        break;
                    case RepeatAction.Decrement:
                        DecrementCurve_Click(null, EventArgs.Empty);
                        lastRepeatTime = now;
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                this.repeatTimer.Enabled = true;
            }
        }

        private void ShowCrosshair_Click(object sender, EventArgs e)
        {
            // The check state toggles even when there is no control to update.
            this.btnShowCrosshair.Checked = !this.btnShowCrosshair.Checked;

            if (this.control == null)
                return;

            this.control.HasCrosshair = this.btnShowCrosshair.Checked;
        }

        private void cboIncPercent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The increment combo must hold boxed doubles, since unboxing any other type, or null,
            // throws.
            double fValue = (double)cboIncPercent.SelectedItem;
            this.control.IncrementPercent = fValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void control_OnEdit(object sender, EventArgs e)
        {
            // Does nothing when there are no subscribers.
            OnEdit?.Invoke(sender, e);
        }
    }
}
