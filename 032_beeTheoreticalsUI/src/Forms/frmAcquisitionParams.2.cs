/*
 * Event handlers for a dialog that lists option-chain trading class and expiry selections as grid
 * rows. The user narrows the rows by trading class, checks or unchecks the visible ones, and
 * confirms or cancels. On OK the checked rows are grouped into expiry sets keyed by trading class
 * in Ⴀ, Ⴄ is read from the ႰႭ combo and ႰႠ is raised. Separate handlers keep the form size within
 * limits and open a custom strike filter.
 */
using beeTheoreticalsUI.Controls;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Forms.Chain;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using AcquisitionParamsResources = beeTheoreticalsUI.Resources.Forms.frmAcquisitionParams;

namespace beeTheoreticalsUI.Forms
{
    public partial class frmAcquisitionParams : MetroForm
    {
        /// <summary>
        /// Shows only the rows whose tag has the chosen trading class, compared with ordinary
        /// string equality; a combo item whose Value is null shows every row again. Rows without an
        /// OptionChainTradingClassExpirySelection tag keep their visibility while filtering.
        /// </summary>
        private void OnTradingClassChanged(object sender, EventArgs e)
        {
            ComboItem item = ႠႳ.SelectedItem as ComboItem;
            if (item == null)
                return;

            if (item.Value == null)
            {
                foreach (GridElement element in f.ႣႠ.PrimaryGrid.Rows)
                    ((GridRow)element).Visible = true;
                return;
            }

            string tradingClass = item.Value.ToString();
            foreach (GridElement element in f.ႣႠ.PrimaryGrid.Rows)
            {
                GridRow row = (GridRow)element;
                OptionChainTradingClassExpirySelection selection = row.Tag as OptionChainTradingClassExpirySelection;
                if (selection == null)
                    continue;
                row.Visible = selection.TradingClass == tradingClass;
            }
        }

        /// <summary>
        /// Only visible rows are changed, so select-all follows the current trading-class filter
        /// and hidden rows keep their check state.
        /// </summary>
        private void OnSelectAllClick(object sender, EventArgs e)
        {
            foreach (GridElement element in f.ႣႠ.PrimaryGrid.Rows)
            {
                GridRow row = (GridRow)element;
                if (row.Visible)
                    row.Cells[0].Value = true;
            }
        }

        /// <summary>
        /// Mirrors OnSelectAllClick and clears the first cell of visible rows only.
        /// </summary>
        private void OnDeselectAllClick(object sender, EventArgs e)
        {
            foreach (GridElement element in f.ႣႠ.PrimaryGrid.Rows)
            {
                GridRow row = (GridRow)element;
                if (row.Visible)
                    row.Cells[0].Value = false;
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Ⴀ is cleared first, so it holds only the rows checked in this pass.
            Ⴀ.Clear();
            int selectedCount = 0;
            foreach (GridElement element in f.ႣႠ.PrimaryGrid.Rows)
            {
                GridRow row = (GridRow)element;
                bool isChecked = false;
                try
                {
                    // A cell whose Value is null or not a bool makes the cast throw, and that row
                    // counts as unchecked.
                    isChecked = (bool)row.Cells[0].Value;
                }
                catch
                {
                    isChecked = false;
                }
                if (!isChecked)
                    continue;

                OptionChainTradingClassExpirySelection selection = row.Tag as OptionChainTradingClassExpirySelection;
                if (selection == null)
                    continue;

                selectedCount++;
                string tradingClass = selection.TradingClass;
                // A null trading class is grouped under the empty string, so it still gets a key.
                if (string.IsNullOrEmpty(tradingClass))
                    tradingClass = string.Empty;

                // The update function returns the existing set, so the first set made for a class
                // is kept and later rows add to it; two checked rows of class X give one key X
                // whose set holds their expiries, or a single date if both are equal.
                HashSet<DateTime> expiries = Ⴀ.AddOrUpdate(tradingClass, new HashSet<DateTime>(), (key, existing) => existing);
                if (expiries != null)
                    expiries.Add(ctlAdjustVolatilityCurve.ႤႭႥ<OptionChainTradingClassExpirySelection>(selection, 303, 275));
            }

            // With fewer than three checked rows and this condition true, a message is shown and
            // the dialog stays open with no result set.
            if (selectedCount < 3 && frmAdjustVolatilityCurve.ႠႠ<Control>(ႠႠ, 243, 159))
            {
                beeDialogs.ShowTaskMessage(AcquisitionParamsResources.ႳႨႤ(), AcquisitionParamsResources.ႳႨႳ(), true, null);
                return;
            }

            Ⴄ = ComboItem.GetComboValue(ႰႭ, 17);
            // DialogResult is set before ႰႠ is raised, so its handlers can already read OK.
            base.DialogResult = DialogResult.OK;
            ႰႠ?.Invoke(this, EventArgs.Empty);
            base.Close();
        }

        private void OnFormSizeChanged(object sender, EventArgs e)
        {
            int width = AcquisitionParamsResources.ႷႠ(ctlAdjustVolatilityCurve.ႼႠ<Control>(this, 784, 827), 380, 236, 195);
            // Math.Max keeps the height at 450 pixels or more.
            int height = Math.Max(ctlAdjustVolatilityCurve.ႼႠ<Control>(this, 396, 416), 450);
            base.Size = new Size(width, height);
        }

        private void OnStrikeCountChanged(object sender, EventArgs e)
        {
            // Does nothing until ႰႰ is true.
            if (!ႰႰ)
                return;

            if (ComboItem.GetComboValue(ႰႭ, 17) < 0)
                UIExtensions.PostMessage(Ⴃ, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        private void ShowCustomStrikesFilter()
        {
            if (frmAdjustVolatilityCurve.ႠႠ<Control>(this, 168, 193) || frmAdjustVolatilityCurve.ႠႠ<Control>(this, 347, 305))
                return;

            // When called off the UI thread, the same message used by OnStrikeCountChanged is
            // posted to Ⴃ instead of opening the dialog.
            if (InvokeRequired)
            {
                UIExtensions.PostMessage(Ⴃ, 1025u, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            if (f.Ⴄ == null)
                return;

            object strikes = f.Ⴀ;
            // If f.Ⴀ holds no List<double> yet, the starting list is f.Ⴗ ordered by ႳႳႰ and cut to
            // its first Ⴄ values.
            if (!(strikes is List<double>))
                strikes = ((IEnumerable<double>)f.Ⴗ).OrderBy(new Func<double, double>(ႳႳႰ)).Take(Ⴄ).ToList();

            using (frmCustomFilterStrikes form = new frmCustomFilterStrikes(f.Ⴍ, f.Ⴄ, (List<double>)strikes))
            {
                Properties.Resources.ႷႭ<frmCustomFilterStrikes>(form, 3, 28, 'B');
                if (form.ShowDialog() != DialogResult.OK)
                    return;
                if (form.SelectedStrikes == null)
                    return;
                // f.Ⴀ is replaced with a copy only when the dialog returns OK and SelectedStrikes
                // is not null; otherwise it stays unchanged.
                f.Ⴀ = new List<double>(form.SelectedStrikes);
            }
        }
    }
}
