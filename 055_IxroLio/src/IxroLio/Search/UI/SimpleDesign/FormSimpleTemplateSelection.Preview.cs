/*
 * Fills the preview parts of the template selection form: a checkable list of trading-class and
 * expiry selections from an option chain, a template tree read from the search templates folder,
 * and detail labels for entry date, expiry range, days to expiry and debit/ask prices. Each method
 * returns early once the form is disposed or disposing, and when called off the UI thread it posts
 * its work through BeginInvoke and returns. Errors while loading the list or tree are logged and
 * swallowed, and EndUpdate sits in finally so the control is not left frozen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using IxroLio.Search.UI.Resources;
using IxroLio.UI;
namespace IxroLio.Search.UI.SimpleDesign
{


    public partial class FormSimpleTemplateSelection : MetroForm
    {
        #region "Methods PRIVATE"

        /// <summary>
        /// Rebuilds the checklist from the chain's trading-class and expiry selections; a null
        /// chain or empty result leaves the list empty.
        /// </summary>
        private void LoadExpirySelections(OptionChain chain)
        {
            if (base.IsDisposed || base.Disposing)
            {
                return;
            }

            if (base.InvokeRequired)
            {
                base.BeginInvoke(new MethodInvoker(delegate ()
                {
                    this.LoadExpirySelections(chain);
                }));
                return;
            }

            this.previewTimer.Enabled = false;
            this.statusPanel.Visible = false;
            this.templateCheckList.BeginUpdate();
            try
            {
                // Clearing happens before the null and empty checks, so old entries never survive
                // a reload with no data.
                this.templateCheckList.Items.Clear();
                if (chain == null)
                {
                    return;
                }

                List<OptionChainTradingClassExpirySelection> tesss = chain.GetTradingClassesAndExpiries();
                if (tesss == null || tesss.Count < 1)
                {
                    return;
                }

                int num = 0;
                foreach (OptionChainTradingClassExpirySelection optionChainTradingClassExpirySelection in tesss)
                {
                    if (optionChainTradingClassExpirySelection == null)
                    {
                        continue;
                    }

                    // A null ToString result becomes empty text, and Tag keeps the selection
                    // object so checked items can be mapped back to it.
                    ListViewItem listViewItem = new ListViewItem(optionChainTradingClassExpirySelection.ToString() ?? "");
                    listViewItem.Tag = optionChainTradingClassExpirySelection;
                    // Only the first four non-null entries start checked; null entries are skipped
                    // without advancing the counter, so with six entries items 0 to 3 are checked
                    // and 4 and 5 are not.
                    listViewItem.Checked = num < 4;
                    num += 1;
                    this.templateCheckList.Items.Add(listViewItem);
                }

            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                this.templateCheckList.EndUpdate();
            }
        }

        private void RefreshTemplateTree()
        {
            if (base.IsDisposed || base.Disposing)
            {
                return;
            }

            if (base.InvokeRequired)
            {
                base.BeginInvoke(new MethodInvoker(this.RefreshTemplates));
                return;
            }

            try
            {
                this.templateTree.BeginUpdate();
                this.templateTree.Nodes.Clear();
                this.LoadTemplateNodes(Global.searchTemplatesFolder, this.templateTree.Nodes);
            }
            catch(Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                this.templateTree.EndUpdate();
                // Calling RefreshPreview in finally means the preview is refreshed even when
                // loading the template nodes fails.
                this.RefreshPreview(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// DateTime.MinValue and NaN act as "unknown" markers, which the labels show as localized
        /// placeholder text.
        /// </summary>
        private void UpdatePreview(DateTime dtEnter, DateTime expiry, DateTime in_chain_date, int dte, double net_debit, double ask_price)
        {
            if (base.IsDisposed || base.Disposing)
            {
                return;
            }

            if (base.InvokeRequired)
            {
                base.BeginInvoke(new MethodInvoker(delegate ()
                {
                    this.UpdatePreview(dtEnter, expiry, in_chain_date, dte, net_debit, ask_price);
                }));
                return;
            }

            // Tag keeps the raw entry date, MinValue included, while the text shows the
            // placeholder instead.
            this.detailLabel1.Tag = dtEnter;
            if (dtEnter != DateTime.MinValue)
            {
                this.detailLabel1.Text = dtEnter.ToString("d");
            }
            else
            {
                this.detailLabel1.Text = SearchUI.LocalizedString36();
            }

            // The range and day count appear only when both dates are known and dte is positive; a
            // dte of 0 falls back to the placeholders.
            if (expiry != DateTime.MinValue && in_chain_date != DateTime.MinValue && dte > 0)
            {
                this.detailLabel2.Text = string.Format("{0} - {1}", expiry.ToString("d"), in_chain_date.ToString("d"));
                this.detailLabel4.Text = string.Format(SearchUI.LocalizedString21(), dte);
            }
            else
            {
                this.detailLabel4.Text = SearchUI.LocalizedString20();
                this.detailLabel2.Text = SearchUI.LocalizedString36();
            }

            if (!double.IsNaN(net_debit) && !double.IsNaN(ask_price))
            {
                // Invariant culture with two decimals, so 1.234 and 2.5 give "1.23/2.50"; the
                // return skips the placeholder below.
                this.detailLabel5.Text = string.Format("{0}/{1}", net_debit.ToString("F2", CultureInfo.InvariantCulture), ask_price.ToString("F2", CultureInfo.InvariantCulture));
                return;
            }

            this.detailLabel5.Text = SearchUI.LocalizedString36();
        }
        #endregion
    }
}
