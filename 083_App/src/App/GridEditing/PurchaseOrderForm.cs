/*
 * Dialog that adds one record to the primary MySQL connection. The constructor builds the controls
 * and then fills five drop-down lists from queries, each with a default item chosen. The
 * security-type list's SelectedIndexChanged handler turns the expiry and min/max inputs on or off.
 * OkButton_Click rejects an empty or already-counted search text and collects the ids of the five
 * selected items. It then inserts the row inside a POTransaction, keeps the new id for
 * CurrentIndex() and closes with DialogResult.OK. Every database step returns at once when
 * AppSettings.ConnectionPrimary is null or not open. The static helpers at the end each pass
 * straight through to one member of the object they are given.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;

#endregion

namespace App.GridEditing
{
    internal sealed partial class PurchaseOrderForm : MetroForm
    {
        /// <summary>
        /// Id of the row inserted by OkButton_Click, or -1 until an insert has committed its
        /// command. Callers read it through CurrentIndex() after the dialog returns OK.
        /// </summary>
        private int currentIndex;

        private PanelEx mainPanel;

        private beeUI.beeTableLayoutPanel layoutPanel;

        private Label minLabel;

        private Label maxLabel;

        private Label groupLabel;

        private Label categoryLabel;

        private ComboBoxEx securityTypeComboBox;

        private DateTimeInput expiryDateInput;

        private ComboBoxEx groupComboBox;

        private ComboBoxEx categoryComboBox;

        private ButtonX okButton;

        private Label headerLabel;

        private CheckBoxX flagCheckBox;

        /// <summary>
        /// Holder for most of the editing controls: search and title boxes, min/max inputs, type
        /// and scale combos, labels and the Cancel button. It must exist before InitializeComponent
        /// runs, because InitializeComponent assigns new controls into its fields. Dispose releases
        /// its Components container.
        /// </summary>
        private FormLegend.LegendEditorControls editorControls;

        /// <summary>
        /// Runs once, before the first instance or static member of this form is used, so the
        /// registration is in place before any constructor builds controls.
        /// </summary>
        static PurchaseOrderForm()
        {
            FuturesSymbolDialog.RegisterResourceResolver();
        }

        /// <summary>
        /// The steps run in a fixed order. editorControls first, then InitializeComponent to create
        /// the controls, then the code that fills and presets them; moving any of it earlier would
        /// touch controls that are still null.
        /// </summary>
        public PurchaseOrderForm()
        {
            editorControls = new FormLegend.LegendEditorControls();
            // -1 marks that nothing has been inserted yet.
            currentIndex = -1;
            InitializeComponent();
            // The icon file sits beside the application's base directory. When the file is absent,
            // the form simply keeps its default icon.
            string text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(1, 3L, 1083098822), FormWizardCommissioni.DecodeString(235219372, '*', 6));
            if (File.Exists(text))
            {
                Icon = new Icon(text);
            }
            editorControls.SearchBox.Text = string.Empty;
            editorControls.TitleBox.Text = string.Empty;
            // Filling this list can set SelectedIndex, which fires
            // SecurityTypeComboBox_SelectedIndexChanged. The defaults set on the next lines then
            // overwrite the min/max values and the expiry check state either way.
            LoadSecurityTypes();
            expiryDateInput.Value = DateTime.Now.Date;
            // Leaves the date's check box unticked, so OkButton_Click sends no expiry date unless
            // the user ticks it.
            expiryDateInput.LockUpdateChecked = false;
            editorControls.MinInput.Value = 1.0;
            editorControls.MaxInput.Value = 1.0;
            LoadTypeItems();
            LoadGroupItems();
            LoadScaleItems();
            LoadCategoryItems();
        }

        /// <summary>
        /// Returns the id stored by a successful OkButton_Click, or -1 if none.
        /// </summary>
        public int CurrentIndex()
        {
            return currentIndex;
        }

        private void SetCurrentIndex(int m)
        {
            currentIndex = m;
        }

        /// <summary>
        /// Fills securityTypeComboBox from the database. Each row supplies an int id from column 0
        /// and display text from column 1. The row whose id is 1 becomes the default selection; if
        /// several rows have id 1, the last one wins. Errors are logged and leave whatever items
        /// were already added.
        /// </summary>
        private void LoadSecurityTypes()
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            try
            {
                securityTypeComboBox.BeginUpdate();
                securityTypeComboBox.Items.Clear();
                MySqlParameter dbDataParameter = null;
                string query;
                // The access check picks one of two query texts. Only the second form needs a
                // single Int32 parameter, so dbDataParameter stays null in the first case and
                // nothing is added to the command.
                if (BrokerAssignmentForm.IsAccessAllowed(978, 979))
                {
                    query = MainForm2.DecodeString(null, 8, 1025422867, 2);
                }
                else
                {
                    query = BrokerCostsWizardForm.DecodeString(1329791170, 'c', 2);
                    dbDataParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219361, '6', 4), MySqlDbType.Int32);
                    dbDataParameter.Value = ComboBoxHelpers.ComputeChecksum(926, 958);
                }
                // num is the list index of the default item, -1 until a row with id 1 is read.
                // num2 tracks the widest item text in pixels.
                int num = -1;
                int num2 = 0;
                using (MySqlCommand mySqlCommand = new MySqlCommand(query, AppSettings.ConnectionPrimary))
                {
                    if (dbDataParameter != null)
                    {
                        mySqlCommand.Parameters.Add(dbDataParameter);
                    }
                    using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                    {
                        // num3 counts rows read, so it equals the index the next item gets in the
                        // list, because the list was cleared first.
                        int num3 = 0;
                        while (mySqlDataReader.Read())
                        {
                            int num4 = mySqlDataReader.GetInt32(0);
                            if (num4 == 1)
                            {
                                num = num3;
                            }
                            beeUI.ComboItem value = new beeUI.ComboItem(mySqlDataReader.GetString(1), num4);
                            securityTypeComboBox.Items.Add(value);
                            num3++;
                            Size size = TextRenderer.MeasureText(value.Text, Font);
                            num2 = Math.Max(num2, size.Width);
                        }
                        mySqlDataReader.Close();
                    }
                }
                // The drop-down is never narrower than the box. It widens only when some text is
                // wider, leaving room for the scroll bar and 8 px. For example, text 180 px wide
                // in a 150 px box with a 17 px scroll bar gives 180 + 17 + 8 = 205.
                securityTypeComboBox.DropDownWidth = securityTypeComboBox.Width;
                if (num2 > securityTypeComboBox.Width)
                {
                    securityTypeComboBox.DropDownWidth = num2 + SystemInformation.VerticalScrollBarWidth + 8;
                }
                // With no rows, or no row with id 1, nothing is selected and the handler is not
                // triggered.
                if (num >= 0)
                {
                    securityTypeComboBox.SelectedIndex = num;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                // EndUpdate sits in finally so it pairs with BeginUpdate even after a logged
                // error. The early return for a closed connection happens before BeginUpdate, so
                // no pair is needed there.
                securityTypeComboBox.EndUpdate();
            }
        }

        /// <summary>
        /// Fills editorControls.TypeCombo the same way as LoadSecurityTypes, but the default is the
        /// row with the smallest id. Because the test is strict, the first of several equal
        /// minimums is kept. For ids 5, 2, 2, 7 the item at index 1 is selected.
        /// </summary>
        private void LoadTypeItems()
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            try
            {
                editorControls.TypeCombo.BeginUpdate();
                editorControls.TypeCombo.Items.Clear();
                MySqlParameter dbDataParameter = null;
                string query;
                if (BrokerAssignmentForm.IsAccessAllowed(849, 848))
                {
                    query = MainForm2.DecodeString(null, 3, 1025423163, 8);
                }
                else
                {
                    query = BrokerCostsWizardForm.DecodeString(1329792959, '_', 7);
                    dbDataParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219365, '\u00E5', 0), MySqlDbType.Int32);
                    dbDataParameter.Value = ComboBoxHelpers.ComputeChecksum(585, 617);
                }
                // num holds the smallest id seen so far and num2 its list index. Starting at
                // int.MaxValue means the first row always replaces it.
                int num = int.MaxValue;
                int num2 = -1;
                int num3 = 0;
                using (MySqlCommand mySqlCommand = new MySqlCommand(query, AppSettings.ConnectionPrimary))
                {
                    if (dbDataParameter != null)
                    {
                        mySqlCommand.Parameters.Add(dbDataParameter);
                    }
                    using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                    {
                        int num5 = 0;
                        while (mySqlDataReader.Read())
                        {
                            int num4 = mySqlDataReader.GetInt32(0);
                            if (num4 < num)
                            {
                                num = num4;
                                num2 = num5;
                            }
                            beeUI.ComboItem value = new beeUI.ComboItem(mySqlDataReader.GetString(1), num4);
                            editorControls.TypeCombo.Items.Add(value);
                            num5++;
                            Size size = TextRenderer.MeasureText(value.Text, Font);
                            num3 = Math.Max(num3, size.Width);
                        }
                        mySqlDataReader.Close();
                    }
                }
                editorControls.TypeCombo.DropDownWidth = editorControls.TypeCombo.Width;
                if (num3 > editorControls.TypeCombo.Width)
                {
                    editorControls.TypeCombo.DropDownWidth = num3 + SystemInformation.VerticalScrollBarWidth + 8;
                }
                // An empty result leaves num2 at -1 and the list with no selection. OkButton_Click
                // then sees -1 and refuses to save.
                if (num2 >= 0)
                {
                    editorControls.TypeCombo.SelectedIndex = num2;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                editorControls.TypeCombo.EndUpdate();
            }
        }

        /// <summary>
        /// Fills groupComboBox from a query chosen by the access check. The first row holding the
        /// smallest id becomes the default, exactly as in LoadTypeItems.
        /// </summary>
        private void LoadGroupItems()
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            try
            {
                groupComboBox.BeginUpdate();
                groupComboBox.Items.Clear();
                MySqlParameter dbDataParameter = null;
                string query;
                if (BrokerAssignmentForm.IsAccessAllowed(915, 914))
                {
                    query = MainForm2.DecodeString(null, 29, 1025423267, 5);
                }
                else
                {
                    query = BrokerCostsWizardForm.DecodeString(1329791120, '\u00ED', 0);
                    dbDataParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, '\u00DE', 6), MySqlDbType.Int32);
                    dbDataParameter.Value = ComboBoxHelpers.ComputeChecksum(546, 514);
                }
                // Smallest-id tracking: num is the minimum id, num2 its index, num3 the widest
                // text width.
                int num = int.MaxValue;
                int num2 = -1;
                int num3 = 0;
                using (MySqlCommand mySqlCommand = new MySqlCommand(query, AppSettings.ConnectionPrimary))
                {
                    if (dbDataParameter != null)
                    {
                        mySqlCommand.Parameters.Add(dbDataParameter);
                    }
                    using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                    {
                        int num5 = 0;
                        while (mySqlDataReader.Read())
                        {
                            int num4 = mySqlDataReader.GetInt32(0);
                            if (num4 < num)
                            {
                                num = num4;
                                num2 = num5;
                            }
                            beeUI.ComboItem value = new beeUI.ComboItem(mySqlDataReader.GetString(1), num4);
                            groupComboBox.Items.Add(value);
                            num5++;
                            Size size = TextRenderer.MeasureText(value.Text, Font);
                            num3 = Math.Max(num3, size.Width);
                        }
                        mySqlDataReader.Close();
                    }
                }
                // Same drop-down sizing rule as the other lists: box width, or widest text plus
                // scroll bar width plus 8 px.
                groupComboBox.DropDownWidth = groupComboBox.Width;
                if (num3 > groupComboBox.Width)
                {
                    groupComboBox.DropDownWidth = num3 + SystemInformation.VerticalScrollBarWidth + 8;
                }
                if (num2 >= 0)
                {
                    groupComboBox.SelectedIndex = num2;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                groupComboBox.EndUpdate();
            }
        }

        /// <summary>
        /// Fills editorControls.ScaleCombo with the same query-selection, smallest-id default and
        /// width rules as LoadTypeItems.
        /// </summary>
        private void LoadScaleItems()
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            try
            {
                editorControls.ScaleCombo.BeginUpdate();
                editorControls.ScaleCombo.Items.Clear();
                MySqlParameter dbDataParameter = null;
                string query;
                if (BrokerAssignmentForm.IsAccessAllowed(43, 42))
                {
                    query = MainForm2.DecodeString(null, 1, 1025423250, 2);
                }
                else
                {
                    query = BrokerCostsWizardForm.DecodeString(1329791066, 'y', 7);
                    dbDataParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219360, 'H', 5), MySqlDbType.Int32);
                    dbDataParameter.Value = ComboBoxHelpers.ComputeChecksum(556, 524);
                }
                // num starts at int.MaxValue so any real id is smaller. num2 stays -1 when the
                // reader returns no rows.
                int num = int.MaxValue;
                int num2 = -1;
                int num3 = 0;
                using (MySqlCommand mySqlCommand = new MySqlCommand(query, AppSettings.ConnectionPrimary))
                {
                    if (dbDataParameter != null)
                    {
                        mySqlCommand.Parameters.Add(dbDataParameter);
                    }
                    using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                    {
                        int num5 = 0;
                        while (mySqlDataReader.Read())
                        {
                            int num4 = mySqlDataReader.GetInt32(0);
                            if (num4 < num)
                            {
                                num = num4;
                                num2 = num5;
                            }
                            beeUI.ComboItem value = new beeUI.ComboItem(mySqlDataReader.GetString(1), num4);
                            editorControls.ScaleCombo.Items.Add(value);
                            num5++;
                            Size size = TextRenderer.MeasureText(value.Text, Font);
                            num3 = Math.Max(num3, size.Width);
                        }
                        mySqlDataReader.Close();
                    }
                }
                // The width is set after the reader closes, so it reflects every item added.
                editorControls.ScaleCombo.DropDownWidth = editorControls.ScaleCombo.Width;
                if (num3 > editorControls.ScaleCombo.Width)
                {
                    editorControls.ScaleCombo.DropDownWidth = num3 + SystemInformation.VerticalScrollBarWidth + 8;
                }
                if (num2 >= 0)
                {
                    editorControls.ScaleCombo.SelectedIndex = num2;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                editorControls.ScaleCombo.EndUpdate();
            }
        }

        /// <summary>
        /// Fills categoryComboBox with the same pattern: two possible query texts, an optional
        /// Int32 parameter, and a default on the first row with the smallest id.
        /// </summary>
        private void LoadCategoryItems()
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            try
            {
                categoryComboBox.BeginUpdate();
                categoryComboBox.Items.Clear();
                MySqlParameter dbDataParameter = null;
                string query;
                if (BrokerAssignmentForm.IsAccessAllowed(534, 535))
                {
                    query = MainForm2.DecodeString(null, 21, 1025423175, 0);
                }
                else
                {
                    query = BrokerCostsWizardForm.DecodeString(1329793005, '\u000C', 0);
                    dbDataParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, '\u00BC', 6), MySqlDbType.Int32);
                    dbDataParameter.Value = ComboBoxHelpers.ComputeChecksum(41, 9);
                }
                // The same three trackers: minimum id, its index, and the widest text in pixels.
                int num = int.MaxValue;
                int num2 = -1;
                int num3 = 0;
                using (MySqlCommand mySqlCommand = new MySqlCommand(query, AppSettings.ConnectionPrimary))
                {
                    if (dbDataParameter != null)
                    {
                        mySqlCommand.Parameters.Add(dbDataParameter);
                    }
                    using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
                    {
                        int num5 = 0;
                        while (mySqlDataReader.Read())
                        {
                            int num4 = mySqlDataReader.GetInt32(0);
                            if (num4 < num)
                            {
                                num = num4;
                                num2 = num5;
                            }
                            beeUI.ComboItem value = new beeUI.ComboItem(mySqlDataReader.GetString(1), num4);
                            categoryComboBox.Items.Add(value);
                            num5++;
                            Size size = TextRenderer.MeasureText(value.Text, Font);
                            num3 = Math.Max(num3, size.Width);
                        }
                        mySqlDataReader.Close();
                    }
                }
                categoryComboBox.DropDownWidth = categoryComboBox.Width;
                if (num3 > categoryComboBox.Width)
                {
                    categoryComboBox.DropDownWidth = num3 + SystemInformation.VerticalScrollBarWidth + 8;
                }
                // Only a non-empty result changes the selection.
                if (num2 >= 0)
                {
                    categoryComboBox.SelectedIndex = num2;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.SymbolManager.Error(ex);
            }
            finally
            {
                categoryComboBox.EndUpdate();
            }
        }

        /// <summary>
        /// Security type id 1 disables the expiry date, both min/max inputs and their labels, and
        /// resets them to 1.0 and an unticked date. Any other id enables them again without
        /// changing their values. A null or non-ComboItem selection leaves everything as it is.
        /// </summary>
        private void SecurityTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            beeUI.ComboItem comboItem = securityTypeComboBox.SelectedItem as beeUI.ComboItem;
            if (comboItem == null)
            {
                return;
            }
            // The cast assumes Value holds a boxed int, which the loader always stores.
            bool flag = (int)comboItem.Value != 1;
            expiryDateInput.Enabled = flag;
            editorControls.MinInput.Enabled = flag;
            editorControls.MaxInput.Enabled = flag;
            editorControls.UnitLabel.Enabled = flag;
            minLabel.Enabled = flag;
            maxLabel.Enabled = flag;
            if (!flag)
            {
                editorControls.MinInput.Value = 1.0;
                editorControls.MaxInput.Value = 1.0;
                expiryDateInput.LockUpdateChecked = false;
            }
        }

        /// <summary>
        /// Validates, checks for a duplicate, then inserts. Every failed check shows a task dialog,
        /// moves focus to the offending control and returns, leaving the dialog open. Only the full
        /// success path sets DialogResult.OK and closes the form.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
            {
                return;
            }
            // The record cannot be saved without search text, so the user is sent back to that
            // box.
            if (OptionChainForm2.IsEmptyText(editorControls.SearchBox.Text, 591, '\u0209'))
            {
                FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.NewSecurities.Common.GetFooterText(), SymbolManager2.Resources.NewSecurities.Common.GetHeaderText(), true, null, '\u033E', 852);
                editorControls.SearchBox.Focus();
                return;
            }
            // The count query is built from a shared start plus one of two endings, picked by the
            // access check. Both variants use the same two parameters added below.
            string obj = FormWizardCommissioni.DecodeString(235221338, '?', 5);
            if (BrokerAssignmentForm.IsAccessAllowed(682, 683))
            {
                obj = obj + DataFeedForm.DecodeString(8, 3L, 1083105197);
            }
            else
            {
                obj = obj + BrokerCostsWizardForm.DecodeString(1329793073, 'y', 3);
            }
            long num = 0L;
            using (MySqlCommand obj2 = new MySqlCommand(obj, AppSettings.ConnectionPrimary))
            {
                obj2.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 27, 1025421318, 8), MySqlDbType.String)
                {
                    Value = editorControls.SearchBox.Text
                });
                obj2.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219373, '\u00BD', 8), MySqlDbType.Int32)
                {
                    Value = ComboBoxHelpers.ComputeChecksum(304, 272)
                });
                // The scalar is unboxed straight to long, so the query must return a 64-bit
                // integer; any other type throws here, outside the transaction's try.
                num = (long)obj2.ExecuteScalar();
            }
            // A count above zero means the search text already exists, so no insert is attempted.
            if (num > 0L)
            {
                FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.NewSecurities.Common.GetFooterText(), SymbolManager2.Resources.NewSecurities.Common.GetTooltipText(), true, null, '\u0158', 306);
                editorControls.SearchBox.Focus();
                return;
            }
            // The insert runs inside this transaction. The early returns below for bad selections
            // leave the using block without reaching Commit.
            using (SymbolManagerConnector.POTransaction pOTransaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    string text = BrokerCostsWizardForm.DecodeString(1329795047, '\u008A', 1);
                    object obj3 = null;
                    // The expiry date is sent only when the control passes
                    // FormTicks.IsControlReady and its check box is ticked. Otherwise obj3 stays
                    // null.
                    if (FormTicks.IsControlReady(expiryDateInput, 397, 400) && expiryDateInput.LockUpdateChecked)
                    {
                        obj3 = expiryDateInput.Value.Date;
                    }
                    // Each id starts at -1. An empty selection keeps -1, and the check after the
                    // five lookups then rejects it.
                    int num2 = -1;
                    int num3 = -1;
                    int num4 = -1;
                    int num5 = -1;
                    int num6 = -1;
                    beeUI.ComboItem comboItem = editorControls.TypeCombo.SelectedItem as beeUI.ComboItem;
                    if (comboItem != null)
                    {
                        // A failed cast is handled here with a hint dialog rather than by the
                        // outer catch, so it is not logged and no rollback call is made.
                        try
                        {
                            num2 = (int)comboItem.Value;
                        }
                        catch
                        {
                            FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.NewSecurities.Common.GetFooterText(), SymbolManager2.Resources.NewSecurities.Common.GetHintText(), true, null, '\u0385', 1007);
                            editorControls.TypeCombo.Focus();
                            return;
                        }
                    }
                    beeUI.ComboItem comboItem2 = securityTypeComboBox.SelectedItem as beeUI.ComboItem;
                    if (comboItem2 != null)
                    {
                        try
                        {
                            num3 = (int)comboItem2.Value;
                        }
                        catch
                        {
                            FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.NewSecurities.Common.GetFooterText(), SymbolManager2.Resources.NewSecurities.Common.GetHintText(), true, null, 't', 30);
                            securityTypeComboBox.Focus();
                            return;
                        }
                    }
                    beeUI.ComboItem comboItem3 = groupComboBox.SelectedItem as beeUI.ComboItem;
                    if (comboItem3 != null)
                    {
                        try
                        {
                            num4 = (int)comboItem3.Value;
                        }
                        catch
                        {
                            FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.NewSecurities.Common.GetFooterText(), SymbolManager2.Resources.NewSecurities.Common.GetHintText(), true, null, '\u0295', 767);
                            groupComboBox.Focus();
                            return;
                        }
                    }
                    beeUI.ComboItem comboItem4 = editorControls.ScaleCombo.SelectedItem as beeUI.ComboItem;
                    if (comboItem4 != null)
                    {
                        try
                        {
                            num5 = (int)comboItem4.Value;
                        }
                        catch
                        {
                            FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.NewSecurities.Common.GetFooterText(), SymbolManager2.Resources.NewSecurities.Common.GetHintText(), true, null, '\u00C0', 170);
                            editorControls.ScaleCombo.Focus();
                            return;
                        }
                    }
                    beeUI.ComboItem comboItem5 = categoryComboBox.SelectedItem as beeUI.ComboItem;
                    if (comboItem5 != null)
                    {
                        try
                        {
                            num6 = (int)comboItem5.Value;
                        }
                        catch
                        {
                            FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.NewSecurities.Common.GetFooterText(), SymbolManager2.Resources.NewSecurities.Common.GetHintText(), true, null, '\u024E', 548);
                            categoryComboBox.Focus();
                            return;
                        }
                    }
                    // All five ids must be at least 1. For example, a category list that loaded no
                    // rows leaves num6 at -1, and the user is sent back to the type list.
                    if (num2 < 1 || num3 < 1 || num4 < 1 || num5 < 1 || num6 < 1)
                    {
                        FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.NewSecurities.Common.GetFooterText(), SymbolManager2.Resources.NewSecurities.Common.GetHintText(), true, null, '\u0281', 747);
                        editorControls.TypeCombo.Focus();
                        return;
                    }
                    // The insert takes twelve parameters: an Int32 from
                    // ComboBoxHelpers.ComputeChecksum, search text, title text, the optional date,
                    // min and max as doubles, the five ids, and the check box as 1 or 0.
                    using (MySqlCommand obj4 = new MySqlCommand(text, AppSettings.ConnectionPrimary))
                    {
                        obj4.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, '\u00EF', 6), MySqlDbType.Int32)
                        {
                            Value = ComboBoxHelpers.ComputeChecksum(837, 869)
                        });
                        obj4.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 11, 1025421325, 3), MySqlDbType.String)
                        {
                            Value = editorControls.SearchBox.Text
                        });
                        obj4.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(7, 4L, 1083105096), MySqlDbType.String)
                        {
                            Value = editorControls.TitleBox.Text
                        });
                        obj4.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069684030, 10, 26, 6), MySqlDbType.Date)
                        {
                            Value = obj3
                        });
                        obj4.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235217622, '\u00E9', 2), MySqlDbType.Double)
                        {
                            Value = editorControls.MinInput.Value
                        });
                        obj4.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235217602, 'H', 5), MySqlDbType.Double)
                        {
                            Value = editorControls.MaxInput.Value
                        });
                        obj4.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235217612, '\u00A7', 7), MySqlDbType.Int32)
                        {
                            Value = num2
                        });
                        obj4.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681755, 11, 27, 8), MySqlDbType.Int32)
                        {
                            Value = num3
                        });
                        obj4.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 15L, 1083105110), MySqlDbType.Int32)
                        {
                            Value = num4
                        });
                        obj4.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235217663, '!', 3), MySqlDbType.Int32)
                        {
                            Value = num5
                        });
                        obj4.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235217641, '\u00DC', 6), MySqlDbType.Int32)
                        {
                            Value = num6
                        });
                        obj4.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329794767, 'p', 8), MySqlDbType.Int32)
                        {
                            Value = flagCheckBox.Checked ? 1 : 0
                        });
                        obj4.ExecuteNonQuery();
                        // LastInsertedId is a long and is narrowed to int here. It is stored
                        // before Commit, so currentIndex is already set if Commit then throws.
                        SetCurrentIndex((int)obj4.LastInsertedId);
                    }
                    pOTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // Any failure from the insert or Commit rolls back, is logged and is shown
                    // with its extended message. The form stays open with focus on the type list.
                    pOTransaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    beeUI.beeDialogs.ShowTaskError(Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), ex.ExtendedMessage(-1)), true, null);
                    editorControls.TypeCombo.Focus();
                    return;
                }
            }
            // Reached only after Commit has returned normally.
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// When disposing, releases editorControls' component container before the base form
        /// disposes its own controls.
        /// </summary>
        protected override void Dispose(bool m)
        {
            if (m && editorControls.Components != null)
            {
                editorControls.Components.Dispose();
            }
            base.Dispose(m);
        }

        /// <summary>
        /// Creates every control, places them in a four-column table (labels in column 1, editors
        /// spanning columns 2-3, the header across three), and applies resources. It wires
        /// securityTypeComboBox.SelectedIndexChanged and okButton.Click to their handlers.
        /// editorControls.ApplyButton closes the form with DialogResult.Cancel without any handler.
        /// Layout is suspended while controls are added and resumed at the end, and the date and
        /// double inputs are bracketed by BeginInit/EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(PurchaseOrderForm));
            mainPanel = new PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            editorControls.NameLabel = new Label();
            editorControls.ValueLabel = new Label();
            editorControls.UnitLabel = new Label();
            minLabel = new Label();
            maxLabel = new Label();
            editorControls.DescriptionLabel = new Label();
            groupLabel = new Label();
            editorControls.CaptionLabel = new Label();
            categoryLabel = new Label();
            editorControls.SearchBox = new TextBoxX();
            securityTypeComboBox = new ComboBoxEx();
            expiryDateInput = new DateTimeInput();
            editorControls.MinInput = new beeUI.beeDoubleInput();
            editorControls.MaxInput = new beeUI.beeDoubleInput();
            editorControls.TypeCombo = new ComboBoxEx();
            groupComboBox = new ComboBoxEx();
            editorControls.ScaleCombo = new ComboBoxEx();
            categoryComboBox = new ComboBoxEx();
            okButton = new ButtonX();
            editorControls.ApplyButton = new ButtonX();
            headerLabel = new Label();
            editorControls.HintLabel = new Label();
            editorControls.TitleBox = new TextBoxX();
            editorControls.StatusLabel = new Label();
            flagCheckBox = new CheckBoxX();
            mainPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            ((ISupportInitialize)expiryDateInput).BeginInit();
            ((ISupportInitialize)editorControls.MinInput).BeginInit();
            ((ISupportInitialize)editorControls.MaxInput).BeginInit();
            SuspendLayout();
            mainPanel.CanvasColor = Color.Empty;
            mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(layoutPanel);
            mainPanel.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(mainPanel, ComboBoxHelpers.GetCachedString('\u0090', 5, 1185775373, null));
            mainPanel.Name = ComboBoxHelpers.GetCachedString('\u00DF', 0, 1185775368, null);
            mainPanel.Style.Alignment = StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            mainPanel.Style.Border = eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(layoutPanel, DataFeedForm.DecodeString(8, 9L, 1083098434));
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-3, rows 1-14)
            layoutPanel.ColumnCount = 4;
            layoutPanel.RowCount = 15;
            layoutPanel.Controls.Add(editorControls.NameLabel, 1, 2);
            layoutPanel.Controls.Add(editorControls.ValueLabel, 1, 4);
            layoutPanel.Controls.Add(editorControls.UnitLabel, 1, 5);
            layoutPanel.Controls.Add(minLabel, 1, 6);
            layoutPanel.Controls.Add(maxLabel, 1, 7);
            layoutPanel.Controls.Add(editorControls.DescriptionLabel, 1, 8);
            layoutPanel.Controls.Add(groupLabel, 1, 9);
            layoutPanel.Controls.Add(editorControls.CaptionLabel, 1, 10);
            layoutPanel.Controls.Add(categoryLabel, 1, 11);
            layoutPanel.Controls.Add(editorControls.SearchBox, 2, 2);
            layoutPanel.Controls.Add(securityTypeComboBox, 2, 4);
            layoutPanel.Controls.Add(expiryDateInput, 2, 5);
            layoutPanel.Controls.Add(editorControls.MinInput, 2, 6);
            layoutPanel.Controls.Add(editorControls.MaxInput, 2, 7);
            layoutPanel.Controls.Add(editorControls.TypeCombo, 2, 8);
            layoutPanel.Controls.Add(groupComboBox, 2, 9);
            layoutPanel.Controls.Add(editorControls.ScaleCombo, 2, 10);
            layoutPanel.Controls.Add(categoryComboBox, 2, 11);
            layoutPanel.Controls.Add(okButton, 2, 14);
            layoutPanel.Controls.Add(editorControls.ApplyButton, 3, 14);
            layoutPanel.Controls.Add(headerLabel, 1, 1);
            layoutPanel.Controls.Add(editorControls.HintLabel, 1, 3);
            layoutPanel.Controls.Add(editorControls.TitleBox, 2, 3);
            layoutPanel.Controls.Add(editorControls.StatusLabel, 1, 12);
            layoutPanel.Controls.Add(flagCheckBox, 2, 12);
            layoutPanel.Name = DataFeedForm.DecodeString(8, 5L, 1083098434);
            componentResourceManager.ApplyResources(editorControls.NameLabel, BrokerCostsWizardForm.DecodeString(1329797744, '\u00AC', 7));
            editorControls.NameLabel.Name = BrokerCostsWizardForm.DecodeString(1329797744, '\u00B3', 7);
            componentResourceManager.ApplyResources(editorControls.ValueLabel, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683542, 24, 10, 7));
            editorControls.ValueLabel.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683538, 29, 9, 3);
            componentResourceManager.ApplyResources(editorControls.UnitLabel, ComboBoxHelpers.GetCachedString('O', 3, 1185775375, null));
            editorControls.UnitLabel.Name = ComboBoxHelpers.GetCachedString('\u008B', 8, 1185775364, null);
            componentResourceManager.ApplyResources(minLabel, ComboBoxHelpers.GetCachedString('\u00F0', 7, 1185775392, null));
            minLabel.Name = ComboBoxHelpers.GetCachedString('\u0004', 4, 1185775395, null);
            componentResourceManager.ApplyResources(maxLabel, SymbolManager2.DataManagerExt.ResolveText(5, 2, null, 62028840));
            maxLabel.Name = SymbolManager2.DataManagerExt.ResolveText(1, 8, null, 62028844);
            componentResourceManager.ApplyResources(editorControls.DescriptionLabel, BrokerCostsWizardForm.DecodeString(1329795980, '\u0088', 1));
            editorControls.DescriptionLabel.Name = BrokerCostsWizardForm.DecodeString(1329795982, 'c', 3);
            componentResourceManager.ApplyResources(groupLabel, BrokerCostsWizardForm.DecodeString(1329795104, '&', 6));
            groupLabel.Name = BrokerCostsWizardForm.DecodeString(1329795108, '\u00F2', 2);
            componentResourceManager.ApplyResources(editorControls.CaptionLabel, ComboBoxHelpers.GetCachedString('V', 2, 1185775511, null));
            editorControls.CaptionLabel.Name = ComboBoxHelpers.GetCachedString('\u00F1', 6, 1185775507, null);
            componentResourceManager.ApplyResources(categoryLabel, MainForm2.DecodeString(null, 31, 1025424227, 0));
            categoryLabel.Name = MainForm2.DecodeString(null, 20, 1025424227, 0);
            editorControls.SearchBox.Border.Class = BrokerCostsWizardForm.DecodeString(1329795985, 'g', 0);
            editorControls.SearchBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(editorControls.SearchBox, 2);
            componentResourceManager.ApplyResources(editorControls.SearchBox, DataFeedForm.DecodeString(5, 15L, 1083098178));
            editorControls.SearchBox.Name = DataFeedForm.DecodeString(1, 7L, 1083098182);
            editorControls.SearchBox.PreventEnterBeep = true;
            layoutPanel.SetColumnSpan(securityTypeComboBox, 2);
            securityTypeComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219246, '\u009E', 4);
            componentResourceManager.ApplyResources(securityTypeComboBox, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683338, 0, 23, 4));
            securityTypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            securityTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            securityTypeComboBox.FormattingEnabled = true;
            securityTypeComboBox.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683342, 11, 30, 0);
            securityTypeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            securityTypeComboBox.SelectedIndexChanged += new EventHandler(SecurityTypeComboBox_SelectedIndexChanged);
            expiryDateInput.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString('\u00BE', 0, 1185775551, null);
            expiryDateInput.BackgroundStyle.CornerType = eCornerType.Square;
            expiryDateInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
            expiryDateInput.ButtonDropDown.Visible = true;
            layoutPanel.SetColumnSpan(expiryDateInput, 2);
            componentResourceManager.ApplyResources(expiryDateInput, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683330, 8, 16, 1));
            expiryDateInput.Format = eDateTimePickerFormat.Short;
            expiryDateInput.IsPopupCalendarOpen = false;
            expiryDateInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
            expiryDateInput.MonthCalendar.CalendarDimensions = new Size(1, 1);
            expiryDateInput.MonthCalendar.ClearButtonVisible = true;
            expiryDateInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
            expiryDateInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            expiryDateInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
            expiryDateInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
            expiryDateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
            expiryDateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            expiryDateInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
            expiryDateInput.MonthCalendar.DisplayMonth = new DateTime(2018, 7, 1, 0, 0, 0, 0);
            expiryDateInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
            expiryDateInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            expiryDateInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            expiryDateInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
            expiryDateInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
            expiryDateInput.MonthCalendar.TodayButtonVisible = true;
            expiryDateInput.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683328, 9, 14, 3);
            expiryDateInput.ShowCheckBox = true;
            expiryDateInput.Style = eDotNetBarStyle.StyleManagerControlled;
            FormTicks.ApplyAutoDisplayFormat(editorControls.MinInput, true, '\u010A', '\u0169');
            ComboEditHelper.SetAutoSetIncrement(editorControls.MinInput, false, 585, '\u027E');
            editorControls.MinInput.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString('/', 0, 1185775551, null);
            editorControls.MinInput.BackgroundStyle.CornerType = eCornerType.Square;
            editorControls.MinInput.ButtonFreeText.Shortcut = eShortcut.F2;
            layoutPanel.SetColumnSpan(editorControls.MinInput, 2);
            editorControls.MinInput.DisplayFormat = SymbolManager2.DataManagerExt.ResolveText(1, 15, null, 62028831);
            componentResourceManager.ApplyResources(editorControls.MinInput, MainForm2.DecodeString(null, 0, 1025424272, 8));
            editorControls.MinInput.Increment = 1.0;
            editorControls.MinInput.Name = MainForm2.DecodeString(null, 31, 1025424285, 5);
            editorControls.MinInput.ShowUpDown = true;
            editorControls.MinInput.ValueChangedTrigger = (eTriggerType)2;
            FormTicks.ApplyAutoDisplayFormat(editorControls.MaxInput, true, '\u03F4', '\u0397');
            ComboEditHelper.SetAutoSetIncrement(editorControls.MaxInput, false, 272, '\u0127');
            editorControls.MaxInput.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString('\u00D6', 4, 1185775547, null);
            editorControls.MaxInput.BackgroundStyle.CornerType = eCornerType.Square;
            editorControls.MaxInput.ButtonFreeText.Shortcut = eShortcut.F2;
            layoutPanel.SetColumnSpan(editorControls.MaxInput, 2);
            editorControls.MaxInput.DisplayFormat = SymbolManager2.DataManagerExt.ResolveText(7, 14, null, 62028825);
            componentResourceManager.ApplyResources(editorControls.MaxInput, ComboBoxHelpers.GetCachedString('(', 0, 1185773722, null));
            editorControls.MaxInput.Increment = 1.0;
            editorControls.MaxInput.Name = ComboBoxHelpers.GetCachedString('8', 5, 1185773727, null);
            editorControls.MaxInput.ShowUpDown = true;
            editorControls.MaxInput.ValueChangedTrigger = (eTriggerType)2;
            layoutPanel.SetColumnSpan(editorControls.TypeCombo, 2);
            editorControls.TypeCombo.DisplayMember = FormWizardCommissioni.DecodeString(235219240, '\u00B1', 2);
            componentResourceManager.ApplyResources(editorControls.TypeCombo, SymbolManager2.DataManagerExt.ResolveText(0, 12, null, 62029176));
            editorControls.TypeCombo.DrawMode = DrawMode.OwnerDrawFixed;
            editorControls.TypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            editorControls.TypeCombo.FormattingEnabled = true;
            editorControls.TypeCombo.Name = SymbolManager2.DataManagerExt.ResolveText(7, 10, null, 62029183);
            editorControls.TypeCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            layoutPanel.SetColumnSpan(groupComboBox, 2);
            groupComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219241, '.', 3);
            componentResourceManager.ApplyResources(groupComboBox, ComboBoxHelpers.GetCachedString('Y', 5, 1185773794, null));
            groupComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            groupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            groupComboBox.FormattingEnabled = true;
            groupComboBox.Name = ComboBoxHelpers.GetCachedString('\u00FC', 2, 1185773797, null);
            groupComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            layoutPanel.SetColumnSpan(editorControls.ScaleCombo, 2);
            editorControls.ScaleCombo.DisplayMember = FormWizardCommissioni.DecodeString(235219244, '\u00C4', 6);
            componentResourceManager.ApplyResources(editorControls.ScaleCombo, BrokerCostsWizardForm.DecodeString(1329794045, '\u00B5', 4));
            editorControls.ScaleCombo.DrawMode = DrawMode.OwnerDrawFixed;
            editorControls.ScaleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            editorControls.ScaleCombo.FormattingEnabled = true;
            editorControls.ScaleCombo.Name = BrokerCostsWizardForm.DecodeString(1329794042, '\u008D', 3);
            editorControls.ScaleCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            layoutPanel.SetColumnSpan(categoryComboBox, 2);
            categoryComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219240, 'l', 2);
            componentResourceManager.ApplyResources(categoryComboBox, DataFeedForm.DecodeString(7, 3L, 1083101407));
            categoryComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            categoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            categoryComboBox.FormattingEnabled = true;
            categoryComboBox.Name = DataFeedForm.DecodeString(4, 8L, 1083101404);
            categoryComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            okButton.AccessibleRole = AccessibleRole.PushButton;
            componentResourceManager.ApplyResources(okButton, BrokerCostsWizardForm.DecodeString(1329796992, '\u008B', 0));
            okButton.Name = BrokerCostsWizardForm.DecodeString(1329796996, '\u00E8', 4);
            okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            okButton.Click += new EventHandler(OkButton_Click);
            editorControls.ApplyButton.AccessibleRole = AccessibleRole.PushButton;
            editorControls.ApplyButton.DialogResult = DialogResult.Cancel;
            componentResourceManager.ApplyResources(editorControls.ApplyButton, DataFeedForm.DecodeString(2, 7L, 1083097472));
            editorControls.ApplyButton.Name = DataFeedForm.DecodeString(8, 13L, 1083097482);
            editorControls.ApplyButton.Style = eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(headerLabel, MainForm2.DecodeString(null, 30, 1025419829, 1));
            layoutPanel.SetColumnSpan(headerLabel, 3);
            headerLabel.Name = MainForm2.DecodeString(null, 26, 1025419836, 8);
            componentResourceManager.ApplyResources(editorControls.HintLabel, FormWizardCommissioni.DecodeString(235219022, '~', 3));
            editorControls.HintLabel.Name = FormWizardCommissioni.DecodeString(235219016, 'd', 5);
            editorControls.TitleBox.Border.Class = BrokerCostsWizardForm.DecodeString(1329795990, '\u00F3', 7);
            editorControls.TitleBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(editorControls.TitleBox, 2);
            componentResourceManager.ApplyResources(editorControls.TitleBox, DataFeedForm.DecodeString(3, 10L, 1083098211));
            editorControls.TitleBox.Name = DataFeedForm.DecodeString(6, 9L, 1083098214);
            editorControls.TitleBox.PreventEnterBeep = true;
            componentResourceManager.ApplyResources(editorControls.StatusLabel, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683046, 24, 11, 1));
            editorControls.StatusLabel.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683046, 16, 14, 1);
            flagCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(flagCheckBox, 2);
            componentResourceManager.ApplyResources(flagCheckBox, SymbolManager2.DataManagerExt.ResolveText(7, 2, null, 62026509));
            flagCheckBox.Name = SymbolManager2.DataManagerExt.ResolveText(3, 1, null, 62026505);
            flagCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            componentResourceManager.ApplyResources(this, DataFeedForm.DecodeString(1, 7L, 1083098751));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = DataFeedForm.DecodeString(6, 5L, 1083105116);
            mainPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ((ISupportInitialize)expiryDateInput).EndInit();
            ((ISupportInitialize)editorControls.MinInput).EndInit();
            ((ISupportInitialize)editorControls.MaxInput).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Sets only the panel's ColorSchemeStyle; key1 and key2 are not read.
        /// </summary>
        internal static void SetPanelColorScheme<T0>(T0 m, eDotNetBarStyle style, char key1, int key2) where T0 : PanelEx
        {
            m.ColorSchemeStyle = style;
        }

        /// <summary>
        /// member is assigned through an as-cast, so any argument that is not a string sets
        /// DisplayMember to null. The key arguments are not read.
        /// </summary>
        internal static void SetDisplayMember<T0, T1>(T1 m, T0 member, char key1, char key2) where T0 : class where T1 : ListControl
        {
            m.DisplayMember = member as string;
        }

        /// <summary>
        /// Returns the pressed character unchanged; the key arguments play no part.
        /// </summary>
        internal static char FilterKeyPress<T0>(T0 m, int key1, char key2) where T0 : KeyPressEventArgs
        {
            return m.KeyChar;
        }

        /// <summary>
        /// Passes path to PictureBox.Load through an as-cast to string. The key arguments are not
        /// read.
        /// </summary>
        internal static void LoadPicture<T0, T1>(T0 m, T1 path, int key1, int key2) where T0 : PictureBox where T1 : class
        {
            m.Load(path as string);
        }

        /// <summary>
        /// Marks the whole control for repainting.
        /// </summary>
        internal static void InvalidateControl<T0>(T0 m, short key1, int key2) where T0 : Control
        {
            m.Invalidate();
        }

        /// <summary>
        /// Sets the left border width of the style to width as given.
        /// </summary>
        internal static void SetBorderLeftWidth<T0>(T0 m, int width, short key1, short key2) where T0 : ElementStyle
        {
            m.BorderLeftWidth = width;
        }

        /// <summary>
        /// Returns the cell's current Value as an object.
        /// </summary>
        internal static object GetCellValue<T0>(T0 m, short key1, short key2) where T0 : GridCell
        {
            return m.Value;
        }

        /// <summary>
        /// Returns the grid's EditorCell, the cell the grid reports as being edited.
        /// </summary>
        internal static GridCell GetEditorCell<T0>(T0 m, char key1, char key2) where T0 : SuperGridControl
        {
            return m.EditorCell;
        }

        /// <summary>
        /// Sets AutoExpandOnClick on the button item; the keys are ignored.
        /// </summary>
        internal static void SetAutoExpandOnClick<T0>(T0 m, bool value, short key1, char key2) where T0 : ButtonItem
        {
            m.AutoExpandOnClick = value;
        }

        /// <summary>
        /// key1 XOR key2, minus 74, chooses which property receives part. 74 gives case 0
        /// (HotBackColor2SchemePart) and 75 gives case 1 (HotExpandLineColorSchemePart). For
        /// example, key1 = 0 and key2 = 'J' (74) set HotBackColor2SchemePart. Any other result
        /// changes nothing.
        /// </summary>
        internal static void SetSplitterColors<T0>(T0 m, eColorSchemePart part, short key1, char key2) where T0 : ExpandableSplitter
        {
            switch ((key1 ^ key2) - 74)
            {
                case 0:
                    m.HotBackColor2SchemePart = part;
                    break;
                case 1:
                    m.HotExpandLineColorSchemePart = part;
                    break;
            }
        }
    }
}
