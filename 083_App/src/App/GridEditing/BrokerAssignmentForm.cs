/*
 * A modal form that fills two combo boxes from sorted key/value tables, selects entries by key and
 * reads the selected key back, and checks entries in a symbol check-box list from a '|'-separated
 * string. Shared state lives in actionContext: RetryCount holds the index passed to the
 * constructor and read back by GetFilterIndex, IsLoaded gates the change handlers, and IsBusy
 * records the read-only flag. The constructor runs InitializeComponent before touching any
 * control, then loads the lists, then applies the read-only flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace App.GridEditing
{
    internal sealed partial class BrokerAssignmentForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Starts at -1 and is overwritten with the constructor's second argument once the icon and
        /// title are set.
        /// </summary>
        private readonly int ownerId;
        private int pendingCount;
        private IContainer components;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx feedComboBox;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.Controls.ComboBoxEx targetComboBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx brokerComboBox;
        private beeUI.beeCheckBoxList SymbolList;
        /// <summary>
        /// Holds the form's shared state and title/cancel controls; it is created before
        /// InitializeComponent so the flags can be set first.
        /// </summary>
        private MainForm2.FormControls actionContext;

        public BrokerAssignmentForm(int m, int @as, string by, bool @do)
        {
            this.actionContext = new MainForm2.FormControls();
            this.ownerId = -1;
            this.pendingCount = -1;
            this.actionContext.IsLoaded = true;
            this.actionContext.RetryCount = -1;
            this.InitializeComponent();
            this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(5, 3L, 1083098818), SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219371, 'é', 1)));
            this.actionContext.TitleLabel.Text = by;
            // Stored in actionContext.RetryCount and returned unchanged by GetFilterIndex.
            this.SetFilterIndex(m);
            this.ownerId = @as;
            this.SaveSymbols(null, null);
            this.LoadMarketCombo();
            this.LoadFuturesCombo();
            ComboBoxHelpers.FillComboBox(this.brokerComboBox);
            this.LoadBrokers();
            // When the last argument is true, the target, feed and symbol inputs and the context's
            // cancel button are disabled, leaving only the broker combo editable.
            this.actionContext.IsBusy = @do;
            this.targetComboBox.Enabled = !@do;
            this.feedComboBox.Enabled = !@do;
            this.SymbolList.Enabled = !@do;
            this.actionContext.CancelButton.Enabled = !@do;
            // Mouse-up on the symbol list, not mouse-down, is routed to OnPanelMouseDown.
            this.SymbolList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnPanelMouseDown);
            // Constructed with the four input controls and the OK and Cancel buttons; the instance
            // is not stored in a field.
            new KeyHandlerBinder(new List<Control>()
            {
                this.targetComboBox,
                this.feedComboBox,
                this.SymbolList,
                this.brokerComboBox
            } , this.okButton, this.cancelButton);
        }

        public int GetFilterIndex()
        {
            return this.actionContext.RetryCount;
        }

        private void SetFilterIndex(int m)
        {
            this.actionContext.RetryCount = m;
        }

        /// <summary>
        /// Saves settings only while actionContext.IsLoaded is true, which the constructor sets
        /// before InitializeComponent runs.
        /// </summary>
        private void HandleFilterToggle(object m, EventArgs @as)
        {
            if (this.actionContext.IsLoaded)
            {
                this.SaveCurrentSettings();
            }
        }

        private void RefreshOnLoad(object m, EventArgs @as)
        {
            if (this.actionContext.IsLoaded)
            {
                this.SaveCurrentSettings();
            }
        }

        /// <summary>
        /// Items are sorted by display text; each ComboItem shows the table's value and carries its
        /// key.
        /// </summary>
        private void LoadMarketCombo()
        {
            this.targetComboBox.BeginUpdate();
            try
            {
                int num = 0;
                this.targetComboBox.Items.Clear();
                foreach (KeyValuePair<string, string> current in LannoVia.LannoVia.mercati.OrderBy((KeyValuePair<string, string> x) => x.Value))
                {
                    beeUI.ComboItem comboItem = new beeUI.ComboItem(current.Value, current.Key);
                    this.targetComboBox.Items.Add(comboItem);
                    int num2 = TextRenderer.MeasureText(comboItem.Text, this.Font).Width;
                    num = Math.Max(num, num2);
                }
                // The drop-down defaults to the combo's own width and widens only for longer text,
                // e.g. combo 120, widest 150, scroll bar 17 gives 150 + 17 + 8 = 175.
                this.targetComboBox.DropDownWidth = this.targetComboBox.Width;
                if (num > this.targetComboBox.Width)
                {
                    this.targetComboBox.DropDownWidth = num + SystemInformation.VerticalScrollBarWidth + 8;
                }
            }
            catch (Exception ex)
            {
                // A failure is logged rather than rethrown, so the form still opens with whatever
                // items were added.
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                this.targetComboBox.EndUpdate();
                // Runs even after an exception, so the first added item is selected whenever any
                // were added.
                if (this.targetComboBox.Items.Count > 0)
                {
                    this.targetComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Same sorting, sizing and first-item selection as LoadMarketCombo, applied to the feed
        /// combo.
        /// </summary>
        private void LoadFuturesCombo()
        {
            this.feedComboBox.BeginUpdate();
            try
            {
                int num = 0;
                this.feedComboBox.Items.Clear();
                foreach (KeyValuePair<string, string> current in LannoVia.LannoVia.tipiFutures.OrderBy((KeyValuePair<string, string> x) => x.Value))
                {
                    beeUI.ComboItem comboItem = new beeUI.ComboItem(current.Value, current.Key);
                    this.feedComboBox.Items.Add(comboItem);
                    int num2 = TextRenderer.MeasureText(comboItem.Text, this.Font).Width;
                    num = Math.Max(num, num2);
                }
                this.feedComboBox.DropDownWidth = this.feedComboBox.Width;
                if (num > this.feedComboBox.Width)
                {
                    this.feedComboBox.DropDownWidth = num + SystemInformation.VerticalScrollBarWidth + 8;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                this.feedComboBox.EndUpdate();
                if (this.feedComboBox.Items.Count > 0)
                {
                    this.feedComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Matches on the item's key, not its text, using ordinal comparison; a null, empty or
        /// unknown key leaves the current selection unchanged.
        /// </summary>
        private void SelectMarketItem(string m)
        {
            if (string.IsNullOrEmpty(m))
            {
                return;
            }
            beeUI.ComboItem found = null;
            foreach (beeUI.ComboItem item in this.targetComboBox.Items)
            {
                if (item != null && string.Equals(item.Value as string, m))
                {
                    found = item;
                    break;
                }
            }
            if (found != null)
            {
                this.targetComboBox.SelectedItem = found;
            }
        }

        /// <summary>
        /// Same key lookup as SelectMarketItem, applied to the feed combo.
        /// </summary>
        private void SelectFuturesItem(string m)
        {
            if (string.IsNullOrEmpty(m))
            {
                return;
            }
            beeUI.ComboItem found = null;
            foreach (beeUI.ComboItem item in this.feedComboBox.Items)
            {
                if (item != null && string.Equals(item.Value as string, m))
                {
                    found = item;
                    break;
                }
            }
            if (found != null)
            {
                this.feedComboBox.SelectedItem = found;
            }
        }

        /// <summary>
        /// Returns the key of the selected item, or an empty string when nothing is selected.
        /// </summary>
        private string GetSelectedMarket()
        {
            beeUI.ComboItem item = this.targetComboBox.SelectedItem as beeUI.ComboItem;
            if (item == null)
            {
                return string.Empty;
            }
            return item.Value as string;
        }

        private string GetSelectedFutures()
        {
            beeUI.ComboItem item = this.feedComboBox.SelectedItem as beeUI.ComboItem;
            if (item == null)
            {
                return string.Empty;
            }
            return item.Value as string;
        }

        /// <summary>
        /// Empty segments are dropped, so "A||B" yields {"A","B"}; each list item is then checked
        /// only if its text matches one of the segments exactly.
        /// </summary>
        private void FilterInstruments(string m)
        {
            string[] parts = m.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            // An empty or all-separator string leaves every check state as it was, instead of
            // unchecking everything.
            if (parts == null || parts.Length < 1)
            {
                return;
            }
            foreach (ListViewItem item in this.SymbolList.Items)
            {
                if (item != null)
                {
                    item.Checked = parts.Contains(item.Text);
                }
            }
        }
    }
}
