/*
 * Builds an editor form for one record. It fills the inputs from two database queries when a
 * positive mode id is given, and disables them when opened read-only. The constructor sets default
 * values and fills the combo boxes, then calls LoadSecurityData, which overwrites those defaults
 * only where the second query returns a row. RecordId is shared by the two queries: the first
 * query's value takes precedence, and the second row's column 8 is used only when the first query
 * found nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace App.GridEditing;

internal sealed partial class BrokerTransactionDialog : DevComponents.DotNetBar.Metro.MetroForm
{
    private readonly int AccountId;

    /// <summary>
    /// Stays -1 until a query supplies it; it picks the item in the category combo.
    /// </summary>
    private int RecordId;

    private beeUI.frmProgress progressForm;

    /// <summary>
    /// Backing store for DownloadMode; it is -1 until the constructor assigns the mode.
    /// </summary>
    private int attempts;

    private DevComponents.DotNetBar.PanelEx contentPanel;

    private System.Windows.Forms.Label statusLabel;

    private System.Windows.Forms.Label captionLabel;

    private DevComponents.DotNetBar.Controls.TextBoxX exchangeTextBox;

    private DevComponents.DotNetBar.ButtonX saveButton;

    private System.Windows.Forms.Label nameLabel;

    private System.Windows.Forms.Label downloadLabel;

    private DevComponents.DotNetBar.Controls.ComboBoxEx brokerComboBox;

    private System.Windows.Forms.ToolTip toolTip;

    private SymbolEditForm.FormControls dataInputs;

    public BrokerTransactionDialog(int downloadMode, int accountId, string caption, bool readOnly)
	{
    dataInputs = new SymbolEditForm.FormControls();
    AccountId = -1;
    RecordId = -1;
    attempts = -1;
    InitializeComponent();
    this.Icon = new System.Drawing.Icon(Path.Combine(
        AppDomain.CurrentDomain.BaseDirectory,
        DataFeedForm.DecodeString(6, 15L, 1083098817),
        SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219362, 'o', 8)));
    statusLabel.Text = caption;
    // Must be set before LoadSecurityData is called below, because that method returns without
    // querying when the mode is below 1.
    this.DownloadMode = downloadMode;
    AccountId = accountId;
    dataInputs.dateLabel.Visible = false;
    this.brokerComboBox.Items.Clear();
    // Item order matters: Optimized is index 0 and Full is index 1, and the loaded row's column 11
    // is applied as a SelectedIndex into this list.
    this.brokerComboBox.Items.Add((object)new beeUI.ComboItem(SymbolManager2.Resources.Forms.Common.ResourceText07(), (object)DataFeed.OptionsChainDownloadMode.Optimized));
    this.brokerComboBox.Items.Add((object)new beeUI.ComboItem(SymbolManager2.Resources.Forms.Common.ResourceText06(), (object)DataFeed.OptionsChainDownloadMode.Full));
    brokerComboBox.SelectedIndex = 0;
    toolTip.SetToolTip(brokerComboBox, SymbolManager2.Resources.Forms.Common.ResourceText08());
    dataInputs.symbolBox.Text = string.Empty;
    dataInputs.exchangeBox.Text = string.Empty;
    exchangeTextBox.Text = string.Empty;
    dataInputs.multiplierInput.Value = 1.0;
    dataInputs.isinBox.Text = string.Empty;
    dataInputs.priceInput.Value = 1.0;
    // The category combo is filled before loading so that SelectItemByValue has items to match
    // against.
    ComboBoxHelpers.FillComboBox(dataInputs.categoryCombo);
    this.LoadSecurityData();
    // The readOnly flag is also stored in isInitialized, and every input listed below is disabled
    // when it is true.
    dataInputs.isInitialized = readOnly;
    dataInputs.symbolBox.Enabled = !readOnly;
    dataInputs.exchangeBox.Enabled = !readOnly;
    exchangeTextBox.Enabled = !readOnly;
    dataInputs.multiplierInput.Enabled = !readOnly;
    dataInputs.isinBox.Enabled = !readOnly;
    dataInputs.priceInput.Enabled = !readOnly;
    ((Control)brokerComboBox).Enabled = !readOnly;
    ((Control)dataInputs.activeCheckBox).Enabled = !readOnly;
    // Binds keystrokes in the listed inputs to the ok and save buttons; the binder object is not
    // kept in a field.
    new KeyHandlerBinder(new List<Control>
    {
        (System.Windows.Forms.Control)dataInputs.symbolBox,
        (System.Windows.Forms.Control)dataInputs.exchangeBox,
        (System.Windows.Forms.Control)exchangeTextBox,
        (System.Windows.Forms.Control)dataInputs.multiplierInput,
        (System.Windows.Forms.Control)dataInputs.isinBox,
        (System.Windows.Forms.Control)dataInputs.priceInput,
        (System.Windows.Forms.Control)brokerComboBox,
        (System.Windows.Forms.Control)dataInputs.categoryCombo,
        (System.Windows.Forms.Control)dataInputs.activeCheckBox
    }, dataInputs.okButton, saveButton);
    }

    public int DownloadMode
    {
    get { return attempts; }
    private set { attempts = value; }
    }

    private void LoadSecurityData()
    {
    // A mode of zero or less means there is nothing to load. For example, mode 0 returns here and
    // leaves the inputs empty, with multiplier and price at 1.0.
    if (this.DownloadMode < 1)
    {
        return;
    }
    // Also skips silently, with no message, when the shared primary connection is missing or not
    // open.
    if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open)
    {
        return;
    }
    // Reset so the fallback further down can tell whether this first query found a row.
    this.RecordId = -1;
    using (MySqlCommand command = new MySqlCommand(DataFeedForm.DecodeString(3, 10L, 1083098451), AppSettings.ConnectionPrimary))
    {
        command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 14L, 1083098795),
            MySqlDbType.Int32)
        {
            Value = this.AccountId
        });
        // The value of this second parameter comes from ComboBoxHelpers.ComputeChecksum with fixed
        // arguments.
        command.Parameters.Add(new MySqlParameter(SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235219362, 'Å', 7),
            MySqlDbType.Int32)
        {
            Value = ComboBoxHelpers.ComputeChecksum(887, 855)
        });
        using (MySqlDataReader reader = command.ExecuteReader())
        {
            if (reader.Read())
            {
                // Only the first column of the first row is read; any further rows are ignored.
                this.RecordId = reader.GetInt32(0);
            }
            reader.Close();
        }
    }
    using (MySqlCommand command2 = new MySqlCommand(DataFeedForm.DecodeString(3, 7L, 1083098426), AppSettings.ConnectionPrimary))
    {
        command2.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(4, 11L, 1083098736),
            MySqlDbType.Int32)
        {
            Value = this.DownloadMode
        });
        using (MySqlDataReader reader2 = command2.ExecuteReader())
        {
            if (reader2.Read())
            {
                // Columns 3, 6, 9, 11 and 12 are read without a null check, while null values in
                // columns 4, 5 and 7 leave those inputs at their empty defaults.
                dataInputs.symbolBox.Text = reader2.GetString(3);
                if (!reader2.IsDBNull(4))
                {
                    dataInputs.exchangeBox.Text = reader2.GetString(4);
                }
                if (!reader2.IsDBNull(5))
                {
                    exchangeTextBox.Text = reader2.GetString(5);
                }
                this.dataInputs.multiplierInput.Value = reader2.GetDouble(6);
                if (!reader2.IsDBNull(7))
                {
                    this.dataInputs.isinBox.Text = reader2.GetString(7);
                }
                // Fallback example: if the first query found nothing (RecordId is -1) and column 8
                // holds 5, RecordId becomes 5 and category 5 is selected.
                if (this.RecordId < 0)
                {
                    this.RecordId = reader2.GetInt32(8);
                }
                ComboBoxHelpers.SelectItemByValue(this.dataInputs.categoryCombo, this.RecordId);
                this.dataInputs.priceInput.Value = reader2.GetDouble(9);
                // Column 11 has to be 0 or 1 to match one of the two broker items.
                this.brokerComboBox.SelectedIndex = reader2.GetInt32(11);
                // Any nonzero value checks the box.
                this.dataInputs.activeCheckBox.Checked = reader2.GetInt32(12) != 0;
            }
            reader2.Close();
        }
    }
    }
}
