/*
 * Edits a contract choice using two combo boxes, a list view and a shared ContractIdState that
 * holds the market id, futures type id, reload flag and several of the controls. The constructor
 * fixes the setup order: it stores the ids, loads items, fills both combos and the symbol combo,
 * refreshes records, and then locks the selection controls when init is true. The two change
 * handlers call ReloadItems only while ReloadEnabled is set. The value helpers pair with the fill
 * methods, so a combo is matched or read through each ComboItem's Value.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using beeNetwork;
using beeSettings;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using IB;
using LannoVia;
using SymbolManager2.Delegates;
using SymbolManager2.Editors.FormIBContractID;
using SymbolManager2.Forms;
using SymbolManager2.Resources.Forms;
using SymbolManager2.Utils;

namespace App.Forms
{
    internal sealed partial class ContractEditorForm2 : MetroForm
    {
        /// <summary>
        /// Set to -1 here and again in the constructor before any load runs.
        /// </summary>
        private int _recordId = -1;

        private IContainer components;

        private PanelEx actionPanel;

        private System.Windows.Forms.Label titleLabel;

        private System.Windows.Forms.Label statusLabel;

        private ComboBoxEx feedComboBox;

        private ButtonX cancelButton;

        private System.Windows.Forms.Label descriptionLabel;

        private System.Windows.Forms.Label instructionLabel;

        private System.Windows.Forms.Label hintLabel;

        private ButtonX browseButton;

        /// <summary>
        /// Shared across the form's methods; the constructor sets its ids before any load method
        /// runs, and the handlers read ReloadEnabled.
        /// </summary>
        private ContractIdState contractState = new ContractIdState();

        /// <summary>
        /// Returns the MarketId held in contractState, which is -1 until the constructor sets it
        /// from idMarket.
        /// </summary>
        public int SelectedContractId()
        {
            return contractState.MarketId;
        }

        public ContractEditorForm2(int idMarket, int idTipoFuture, string title, bool init)
        {
            // The -1 defaults are overwritten by idMarket and idTipoFuture a few lines down, after
            // InitializeComponent has built the controls.
            contractState.MarketId = -1;
            contractState.FuturesTypeId = -1;
            contractState.ReloadEnabled = true;
            _recordId = -1;
            InitializeComponent();
            Icon = new System.Drawing.Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OptionsPanel.LookupText(11L, 224314727, null, 3), DataFeedForm2.DecodeText(5, 1071696217, 4)));
            titleLabel.Text = title;
            contractState.MarketId = idMarket;
            contractState.FuturesTypeId = idTipoFuture;
            // Loading runs before both combos are filled, and the symbol combo is filled before
            // records are refreshed.
            LoadItemsFromDatabase(null, null);
            LoadMarkets();
            LoadFuturesTypes();
            SymbolComboHelper.FillSymbolCombo(contractState.SymbolComboBox);
            RefreshRecords();
            // When init is true, the market combo, feed combo, contract list and browse button
            // stay disabled, so the user cannot change the selection.
            contractState.Initialized = init;
            contractState.MarketComboBox.Enabled = !init;
            feedComboBox.Enabled = !init;
            contractState.ContractListView.Enabled = !init;
            browseButton.Enabled = !init;
            // A mouse-up on the contract list is routed to the right-click context menu handler.
            contractState.ContractListView.MouseUp += ShowContextMenuOnRightClick;
        }

        private void ApplyContractState(object sender, EventArgs e)
        {
            // Does nothing while ReloadEnabled is false, so code can set several controls without
            // triggering a reload for each one.
            if (contractState.ReloadEnabled)
            {
                ReloadItems();
            }
        }

        /// <summary>
        /// Same guard and action as ApplyContractState.
        /// </summary>
        private void ResetContractState(object sender, EventArgs e)
        {
            if (contractState.ReloadEnabled)
            {
                ReloadItems();
            }
        }

        private void LoadMarkets()
        {
            contractState.MarketComboBox.BeginUpdate();
            try
            {
                // Tracks the widest item text, so the drop-down can be wider than the closed combo
                // box.
                int maxWidth = 0;
                contractState.MarketComboBox.Items.Clear();
                // Entries from mercati are ordered by their values, and each item gets the value
                // first and the key second.
                foreach (KeyValuePair<string, string> current in from e in LannoVia.mercati
                                                                 orderby e.Value
                                                                 select e)
                {
                    beeUI.ComboItem item = new beeUI.ComboItem(current.Value, current.Key);
                    contractState.MarketComboBox.Items.Add(item);
                    Size size = TextRenderer.MeasureText(item.Text, Font);
                    maxWidth = Math.Max(maxWidth, size.Width);
                }

                contractState.MarketComboBox.DropDownWidth = contractState.MarketComboBox.Width;
                if (maxWidth > contractState.MarketComboBox.Width)
                {
                    // Example: widest text is 250, combo width is 200, and the scroll bar is 17,
                    // so DropDownWidth becomes 250 + 17 + 8 = 275. If no text is wider, the
                    // drop-down keeps the combo's width.
                    contractState.MarketComboBox.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                }
            }
            catch (Exception e)
            {
                // A failure is logged rather than thrown, so the form still opens, possibly with a
                // partly filled list.
                Logger.SymbolManager.Error(e);
            }
            finally
            {
                contractState.MarketComboBox.EndUpdate();
                // This runs even after an exception, so the first loaded item is selected whenever
                // at least one was added.
                if (contractState.MarketComboBox.Items.Count > 0)
                {
                    contractState.MarketComboBox.SelectedIndex = 0;
                }
            }
        }

        private void LoadFuturesTypes()
        {
            feedComboBox.BeginUpdate();
            try
            {
                int maxWidth = 0;
                feedComboBox.Items.Clear();
                // Same fill as LoadMarkets, taking its entries from tipiFutures for feedComboBox.
                foreach (KeyValuePair<string, string> current in from e in LannoVia.tipiFutures
                                                                 orderby e.Value
                                                                 select e)
                {
                    beeUI.ComboItem item = new beeUI.ComboItem(current.Value, current.Key);
                    feedComboBox.Items.Add(item);
                    Size size = TextRenderer.MeasureText(item.Text, Font);
                    maxWidth = Math.Max(maxWidth, size.Width);
                }

                feedComboBox.DropDownWidth = feedComboBox.Width;
                if (maxWidth > feedComboBox.Width)
                {
                    feedComboBox.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                }
            }
            catch (Exception e)
            {
                Logger.SymbolManager.Error(e);
            }
            finally
            {
                feedComboBox.EndUpdate();
                if (feedComboBox.Items.Count > 0)
                {
                    feedComboBox.SelectedIndex = 0;
                }
            }
        }

        private void SelectItemByValue(string value)
        {
            // Null or empty input leaves the current selection unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            beeUI.ComboItem comboItem = null;
            foreach (object current in contractState.MarketComboBox.Items)
            {
                beeUI.ComboItem item = current as beeUI.ComboItem;
                // The first item whose Value equals the string with ordinal comparison wins; if
                // none matches, the selection stays as it was.
                if (item != null && string.Equals(item.Value as string, value))
                {
                    comboItem = item;
                    break;
                }
            }

            if (comboItem != null)
            {
                contractState.MarketComboBox.SelectedItem = comboItem;
            }
        }

        private void SelectFuturesItem(string value)
        {
            // Works the same way as SelectItemByValue, but on feedComboBox.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            beeUI.ComboItem comboItem = null;
            foreach (object current in feedComboBox.Items)
            {
                beeUI.ComboItem item = current as beeUI.ComboItem;
                if (item != null && string.Equals(item.Value as string, value))
                {
                    comboItem = item;
                    break;
                }
            }

            if (comboItem != null)
            {
                feedComboBox.SelectedItem = comboItem;
            }
        }

        private string GetSelectedValue()
        {
            // Returns string.Empty when nothing is selected or the item is not a ComboItem; it
            // returns null when Value is not a string.
            if (contractState.MarketComboBox.SelectedItem is beeUI.ComboItem comboItem)
            {
                return comboItem.Value as string;
            }

            return string.Empty;
        }

        private string GetFuturesValue()
        {
            // Same rules as GetSelectedValue, applied to feedComboBox.
            if (feedComboBox.SelectedItem is beeUI.ComboItem comboItem)
            {
                return comboItem.Value as string;
            }

            return string.Empty;
        }

        private void SelectListViewItems(string text)
        {
            // Example: "ES||NQ" splits to ["ES", "NQ"], because empty entries are dropped.
            string[] values = text.Split(new char[]
            {
                '|'
            }, StringSplitOptions.RemoveEmptyEntries);
            // When no names remain, as with "" or "|", the current selection is kept. Otherwise
            // every row is set, so rows whose Text is not listed are deselected.
            if (values.Length > 0)
            {
                foreach (ListViewItem item in contractState.ContractListView.Items)
                {
                    // Matching is an exact, case-sensitive comparison of each row's Text with the
                    // split names.
                    item.Selected = values.Contains(item.Text);
                }
            }
        }
    }
}
