/*
 * Handles the commands of the template selection dialog: checking the user's choices and starting
 * a search, keeping the buttons and preview in step with the tree selection, and opening, applying
 * or deleting template files. OnSearchClick checks the inputs one by one, reads the chosen
 * template file, writes the dialog's chain settings over the loaded strategy and passes the
 * strategy to the OnStartSearch delegate before closing with OK. RefreshPreview records the
 * selected template node in searchState and shows either a cached image or a payoff drawing. The
 * handlers that depend on the selection act only on tree nodes whose Tag is an ImageCacheSet with
 * Category Template.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Search.Engine;
using calneVo;
using beeUI;
using System.Drawing.Drawing2D;
using System.IO;
using IxroLio.Search.UI.Controls;
using DevComponents.Editors;
using DataFeed;
using SymbolManagerConnector;
using DevComponents.AdvTree;
using IxroLio.Search.UI.DesignControls;
using SearchPanels;

namespace IxroLio.Search.UI.SimpleDesign
{
    /// <summary>
    /// Form for choosing the type of strategy to create, and optionally choosing the series
    /// to center the strategy on.
    /// </summary>
    public partial class FormSimpleTemplateSelection : MetroForm
    {
        /// <summary>
        /// Each check shows an error dialog and returns, so the user sees only the first problem
        /// found, and the template file is read only after every input check has passed.
        /// </summary>
        private void OnSearchClick(object sender, EventArgs e)
        {
            if (resultPreview.selectedSymbol == null)
            {
                beeUI.beeDialogs.ShowException(Resources.SearchUI.LocalizedString19(), Resources.SearchUI.LocalizedString18(), true, null);
                return;
            }

            if (templateTree.SelectedNode == null)
            {
                beeUI.beeDialogs.ShowException(Resources.SearchUI.LocalizedString19(), Resources.SearchUI.LocalizedString17(), true, null);
                return;
            }

            ImageCacheSet node = templateTree.SelectedNode.Tag as ImageCacheSet;
            if (node == null || node.Category != TemplateKind.Template)
            {
                beeUI.beeDialogs.ShowException(Resources.SearchUI.LocalizedString19(), Resources.SearchUI.LocalizedString17(), true, null);
                return;
            }

            beeUI.ComboItem comboItem = expiryComboBox.SelectedItem as beeUI.ComboItem;
            if (comboItem == null || comboItem.Value == null)
            {
                beeUI.beeDialogs.ShowException(Resources.SearchUI.LocalizedString19(), Resources.SearchUI.LocalizedString16(), true, null);
                return;
            }

            int numStrikes = -1;
            try
            {
                // Unboxing needs a boxed int exactly, so any other Value type throws. The catch
                // then sets -1, which the check below reports as a strike count error.
                numStrikes = (int)comboItem.Value;
            }
            catch
            {
                numStrikes = -1;
            }

            if (numStrikes <= 0)
            {
                beeUI.beeDialogs.ShowException(Resources.SearchUI.LocalizedString19(), Resources.SearchUI.LocalizedString16(), true, null);
                return;
            }

            // The result is typed as object, so the as cast turns any other type into null, and
            // null is rejected the same way as an empty list.
            object expirySelections = GetCheckedExpirySelections();
            List<OptionChainTradingClassExpirySelection> expiries = expirySelections as List<OptionChainTradingClassExpirySelection>;
            if (expiries == null || expiries.Count < 1)
            {
                beeUI.beeDialogs.ShowException(Resources.SearchUI.LocalizedString19(), Resources.SearchUI.LocalizedString14(), true, null);
                return;
            }

            double deltaOfT = quantityInput.Value;
            // Comparing against double.Epsilon rejects zero and every negative quantity.
            if (deltaOfT < double.Epsilon)
            {
                beeUI.beeDialogs.ShowException(Resources.SearchUI.LocalizedString19(), Resources.SearchUI.LocalizedString15(), true, null);
                return;
            }

            // An empty string means no conversion. It is replaced only when the panel is visible,
            // a currency is chosen, the symbol's quote currency is found and the names differ. For
            // example, a USD-quoted symbol with EUR chosen gives "EUR", while choosing USD leaves
            // it empty.
            string targetCurrency = string.Empty;

            if (bottomGroupPanel.Visible)
            {
                CurrencyDescription selectedCurrency = currencyComboBox.SelectedItem as CurrencyDescription;

                if (selectedCurrency != null)
                {
                    if (!SymbolManagerConnector.Connection.currencies.TryGetValue(resultPreview.selectedSymbol.QuoteCurrencyID, out CurrencyDescription symbolCurrency))
                        symbolCurrency = null;

                    if (symbolCurrency != null && !(symbolCurrency.Name == selectedCurrency.Name))
                        targetCurrency = selectedCurrency.Name;
                }
            }

            // Any exception reported through ex is not shown. A result that is not a
            // SearchStrategy, such as null, gets the generic load error.
            object loaded = SearchStrategy.LoadFromFile(node.TemplateName, true, out Exception ex);

            if (!(loaded is SearchStrategy))
            {
                beeUI.beeDialogs.ShowException(Resources.SearchUI.LocalizedString19(), Resources.SearchUI.LocalizedString09(), true, null);
                return;
            }

            SearchStrategy strategy = (SearchStrategy)loaded;
            // These assignments replace the chain filter values stored in the template file with
            // the dialog's strike count and checked expiries, and they set the expiry day bounds
            // to null.
            strategy.ChainFilters.CustomTradingClassExpiries = expirySelections as List<OptionChainTradingClassExpirySelection>;
            strategy.ChainFilters.NumStrikesFromATM = numStrikes;
            strategy.ChainFilters.MinExpiryDays = null;
            strategy.ChainFilters.MaxExpiryDays = null;

            DateTime dealExpiry = DateTime.MinValue;

            try
            {
                // A Tag that is null or not a DateTime throws on unboxing. It is then treated as
                // MinValue, which skips the expiry question below.
                dealExpiry = (DateTime)detailLabel1.Tag;
            }
            catch
            {
                dealExpiry = DateTime.MinValue;
            }

            bool pickBestExpiry = true;

            // if specified, ask the user if they wish to choose the exact expiry to use for analysis
            if (dealExpiry != DateTime.MinValue)
            {
                int result = beeDialogs.ShowTaskDialog(Resources.SearchUI.LoadHintText(), Resources.SearchUI.LoadTitleText(),
                    new string[] { Resources.SearchUI.LoadLabelText(), Resources.SearchUI.LoadMasterStrategyText() },
                    null, Resources.SearchUI.LoadTemplatePreviewText(), "", false, "");

                // Result 101 turns off best-expiry picking and 100 keeps it. Any other result
                // returns without starting the search and leaves the form open.
                if (result == 101)
                    pickBestExpiry = false;
                else if (result != 100)
                    return;
            }

            // The delegate is copied to a local first, so the null check and the call see the same
            // value.
            OnStartSearchDelegate startSearch = OnStartSearch;
            if (startSearch != null) startSearch(this, strategy, resultPreview.selectedSymbol, pickBestExpiry, deltaOfT, targetCurrency);

            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Only template nodes are selected here, for any mouse button. Folder nodes are left to
        /// the tree's own handling.
        /// </summary>
        private void OnTreeNodeMouseDown(object sender, TreeNodeMouseEventArgs e)
        {
            if (e == null) return;
            if (e.Node == null) return;

            ImageCacheSet node = e.Node.Tag as ImageCacheSet;

            if (node == null) return;
            if (node.Category != TemplateKind.Template) return;

            templateTree.SelectedNode = e.Node;
        }

        private void RefreshPreview(object sender, EventArgs e)
        {
            // enable the search controls based on the type of node selected
            bool enabledState = false;

            object tag = templateTree.SelectedNode == null ? null : templateTree.SelectedNode.Tag;
            ImageCacheSet node = tag as ImageCacheSet;

            // For a reference produced by an as cast, this test is the same as a null check.
            if (node is ImageCacheSet)
                enabledState = node.Category == TemplateKind.Template;
            else
                enabledState = false;

            // All four commands share one enabled state, so they are either all available or all
            // unavailable.
            okButton.Enabled = enabledState;
            resetButton.Enabled = enabledState;
            contextMenuItem.Enabled = enabledState;
            lastMenuItem.Enabled = enabledState;

            if (!enabledState)
                return;

            // searchState changes only when a template node is selected. When a non-template node
            // is selected it keeps the last template.
            searchState = node;

            // try and load the item in the preview panel if was selected

            if (!resultPreview.imagesCache.TryGetValue(searchState.TemplateName, out Image img))
                img = null;

            if (img != null)
            {
                previewPicture.Image = img;
                return;
            }

            object loaded = SearchStrategy.LoadFromFile(searchState.TemplateName, true, out Exception ex);

            // If the load fails, the method returns quietly and the preview controls are left as
            // they were.
            if (!(loaded is SearchStrategy))
                return;

            // The template name is stored in the preview's Tag before drawing.
            payoffPreview.Tag = searchState.TemplateName;
            payoffPreview.DrawPreview((SearchStrategy)loaded, true);
        }

        private void OnEditTemplateClick(object sender, EventArgs e)
        {
            // The main form's new-strategy command runs whatever is selected in the tree.
            MainRibbonForm mainForm = MainRibbonForm.GetOrCreateInstance();
            if (mainForm != null)
                mainForm.AddNewStrategy();
        }

        private void OnTemplateOptionsApply(object sender, EventArgs e)
        {
            if (templateTree.SelectedNode == null) return;

            ImageCacheSet node = templateTree.SelectedNode.Tag as ImageCacheSet;
            if (node == null || node.Category != TemplateKind.Template) return;

            MainRibbonForm mainForm = MainRibbonForm.GetOrCreateInstance();
            if (mainForm == null) return;

            // The main form creates a search strategy from the selected template's file name.
            mainForm.CreateSearchStrategy(node.TemplateName, true);
        }

        private void OnDeleteTemplateClick(object sender, EventArgs e)
        {
            if (templateTree.SelectedNode == null) return;

            ImageCacheSet node = templateTree.SelectedNode.Tag as ImageCacheSet;
            if (node == null || node.Category != TemplateKind.Template) return;

            // The file is checked by TemplateName, while the confirmation text shows TemplatePath.
            if (!File.Exists(node.TemplateName)) return;

            int result = beeDialogs.ShowTaskDialog(Resources.SearchUI.LocalizedString07(), string.Format(Resources.SearchUI.LocalizedString05(), node.TemplatePath),
                new string[] { string.Format(Resources.SearchUI.LocalizedString08(), node.TemplatePath), Resources.SearchUI.LocalizedString06() },
                null, "", "", false, "");

            // Only result 100 goes on to delete the file. Any other dialog result leaves it in
            // place.
            if (result != 100) return;

            File.Delete(node.TemplateName);
        }
    }
}
