/*
 * Builds a dialog that shows one security's option-chain settings and fills its controls from the
 * database. The constructor stores the two IDs, sets default control values, fills the class combo
 * box, then calls LoadSecurityDetails, which replaces those defaults with stored values when a
 * matching row exists. The read-only flag is applied last, so it locks whatever was loaded. The
 * loader runs two queries on a shared connection, and expectedStatus carries the first query's
 * result into the second.
 */
#region usings

using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using BarChart;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using beeUI;
using SymbolManager2;
using DataFeed;

using System.Text;
using System.Drawing;
using DevComponents.DotNetBar.Metro;

#endregion usings

namespace SecurityGrid {
    internal sealed partial class OptionChainForm2 : MetroForm {
        private int ProgressValue;
        private int brokerId;
        /// <summary>
        /// -1 means no value was found yet; otherwise it holds the value later selected in
        /// cmboxPageSecurityClass.
        /// </summary>
        private int expectedStatus;
        private frmProgress progressForm;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label accountLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.Label quantityLabel;
        private TextBoxX nameTextBox;
        private TextBoxX codeTextBox;
        private beeDoubleInput priceInput;
        private System.Windows.Forms.Label limitLabel;
        private ComboBoxEx marketComboBox;
        private SymbolManager2.CtlSecurityDetailsVirtual.SecurityDetailsControl securityDetails;

        /// <summary>
        /// Returns -1 only if read before the constructor assigns secID.
        /// </summary>
        public int RecordId() => ProgressValue;

        /// <summary>
        /// The order matters: the controls must exist before defaults are set, and
        /// LoadSecurityDetails must run after the class combo box is filled so its selection can
        /// match an item.
        /// </summary>
        public OptionChainForm2(int secID, int secTypeID, string tit, bool emitterReadOnly) {
            securityDetails = new SymbolManager2.CtlSecurityDetailsVirtual.SecurityDetailsControl();
            ProgressValue = -1;
            brokerId = -1;
            expectedStatus = -1;
            InitializeComponent();
            Icon = new Icon(SymbolManager2.Resources.Forms.BrokersPanel.GetString(BrokersPanel.ResourceManager, "Icona_SymbolManager"));
            FormSectors.SetControlText(accountLabel, tit);
            ProgressValue = secID;
            brokerId = secTypeID;
            securityDetails.EquityWarrantsGroup.Visible = false;
            marketComboBox.Items.Clear();
            // Item order is significant: index 0 is DownloadFromVendor and index 1 is
            // CreateAtTransfer, and the loader sets SelectedIndex straight from a stored integer.
            marketComboBox.Items.Add(new beeUI.ComboItem(SymbolManager2.Resources.Forms.Common.OptionsChainDownloadFromVendor(), OptionsChainDownloadMode.DownloadFromVendor));
            marketComboBox.Items.Add(new beeUI.ComboItem(SymbolManager2.Resources.Forms.Common.OptionsChainCreateAtTransfer(), OptionsChainDownloadMode.CreateAtTransfer));
            marketComboBox.SelectedIndex = 0;
            securityDetails.OptionsChainattransdownloadModeLabel_API.SetToolTip(marketComboBox, SymbolManager2.Resources.Forms.Common.OptionsChainDownloadModeTooltip());
            FormSectors.SetControlText(nameTextBox, string.Empty);
            FormSectors.SetControlText(securityDetails.m_IdAdditional, string.Empty);
            FormSectors.SetControlText(codeTextBox, string.Empty);
            securityDetails.OtcDeltaLimit.Value = 1.0;
            FormSectors.SetControlText(securityDetails.OtcStrikeStep, string.Empty);
            priceInput.Value = 1.0;
            // Fills the class list before loading, because the loader selects an item by value and
            // needs the list in place.
            ComboBoxHelper.FillFromDatabase(securityDetails.cmboxPageSecurityClass);
            LoadSecurityDetails();
            // These assignments come after loading, so stored values stay visible even when
            // editing is disabled.
            bool isReadOnly = emitterReadOnly;
            securityDetails.p_fondamentalRO = isReadOnly;
            nameTextBox.Enabled = !emitterReadOnly;
            securityDetails.m_IdAdditional.Enabled = !emitterReadOnly;
            codeTextBox.Enabled = !emitterReadOnly;
            securityDetails.OtcDeltaLimit.Enabled = !emitterReadOnly;
            securityDetails.OtcStrikeStep.Enabled = !emitterReadOnly;
            priceInput.Enabled = !emitterReadOnly;
            marketComboBox.Enabled = !emitterReadOnly;
            securityDetails.chkAttivoPerRicercaDati.Enabled = !emitterReadOnly;
        }

        /// <summary>
        /// Overwrites the constructor defaults only when the connection is open and a matching
        /// detail row is found; otherwise the defaults stay.
        /// </summary>
        private void LoadSecurityDetails() {
            // IDs below 1 (for example the -1 default) have no stored row, so both queries are
            // skipped.
            if (ProgressValue < 1)
                return;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;
            // Reset so a value from an earlier call cannot leak into this load.
            expectedStatus = -1;
            using (MySqlCommand _mySqlCommand = new MySqlCommand("\r\n\t\t\t\tSELECT \r\n\t\t\t\t\tMasterFutureID \r\n\t\t\t\t  , SpreadRatio\r\n\t\t\t\t  , SymbolManager2 \r\n\t\t\t\tFROM Symbols \r\n\t\t\t\tWHERE (Symbols.ID = @ID)", ConnectionHolder.Connection2)) {
                MySqlParameterCollection enT1 = _mySqlCommand.Parameters;
                var mySqlParameter = new MySqlParameter("@ID", MySqlDbType.Int32);
                mySqlParameter.Value = brokerId;
                enT1.Add(mySqlParameter);
                using (MySqlDataReader mySqlDataReader = _mySqlCommand.ExecuteReader()) {
                    // With no row, expectedStatus stays -1 and the second query's column 8 decides
                    // instead.
                    if (mySqlDataReader.Read())
                        expectedStatus = mySqlDataReader.GetInt32(0);
                    mySqlDataReader.Close();
                }
            }
            // The result columns are read by position below, so their order in this SELECT must
            // match those indexes.
            string cmdText = "\r\n\t\t\tSELECT\r\n\t\t\t\tV8.EmittenID,\r\n\t\t\t  \tV8.TextField1_Value,\r\n\t\t\t  \tV8.TextField2_Value,\r\n\t\t\t  \tV8.DoubleField1_Value,\r\n\t\t\t  \tV8.TextField3_Value,\r\n\t\t\t  \tV8.NumericField1_Value,\t-- Securities.GenericSymbolID (nullable) in origine.\r\n\t\t\t\tV8.NumericField2_Value,\t-- Securities.StrikePriceBase10000 (nullable) in origine\r\n\t\t\t\tV8.TextField4_Des,\t\t-- Securities.OtherSymbol (nullable) in origine\r\n\t\t\t\tV8.TextField5_Value,\r\n\t\t\t\tV8.NumericField3_Value,\r\n\t\t\t\tV8.NumericField4_Value,\r\n\t\t\t  \tV8.NumericField5_Value\r\n\t\t\tFROM\r\n\t\t\t\tV_Securities_Details\r\n\t\t\t  \tV8\r\n\t\t\tWHERE \r\n\t\t\t\t(V8.ID= @SecurityID\t--38\r\n\t\t\t\t  AND V8.SecurityType=@SecurityTypeID\t--2\r\n\t\t\t\t)\r\n\t\t\t";
            using (MySqlCommand detailsCommand = new MySqlCommand(cmdText, ConnectionHolder.Connection2)) {
                MySqlParameterCollection enT = detailsCommand.Parameters;
                var mySqlParameter = new MySqlParameter("@SecurityID", MySqlDbType.Int32);
                mySqlParameter.Value = ProgressValue;
                enT.Add(mySqlParameter);
                var typeParameter = new MySqlParameter("@SecurityTypeID", MySqlDbType.Int32);
                // The security type is resolved at run time from these two arguments rather than
                // passed in.
                typeParameter.Value = CommissionEditor.GetManagerId(121, 19);
                enT.Add(typeParameter);
                using (MySqlDataReader dmReader = detailsCommand.ExecuteReader()) {
                    if (dmReader.Read()) {
                        FormSectors.SetControlText(nameTextBox, dmReader.GetString(3));
                        // Columns 4 to 7 are nullable; a NULL leaves the control at its default.
                        if (!dmReader.IsDBNull(4))
                            FormSectors.SetControlText(securityDetails.m_IdAdditional, dmReader.GetString(4));
                        if (!dmReader.IsDBNull(5))
                            FormSectors.SetControlText(codeTextBox, dmReader.GetString(5));
                        if (!dmReader.IsDBNull(6))
                            securityDetails.OtcDeltaLimit.Value = dmReader.GetDouble(6);
                        if (!dmReader.IsDBNull(7))
                            securityDetails.OtcStrikeStep.Text = dmReader.GetString(7);
                        // The first query's value takes precedence; column 8 is used only when
                        // that query gave no row. For example, if the Symbols row returned 5,
                        // column 8 is ignored and 5 is selected.
                        if (expectedStatus < 0)
                            expectedStatus = dmReader.GetInt32(8);
                        ComboBoxHelper.SelectItemByValue(securityDetails.cmboxPageSecurityClass, expectedStatus);
                        // Columns 9, 11 and 12 are read without a null check, so the code expects
                        // them to be filled.
                        priceInput.Value = dmReader.GetDouble(9);
                        // A stored 0 selects DownloadFromVendor and a stored 1 selects
                        // CreateAtTransfer, following the order the constructor added them.
                        marketComboBox.SelectedIndex = dmReader.GetInt32(11);
                        // Any nonzero value checks the box.
                        securityDetails.chkAttivoPerRicercaDati.Checked = dmReader.GetInt32(12) != 0;
                    }
                    dmReader.Close();
                }
            }
        }
    }
}
