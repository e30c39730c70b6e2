/*
 * Handles input events for the option evaluator control. It maps the delta convention combo to and
 * from FXDeltaConvention values and refreshes the layout when the strike or expiry changes. It
 * edits the calculation object's dividends through a dialog, sets row heights from label
 * visibility while adding each height change to CurrentPage, and sizes the scroll area from the
 * summed section heights.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using renlaVel;
using beeUI;
using DataFeed;
using IxroLio.Tools.Forms;
using IxroLio.UI.Forms.Security_Editors;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorStandAlone : UserControl
    {
        /// <summary>
        /// Scans the combo for the first item whose Value equals d, skipping entries that are not
        /// ComboItem or whose Value cannot be cast; with no match the current selection is left as
        /// it is.
        /// </summary>
        private void SelectConvention(FXDeltaConvention d)
        {
            int index = -1;
            for (int i = 0; i < DeltaConventionCombo.Items.Count; i++)
            {
                ComboItem comboItem = DeltaConventionCombo.Items[i] as ComboItem;
                if (comboItem == null)
                    continue;
                try
                {
                    if ((FXDeltaConvention)comboItem.Value == d)
                    {
                        index = i;
                        break;
                    }
                }
                catch
                {
                }
            }
            if (index >= 0)
                DeltaConventionCombo.SelectedIndex = index;
        }

        /// <summary>
        /// Returns the default convention when the combo is disabled, nothing is selected, or the
        /// Value is not an FXDeltaConvention, so callers cannot tell these cases from a selected
        /// default.
        /// </summary>
        private FXDeltaConvention GetSelectedConvention()
        {
            if (!DeltaConventionCombo.Enabled)
                return default(FXDeltaConvention);
            ComboItem comboItem = DeltaConventionCombo.SelectedItem as ComboItem;
            if (comboItem == null)
                return default(FXDeltaConvention);
            FXDeltaConvention fxDeltaConvention;
            try
            {
                fxDeltaConvention = (FXDeltaConvention)comboItem.Value;
            }
            catch
            {
                fxDeltaConvention = default(FXDeltaConvention);
            }
            return fxDeltaConvention;
        }

        private void OnStrikeChanged(object sender, EventArgs e)
            => this.UpdateLayout();

        private void OnExpiryChanged(object sender, EventArgs e)
            => this.UpdateLayout();

        private void OnEditDividendsClick(object sender, EventArgs e)
        {
            // Without a calculation object there is nothing to attach dividends to.
            if (this.Evaluator.CalcObject == null)
                return;
            // The dialog works on a new Dividends object, and the calculation object takes it only
            // on OK, so cancelling leaves the existing dividends in place.
            Dividends m;
            if (this.Evaluator.CalcObject.Dividends == null)
                m = new Dividends();
            else
                m = new Dividends(this.Evaluator.CalcObject.Dividends);
            using (frmEditDividends dialog = new frmEditDividends(ref m, frmVolatilityCalculator.LookupString(typeof(PropertyAccessors.ExplicitBlock16), 7, 518043474)))
            {
                dialog.WithRealizedDividendsTab = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.Evaluator.CalcObject.Dividends = m;
                    this.UpdateLayout();
                }
            }
        }

        private void OnResizeRequested(object sender, EventArgs e)
            => this.UpdateScrollLayout();

        private void OnRowLabelLayout(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label == null)
                return;
            // Labels whose row falls outside the panel's row range are ignored.
            int row = InputPanel.GetRow(label);
            if (row < 0 || row >= InputPanel.RowCount)
                return;
            // The row becomes 26 when the label is visible and 0 when hidden, and the difference
            // goes into CurrentPage; hiding a 26-high row adds -26.
            int controlHeight = (int)Math.Round(InputPanel.RowStyles[row].Height);
            InputPanel.RowStyles[row].Height = label.Visible ? 26 : 0;
            int rowHeightProportion = (int)Math.Round(InputPanel.RowStyles[row].Height) - controlHeight;
            this.CurrentPage += rowHeightProportion;
        }

        private void UpdateScrollLayout()
        {
            // The second tab page counts toward the content height only while it is visible.
            int d = this.Evaluator.HeaderSection.Height + this.Evaluator.InputSection.Height;
            if (this.Evaluator.TabPage2.Visible)
                d += this.Evaluator.TabPage2.Height;
            d += MainLayoutPanel.Height;
            d += this.Evaluator.ResultSection.Height + this.Evaluator.FooterSection.Height + notesLabel.Height;
            d += this.Margin.Top + this.Margin.Bottom;
            // The layout is suspended so the minimum size and the scrollbar state are applied in
            // one pass. The vertical scrollbar is enabled only when the content is taller than the
            // client area; for example, a total of 600 against a 400 client height enables it.
            base.SuspendLayout();
            base.AutoScrollMinSize = new Size(0, d);
            this.AutoScroll = true;
            VScrollProperties vscrollprops = base.VerticalScroll;
            Size clientSize = base.ClientSize;
            vscrollprops.Enabled = d > clientSize.Height;
            base.ResumeLayout(true);
        }
    }
}
