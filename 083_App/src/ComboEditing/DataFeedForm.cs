/*
 * Shows a form for choosing a market and a futures type from two combo boxes and for checking
 * entries in a symbol list. The constructor stores the caller's key and data id, fills both combos
 * from the LannoVia dictionaries (each defaulting to its first entry), loads the remaining items
 * and data, then passes the negated readOnly flag for each editable control. The Select methods
 * move a combo's selection to the item whose value equals a given key, and the Get methods read
 * the selected item's value back. The Load and Shown handlers call ReloadItems while isLoaded is
 * true.
 */
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.Metro;
using LannoVia;
using SymbolManager2.Resources.Forms;
using SymbolManager2.Resources.NewSecurities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ComboEditing
{
    internal sealed partial class DataFeedForm : MetroForm
    {
        /// <summary>
        /// Built with Ⴅ at -1; the constructor overwrites Ⴅ with dataId before any loading method
        /// runs.
        /// </summary>
        private readonly SymbolManager2.DataManagerExt.ControlSet dataManager = new SymbolManager2.DataManagerExt.ControlSet { Ⴅ = -1 };
        /// <summary>
        /// Holds -1 until the constructor copies selectedKey into it; SelectedKey returns it
        /// unchanged.
        /// </summary>
        private int pendingCount = -1;
        /// <summary>
        /// Starts true, so ReloadItems runs from both OnMarketFormLoad and OnFormShownCheck while
        /// it stays true.
        /// </summary>
        private bool isLoaded = true;
        private int selectedId = -1;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx exchangeCombo;
        private DevComponents.DotNetBar.ButtonX menuButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.Controls.ComboBoxEx dataFeedCombo;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label futuresLabel;
        private DevComponents.DotNetBar.ButtonX connectButton;
        private beeUI.beeCheckBoxList symbolCheckList;

        public int SelectedKey() => pendingCount;

        public DataFeedForm(int selectedKey, int dataId, string text, bool readOnly)
        {
            InitializeComponent();
            BrokerEditForm.ႠႠ<DevComponents.DotNetBar.OfficeForm, Icon>(this,
                new Icon(DataLoginForm2.CombineToString<string, string, string>(
                    FormCategories.Ⴈ<AppDomain>(ComboCellEditor.ႰႤ(722, 'ʘ'), 508, 439),
                    SymbolManager2.Properties.Resources.Ⴍ(2042843754, null, 2),
                    FormText.ႠႭ(4, 1083013946, 23),
                    405, 444)),
                '̖', '̠');
            EditEventGetter.Ⴃ<string, Control>(dataManager.cp, text, 132, '\u0080');

            // Both ids are stored before RefreshFromDatabase, so that call and every later loading
            // step already see the caller's values.
            pendingCount = selectedKey;
            dataManager.Ⴅ = dataId;

            RefreshFromDatabase(null, null);
            // The two combos are filled and set to their first item before LoadData runs.
            LoadMarketItems();
            LoadFuturesItems();

            ComboItemHelper.LoadComboItems(dataManager.Ⴈ);
            LoadData();

            // The same readOnly value is stored on dataManager and, negated, passed for each of
            // the four controls, so true gives false for each.
            dataManager.Ⴄ = readOnly;
            SymbolManager2.Properties.Resources.ႠႭ<Control>(dataFeedCombo, !readOnly, '\u034F', 827);
            SymbolManager2.Properties.Resources.ႠႭ<Control>(exchangeCombo, !readOnly, 'ʅ', 753);
            SymbolManager2.Properties.Resources.ႠႭ<Control>(symbolCheckList, !readOnly, '̹', 845);
            SymbolManager2.Properties.Resources.ႠႭ<Control>(dataManager.Ⴃ, !readOnly, 'ζ', 962);

            symbolCheckList.MouseUp += HandleMouseDown;

            new ControlKeyBinder(new List<Control>
            {
                dataFeedCombo, exchangeCombo, symbolCheckList,
                dataManager.Ⴈ
            },
            menuButton, cancelButton);
        }

        private void OnMarketFormLoad(object sender, EventArgs e)
        {
            if (isLoaded)
            {
                ReloadItems();
            }
        }

        private void OnFormShownCheck(object sender, EventArgs e)
        {
            // Uses the same isLoaded gate as OnMarketFormLoad.
            if (isLoaded)
            {
                ReloadItems();
            }
        }

        /// <summary>
        /// Fills dataFeedCombo from LannoVia.mercati, sorted by dictionary value, and widens the
        /// drop-down to fit the widest measured item text.
        /// </summary>
        private void LoadMarketItems()
        {
            dataFeedCombo.BeginUpdate();
            try
            {
                int num = 0;

                // Clearing first means a second call replaces the list instead of adding
                // duplicates.
                dataFeedCombo.Items.Clear();
                foreach (KeyValuePair<string, string> pair in
                    from n in LannoVia.mercati orderby n.Value select n)
                {
                    ComboItem item = new ComboItem(pair.Value, pair.Key);
                    dataFeedCombo.Items.Add(item);
                    num = Math.Max(num,
                        TextRenderer.MeasureText(item.Text,
                        Font
                        ).Width
                        );

                }
                dataFeedCombo.DropDownWidth = dataFeedCombo.Width;
                // For example, with a 200-pixel combo, a widest text of 250 pixels and a 17-pixel
                // scroll bar, the drop-down becomes 250 + 17 + 8 = 275; text no wider than the
                // combo keeps the combo's width.
                if (num > dataFeedCombo.Width)
                {
                    dataFeedCombo.DropDownWidth = num + SystemInformation.VerticalScrollBarWidth + 8;
                }
            }
            catch (Exception e)
            {
                // The error is logged and not rethrown, so the constructor goes on with whatever
                // items were added.
                Logger.SymbolManager.Error(e as Exception);
            }
            finally
            {
                // EndUpdate sits in finally so drawing resumes even after an exception.
                dataFeedCombo.EndUpdate();
                // Runs even after a partial load; an empty list is left with no selection.
                if (dataFeedCombo.Items.Count > 0)
                {
                    dataFeedCombo.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Same steps as LoadMarketItems, applied to exchangeCombo with LannoVia.tipiFutures.
        /// </summary>
        private void LoadFuturesItems()
        {
            exchangeCombo.BeginUpdate();
            try
            {
                int num = 0;


                exchangeCombo.Items.Clear();
                foreach (KeyValuePair<string, string> pair in
                    from n in LannoVia.tipiFutures orderby n.Value select n)
                {
                    ComboItem item = new ComboItem(pair.Value, pair.Key);
                    exchangeCombo.Items.Add(item);
                    num = Math.Max(num,
                        TextRenderer.MeasureText(item.Text,
                        Font).Width
                        );
                }
                exchangeCombo.DropDownWidth = exchangeCombo.Width;
                if (num > exchangeCombo.Width)
                {
                    exchangeCombo.DropDownWidth = num + SystemInformation.VerticalScrollBarWidth + 8;
                }
            }
            catch (Exception e)
            {
                Logger.SymbolManager.Error(e);
            }
            finally
            {
                exchangeCombo.EndUpdate();
                if (exchangeCombo.Items.Count > 0)
                {
                    exchangeCombo.SelectedIndex = 0;
                }
            }
        }

        private void SelectMarketItem(string key)
        {
            // A null, empty or whitespace key returns at once and leaves the selection unchanged.
            if (string.IsNullOrWhiteSpace(key))
            {
                return;
            }

            ComboItem match = null;
            foreach (object obj in dataFeedCombo.Items)
            {
                ComboItem item = obj as ComboItem;
                if (!(item is null))
                {
                    // Stops at the first item whose value matches; items that are not ComboItem
                    // are skipped.
                    if (IsSameValue((item.Value as string), key, 946, 922))
                    {
                        match = item;
                        break;
                    }
                }
            }
            // When nothing matches, the current selection stays as it was.
            if (!(match is null))
            {
                dataFeedCombo.SelectedItem = match;
            }
        }

        private void SelectFuturesItem(string key)
        {
            // Mirrors SelectMarketItem for exchangeCombo: blank keys and unmatched keys leave the
            // selection unchanged.
            if (string.IsNullOrWhiteSpace(key))
            {
                return;
            }

            ComboItem match = null;
            foreach (object obj in exchangeCombo.Items)
            {
                ComboItem item = obj as ComboItem;
                if (!(item is null))
                {
                    if (IsSameValue((item.Value as string), key, 504, 464))
                    {
                        match = item;
                        break;
                    }
                }
            }
            if (!(match is null))
            {
                exchangeCombo.SelectedItem = match;
            }
        }

        /// <summary>
        /// Ritorna l'ID del mercato selezionato. Es. Borsa Americana.
        /// </summary>
        /// <returns></returns>
        private string GetSelectedMarket()
        {
            ComboItem item = FormText.ႠႣ<ComboBox>(dataFeedCombo, 'Ƈ', 427) as ComboItem;
            // Anything not a ComboItem, including null, yields an empty string; a non-string Value
            // yields null.
            if (!(item is null))
            {
                return item.Value as string;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Ritorna l'ID della tipologia di contratto selezionata. Es. IW5
        /// </summary>
        /// <returns></returns>
        private string GetSelectedFutures()
        {
            ComboItem item = 
                FormText.ႠႣ<ComboBox>(exchangeCombo, 'Ɛ', 444) as ComboItem;
            // Same fallback as GetSelectedMarket: empty string when the result is not a ComboItem.
            if (item is null)
            {
                return string.Empty;
            }
            else
            {
                return item.Value as string;
            }
        }

        private void SelectSymbolItems(string keys)
        {
            // Splits on '|' and drops empty pieces, so "A||B|" gives ["A", "B"] and "" gives an
            // empty array that returns below.
            string[] items = keys.Split(
                new char[1]
                {
                    '|'
                },
                StringSplitOptions.RemoveEmptyEntries
            );
            if (items is null ||
                items.Length < 1)
            {
                return;
            }
            foreach (ListViewItem item in symbolCheckList.Items)
            {
                // Each list item is passed to EditEventGetter.ႳႳ together with whether the value
                // Common.Ⴐ returns for it is among the split keys, so items whose value is not
                // listed get false.
                EditEventGetter.ႳႳ<ListViewItem>(item, items.Contains(Common.Ⴐ<ListViewItem>(item, 'ʾ', 660)), 'ʃ', 'ʬ');

            }
        }
    }
}
