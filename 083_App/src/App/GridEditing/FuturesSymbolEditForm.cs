/*
 * Edits one futures symbol's broker contract details stored in MySQL, keyed by a detail row id and
 * a contract id. The constructor sets defaults and calls LoadDetails, which reads the stored combo
 * value and the detail row into the controls. Saving takes one of two paths. The first writes the
 * detail fields and resets commission rows in one transaction. The second, used when the form was
 * opened with the new flag, only reassigns the combo selection through two commands. After either
 * save, cache files are deleted and re-requested over HTTP on background tasks. A lookup handler
 * builds a FuturesSymbol from the controls and database rows and fetches a futures chain off the
 * UI thread, and static helpers run single tick-id commands that depend on IsAccessAllowed.
 */
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using MySql.Data.MySqlClient;
using SymbolManager2.Forms;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using FormsCommon = SymbolManager2.Resources.Forms.Common;
using SecuritiesCommon = SymbolManager2.Resources.NewSecurities.Common;
using WizardResources = SymbolManager2.Resources.Forms.FormWizardCommissioni;
using ContractIdResources = SymbolManager2.Resources.Forms.FormIBContractID;

namespace App.GridEditing
{
    sealed class FuturesSymbolEditForm : MetroForm
    {
        /// <summary>
        /// Set from the constructor's NSIsNew argument. It picks the save path in OnSaveClick; when
        /// true, the text and number inputs are disabled and only the combo stays editable.
        /// </summary>
        readonly bool isNew;
        /// <summary>
        /// Contract id; -1 until the constructor assigns it. OnSaveClick and the cache refresh do
        /// nothing while it is below 1.
        /// </summary>
        readonly int ibContractId;
        /// <summary>
        /// Detail row id. A value below 1 means no row exists yet, so the first save inserts one
        /// and stores the new id here.
        /// </summary>
        int selectedId;
        PanelEx panel;
        beeTableLayoutPanel layout;
        Label tradingClassLabel;
        TextBoxX exchangeTextBox;
        ButtonX saveButton;
        /// <summary>
        /// Shared holder for most controls. Its Counter holds the combo value loaded from the
        /// database, which the combo-only save path compares against the current selection.
        /// </summary>
        readonly DataFeedWizardForm2.WizardControls controls = new DataFeedWizardForm2.WizardControls();

        public FuturesSymbolEditForm(
            int tickID,
            int IB_futureID,
            string tickDescription,
            bool NSIsNew)
        {
            ibContractId = -1;
            int sectorID = -1;

            // Counter -1 means no stored combo value is known yet.
            controls.Counter = sectorID;
            selectedId = -1;

            InitializeComponent();

            this.Icon = new Icon(
                SymbolManager2.CtlSecurityDetailsVirtual.CombinePath(
                    AppDomain.CurrentDomain.BaseDirectory,
                    DataFeedForm.DecodeString(0, 6L, 1083098823),
                    WizardResources.DecodeString(235219372, '\u000E', 6),
                    28,
                    84));

            controls.TitleLabel.Text = tickDescription;

            SetSelectedId(tickID);

            // Must be assigned before LoadDetails, whose first query binds this contract id.
            ibContractId = IB_futureID;

            // These defaults stay in place when LoadDetails finds no row or returns early: empty
            // boxes and a value of 1 in IntervalInput.
            controls.UserBox.Text = string.Empty;

            exchangeTextBox.Text = string.Empty;

            controls.PasswordBox.Text = string.Empty;

            controls.IntervalInput.Value = 1D;

            controls.PathBox.Text = string.Empty;

            // The combo is filled before LoadDetails so that SelectItemByValue has items to match
            // the stored value against.
            ComboBoxHelpers.FillComboBox(controls.ZoneCombo);
            LoadDetails();

            isNew = NSIsNew;

            // A form opened as new disables all five inputs, leaving only ZoneCombo editable; that
            // matches the save path which changes only the combo value.
            controls.UserBox.Enabled = !NSIsNew;

            exchangeTextBox.Enabled = !NSIsNew;

            controls.PasswordBox.Enabled = !NSIsNew;

            controls.IntervalInput.Enabled = !NSIsNew;

            controls.PathBox.Enabled = !NSIsNew;

            // Registers the six inputs with saveButton and OkButton; the binder instance is not
            // kept in a field.
            new KeyHandlerBinder(
                new List<Control> {
                    controls.UserBox,
                    exchangeTextBox,
                    controls.PasswordBox,
                    controls.IntervalInput,
                    controls.PathBox,
                    controls.ZoneCombo
                },
                saveButton,
                controls.OkButton);
        }

        /// <summary>
        /// Public so a caller can read the row id after a first save has assigned it.
        /// </summary>
        public int GetSelectedId() =>
            selectedId;

        void SetSelectedId(int tickID) =>
            selectedId = tickID;

        /// <summary>
        /// Returns without touching the controls when the row id is below 1 or the primary
        /// connection is missing or not open, so the constructor defaults remain.
        /// </summary>
        void LoadDetails()
        {
            if (GetSelectedId() < 1 ||
                AppSettings.ConnectionPrimary == null ||
                AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            // Reset so that the first query's result, if any, decides the combo value before the
            // detail row's column 8 is consulted.
            controls.Counter = -1;

            using (MySqlCommand C = new MySqlCommand(DataFeedForm.DecodeString(1, 7L, 1083100749), AppSettings.ConnectionPrimary))
            {
                C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 1L, 1083098797), MySqlDbType.Int32)).Value = ibContractId;
                C.Parameters.Add(new MySqlParameter(WizardResources.DecodeString(235219360, 'Ã', 5), MySqlDbType.Int32)).Value = ComboBoxHelpers.ComputeChecksum(328, 360);

                using (MySqlDataReader DR = C.ExecuteReader())
                {
                    // With several rows the last row's first column wins; with none, Counter stays
                    // -1.
                    while (DR.Read())
                        controls.Counter = DR.GetInt32(0);
                    DR.Close();
                }
            }

            using (MySqlCommand C = new MySqlCommand(DataFeedForm.DecodeString(2, 7L, 1083100727), AppSettings.ConnectionPrimary))
            {
                C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 14L, 1083098737), MySqlDbType.Int32)).Value = GetSelectedId();

                using (MySqlDataReader DR = C.ExecuteReader())
                {
                    // Only the first row is used. Column 3 is read without a null check, while
                    // null columns 4, 5 and 7 keep the empty defaults. Column 6 fills
                    // IntervalInput.
                    if (DR.Read())
                    {
                        controls.UserBox.Text = DR.GetString(3);

                        if (!DR.IsDBNull(4))
                            exchangeTextBox.Text = DR.GetString(4);

                        if (!DR.IsDBNull(5))
                            controls.PasswordBox.Text = DR.GetString(5);

                        controls.IntervalInput.Value = DR.GetDouble(6);

                        if (!DR.IsDBNull(7))
                            controls.PathBox.Text = DR.GetString(7);

                        // Column 8 is only a fallback. Example: the first query gives 12 and
                        // column 8 holds 7, so 12 is selected; if the first query returned
                        // nothing, 7 is selected.
                        if (controls.Counter < 0)
                            controls.Counter = DR.GetInt32(8);
                        ComboBoxHelpers.SelectItemByValue(
                            controls.ZoneCombo,
                            controls.Counter);
                    }
                    DR.Close();
                }
            }
        }

        /// <summary>
        /// Requires a contract id of at least 1 and an open primary connection; otherwise the click
        /// does nothing and the dialog stays open.
        /// </summary>
        void OnSaveClick(object sender, EventArgs e)
        {
            if (ibContractId < 1 ||
                AppSettings.ConnectionPrimary == null ||
                AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            // Forms not opened as new write the detail fields here. Forms opened as new skip to
            // the combo-only path further down.
            if (!isNew)
            {
                // An empty symbol box blocks the save and returns focus to that box.
                if (OptionChainForm2.IsEmptyText(controls.UserBox.Text, 928, 'Ϧ'))
                {
                    controls.UserBox.Focus();
                    return;
                }

                // Optional fields that IsEmptyText reports as empty stay null instead of carrying
                // their text into the command parameters.
                string IB_Exchange = null;
                string IB_PrimaryExchange = null;
                string IB_TradingClass = null;

                if (!OptionChainForm2.IsEmptyText(exchangeTextBox.Text, 197, '\u0083'))
                    IB_Exchange = exchangeTextBox.Text;

                if (!OptionChainForm2.IsEmptyText(controls.PasswordBox.Text, 106, ','))
                    IB_PrimaryExchange = controls.PasswordBox.Text;

                if (!OptionChainForm2.IsEmptyText(controls.PathBox.Text, 784, '͖'))
                    IB_TradingClass = controls.PathBox.Text;

                bool saved = false;
                // Kept for two reasons. After a rollback it restores selectedId, because
                // InsertDetails may already have stored an id the rollback discards. After a
                // commit it tells whether this was a first save.
                int previousId = GetSelectedId();

                using (POTransaction Q = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // With no row id this is a first save. InsertDetails sets the new id, and
                        // the broker grid entry is added with that id after the commit, so the
                        // insert has to come first.
                        if (GetSelectedId() < 1)
                        {
                            InsertDetails(IB_Exchange, IB_PrimaryExchange, IB_TradingClass);
                        }
                        else
                            UpdateDetails(IB_Exchange,
                                IB_PrimaryExchange,
                                IB_TradingClass);

                        // Runs inside the same transaction, so a failure here also rolls back the
                        // insert or update.
                        ResetCommissionCalculations();

                        Q.Commit();
                        saved = true;
                    }
                    catch (Exception ferr)
                    {
                        // On failure the error is logged and shown, and the dialog stays open for
                        // another attempt.
                        Q.Rollback();
                        SetSelectedId(previousId);
                        zalneBex.Logger.SymbolManager.Error(ferr);

                        ContractIdResources.ShowTaskDialog<string, IWin32Window, string>(
                            FormsCommon.ResourceText32(),
                            string.Format(
                                SecuritiesCommon.GetMenuText(),
                                SymbolManager2.Resources.Forms.FuturesPanel.FormatExceptionMessage(ferr, -1, 792, 823)),
                            true,
                            null,
                            'ȃ',
                            618);
                    }
                }

                // A failed save skips the grid entry, the cache refresh and closing.
                if (!saved)
                    return;

                // Only a first save adds the broker grid entry, using the id that InsertDetails
                // stored.
                if (previousId < 1)
                    BrokerGridPanel.AddFutureEntry(
                        BrokerGridPanel.BrokersColumns.IB,
                        ibContractId,
                        GetSelectedId());

                // The refresh starts background requests and returns at once, so the dialog closes
                // with OK without waiting for them.
                RefreshCurrentContractCache();

                DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            // Combo-only path: no selection value of at least 1 means nothing is saved and the
            // form stays open.
            int costsID = ComboBoxHelpers.GetSelectedValue(controls.ZoneCombo);

            if (costsID < 1)
                return;

            // An unchanged selection writes nothing but still refreshes the cache and closes with
            // OK. Example: loaded 12 and selected 12 closes directly; selected 15 runs both
            // commands first.
            if (costsID != controls.Counter)
            {
                bool updated = false;

                using (POTransaction Q = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        // The first command binds the contract id and a ComputeChecksum value. The
                        // second binds the contract id, the current user's SymbolManagerID and the
                        // new selection. Both commit or roll back together.
                        using (MySqlCommand C = new MySqlCommand(DataFeedForm.DecodeString(8, 3L, 1083101141), AppSettings.ConnectionPrimary))
                        {
                            C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 1L, 1083098799), MySqlDbType.Int32)).Value = ibContractId;
                            C.Parameters.Add(new MySqlParameter(WizardResources.DecodeString(235219362, 'Ã', 7), MySqlDbType.Int32)).Value = ComboBoxHelpers.ComputeChecksum(474, 506);
                            C.ExecuteNonQuery();
                        }

                        using (MySqlCommand C = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329797683, '·', 2), AppSettings.ConnectionPrimary))
                        {
                            C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 0L, 1083098797), MySqlDbType.Int32)).Value = ibContractId;
                            C.Parameters.Add(new MySqlParameter(WizardResources.DecodeString(235219365, '\u0082', 0), MySqlDbType.Int32)).Value = UserInfo.SymbolManagerID;
                            C.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 26, 1025423537, 0), MySqlDbType.Int32)).Value = costsID;
                            C.ExecuteNonQuery();
                        }

                        Q.Commit();
                        updated = true;
                    }
                    catch (Exception ferr)
                    {
                        Q.Rollback();
                        zalneBex.Logger.SymbolManager.Error(ferr);

                        beeDialogs.ShowTaskError(
                            FormsCommon.ResourceText32(),
                            string.Format(SecuritiesCommon.GetMenuText(), ferr.ExtendedMessage(-1)),
                            true,
                            (IWin32Window)null);
                    }
                }

                // A failed update leaves the form open after the error dialog.
                if (!updated)
                    return;
            }

            RefreshCurrentContractCache();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Binds the contract id, a ComputeChecksum value, the control texts, the three optional
        /// values and the combo selection into one insert on the primary connection. It is called
        /// within the POTransaction opened by OnSaveClick.
        /// </summary>
        void InsertDetails(
            string IB_Exchange,
            string IB_PrimaryExchange,
            string IB_TradingClass)
        {
            using (MySqlCommand SymbolsSetSQLCommand = new MySqlCommand(MainForm2.DecodeString(null, 5, 1025425389, 3), AppSettings.ConnectionPrimary))
            {
                SymbolsSetSQLCommand.Parameters.Add(new MySqlParameter(WizardResources.DecodeString(235219361, 'j', 4), MySqlDbType.Int32)).Value = ComboBoxHelpers.ComputeChecksum(262, 294);
                SymbolsSetSQLCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 0L, 1083098792), MySqlDbType.Int32)).Value = ibContractId;
                SymbolsSetSQLCommand.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(0, 4, null, 62028835), MySqlDbType.String)).Value = controls.UserBox.Text;
                SymbolsSetSQLCommand.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(7, 1, null, 62028810), MySqlDbType.String)).Value = IB_Exchange;
                SymbolsSetSQLCommand.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683401, 29, 11, 2), MySqlDbType.String)).Value = IB_PrimaryExchange;
                SymbolsSetSQLCommand.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 15L, 1083098292), MySqlDbType.Double)).Value = controls.IntervalInput.Value;
                SymbolsSetSQLCommand.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796852, '5', 2), MySqlDbType.String)).Value = IB_TradingClass;
                SymbolsSetSQLCommand.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 25, 1025423539, 2), MySqlDbType.Int32)).Value = ComboBoxHelpers.GetSelectedValue(controls.ZoneCombo);
                SymbolsSetSQLCommand.ExecuteNonQuery();

                // The connection's last inserted id is narrowed to int and becomes the row id that
                // OnSaveClick passes to AddFutureEntry.
                SetSelectedId((int)SymbolsSetSQLCommand.LastInsertedId);
            }
        }

        /// <summary>
        /// Writes the same fields as InsertDetails but is keyed by the existing row id. The
        /// contract id is not bound, and selectedId is left unchanged.
        /// </summary>
        void UpdateDetails(
            string IB_Exchange,
            string IB_PrimaryExchange,
            string IB_TradingClass)
        {
            using (MySqlCommand C = new MySqlCommand(
                BrokerCostsWizardForm.DecodeString(1329797548, '\'', 2),
                AppSettings.ConnectionPrimary))
            {
                C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 4L, 1083098741), MySqlDbType.Int32)).Value = GetSelectedId();
                C.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(3, 5, null, 62028832), MySqlDbType.String)).Value = controls.UserBox.Text;
                C.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(7, 5, null, 62028810), MySqlDbType.String)).Value = IB_Exchange;
                C.Parameters.Add(new MySqlParameter(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683401, 11, 22, 2), MySqlDbType.String)).Value = IB_PrimaryExchange;
                C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 10L, 1083098293), MySqlDbType.Double)).Value = controls.IntervalInput.Value;
                C.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796853, 'B', 3), MySqlDbType.String)).Value = IB_TradingClass;
                C.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 15, 1025423543, 6), MySqlDbType.Int32)).Value = ComboBoxHelpers.GetSelectedValue(controls.ZoneCombo);

                C.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Fetches ids for this contract through ColumnGridPanel.LoadExistingIds and runs one
        /// command per id. It returns without any command when the result is null, is not a
        /// HashSet&lt;int&gt; (the as cast then yields null), or is empty.
        /// </summary>
        void ResetCommissionCalculations()
        {
            HashSet<int> brokersWithNoCommissionData =
                ColumnGridPanel.LoadExistingIds(ibContractId) as HashSet<int>;

            if (brokersWithNoCommissionData == null ||
                brokersWithNoCommissionData.Count < 1)
                return;

            using (MySqlCommand updateBrokerCosts = new MySqlCommand(
                ComboBoxHelpers.GetCachedString('Ô', 2, 1185775196, null),
                AppSettings.ConnectionPrimary))
            {
                // The account parameter is created once and added last. Only its Value changes on
                // each loop pass, so one command object serves every id.
                MySqlParameter parm_Account = new MySqlParameter(MainForm2.DecodeString(null, 18, 1025423365, 7), MySqlDbType.Int32);

                updateBrokerCosts
                    .Parameters
                    .Add(new MySqlParameter(ComboBoxHelpers.GetCachedString('¦', 7, 1185775342, null), MySqlDbType.String))
                    .Value = WizardResources.DecodeString(235218995, '*', 3);

                updateBrokerCosts
                    .Parameters
                    .Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796021, 'è', 7), MySqlDbType.String))
                    .Value = WizardResources.DecodeString(235220491, '\u001D', 3);

                // The timestamp is computed once before the loop, so every id's row receives the
                // same value.
                updateBrokerCosts
                    .Parameters
                    .Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796024, 'Ò', 7), MySqlDbType.DateTime))
                    .Value = ItemGridForm.GetUtcTimestamp(82, '{');

                updateBrokerCosts.Parameters.Add(parm_Account);

                foreach (int account in brokersWithNoCommissionData)
                {
                    parm_Account.Value = account;

                    updateBrokerCosts.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes cache files and asks an HTTP endpoint to rebuild them. With onlyThisContract
        /// true, only the given id is handled; otherwise the ids come from LoadExistingIds for that
        /// id. It returns early for an id below 1, a closed connection, or a null id set.
        /// </summary>
        internal static void RefreshContractCache(
            int ibContractID,
            bool onlyThisContract = false)
        {
            if (ibContractID < 1 ||
                AppSettings.ConnectionPrimary == null ||
                AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            // The cache path is built in two steps and created if missing before any file is
            // checked.
            string cacheDirectory =
                SymbolManager2.DataManagerExt.CombinePath(
                    SymbolManager2.Editors.FormIBContractID.GetCacheDirectory(978, 950),
                    WizardResources.DecodeString(235219521, 'Æ', 7),
                    226,
                    205);

            cacheDirectory =
                SymbolManager2.DataManagerExt.CombinePath(
                    cacheDirectory,
                    ComboBoxHelpers.GetCachedString('½', 6, 1185773598, null),
                    217,
                    246);

            ComboBoxHelpers.EnsureDirectory(cacheDirectory, 'Ē', 'Ā');

            HashSet<int> contractIDs = new HashSet<int>();

            if (onlyThisContract)
                contractIDs.Add(ibContractID);
            else
                contractIDs = ColumnGridPanel.LoadExistingIds(ibContractID) as HashSet<int>;

            if (contractIDs == null)
                return;

            foreach (int contractID in contractIDs)
            {
                string cacheFile =
                    SymbolManager2.DataManagerExt.CombinePath(
                        cacheDirectory,
                        contractID.ToString(),
                        822,
                        793);

                // The file is removed before the request starts; if the request later fails, the
                // file stays absent.
                if (File.Exists(cacheFile))
                    File.Delete(cacheFile);

                // Each id gets its own Task.Run, and the method does not wait for any of them. The
                // foreach variable is fresh on each pass, so each lambda formats its own contract
                // id.
                Task.Run(() =>
                {
                    string url = string.Format(
                        SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683817, 23, 8, 3),
                        BrokerCostsWizardForm.DecodeString(1329797752, '\u007F', 3),
                        contractID.ToString());

                    using (WebClient client = new WebClient())
                    {
                        // On an error the exception is logged and a dialog names the contract id.
                        // These dialogs open from the completion callback with no owner window.
                        client.DownloadStringCompleted += (sender, e) =>
                        {
                            if (e.Error != null)
                            {
                                zalneBex.Logger.SymbolManager.Error(e.Error);

                                ContractIdResources.ShowTaskDialog<string, IWin32Window, string>(
                                    MainForm2.DecodeString(null, 26, 1025424179, 2),
                                    BrokerCostsWizardForm.JoinText(
                                        SymbolManager2.DataManagerExt.ResolveText(0, 10, null, 62029299),
                                        contractID.ToString(),
                                        '¦',
                                        203),
                                    true,
                                    null,
                                    'Ȓ',
                                    635);
                                return;
                            }

                            // The response is trimmed and upper-cased before comparison, while the
                            // expected text is used as returned; any other response shows an error
                            // naming the id.
                            if (e.Result.Trim().ToUpper() != DataFeedForm.DecodeString(0, 14L, 1083098213))
                                beeDialogs.ShowTaskError(
                                    MainForm2.DecodeString(null, 23, 1025424178, 3),
                                    SymbolManager2.DataManagerExt.ResolveText(7, 9, null, 62029300) + contractID.ToString(),
                                    true,
                                    (IWin32Window)null);
                        };

                        client.DownloadStringAsync(new Uri(url));
                    }
                });
            }
        }

        /// <summary>
        /// Refreshes every id linked to this form's contract, not just the contract itself, because
        /// onlyThisContract is false.
        /// </summary>
        void RefreshCurrentContractCache() =>
            RefreshContractCache(ibContractId, false);

        /// <summary>
        /// Attached to CancelButton's Click in InitializeComponent. Needs an open connection, then
        /// looks up a connected data feed by key; if none is found it shows FrmConnectDataFeed once
        /// and looks again.
        /// </summary>
        void OnLookupClick(object sender, EventArgs e)
        {
            if (AppSettings.ConnectionPrimary == null ||
                AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return;

            IDataFeed df;
            DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(
                WizardResources.DecodeString(235218998, '<', 6),
                out df);

            if (df == null)
            {
                using (FrmConnectDataFeed F = new FrmConnectDataFeed())
                    F.ShowDialog();
            }

            DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(
                WizardResources.DecodeString(235218999, '\u0017', 7),
                out df);

            // If the second lookup still finds no feed, a dialog is shown and the lookup ends.
            if (df == null)
            {
                ContractIdResources.ShowTaskDialog<string, IWin32Window, string>(
                    FormsCommon.ResourceText32(),
                    FormsCommon.ResourceText24(),
                    true,
                    null,
                    'Ȝ',
                    630);
                return;
            }

            // Built from the current control values rather than the saved row, so unsaved edits
            // are included in the request.
            FuturesSymbol futuresSymbol = new FuturesSymbol
            {
                BrokerCostsID = ComboBoxHelpers.GetSelectedValue(controls.ZoneCombo),
                IB_Exchange = exchangeTextBox.Text
            };

            double multiplier = controls.IntervalInput.Value;
            // The multiplier text is produced with the culture that ResolveCulture returns.
            futuresSymbol.IB_Multiplier = multiplier.ToString(
                (IFormatProvider)SecuritiesCommon.ResolveCulture(833, 828));
            futuresSymbol.IB_PrimaryExchange = controls.PasswordBox.Text;
            futuresSymbol.IB_Symbol = controls.UserBox.Text;
            futuresSymbol.IB_TradingClass = controls.PathBox.Text;

            // Both ids stay -1 when the contract query returns no rows. With several rows, the
            // last row's values win.
            int symbolManagerID = -1;
            int currencyID = -1;

            using (MySqlCommand C = new MySqlCommand(ComboBoxHelpers.GetCachedString('×', 0, 1185773611, null), AppSettings.ConnectionPrimary))
            {
                C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 12L, 1083098738), MySqlDbType.Int32)).Value = ibContractId;

                using (MySqlDataReader DR = C.ExecuteReader())
                {
                    while (DR.Read())
                    {
                        symbolManagerID = DR.GetInt32(2);
                        futuresSymbol.PointValue = DR.GetDouble(3);
                        futuresSymbol.LotSize = DR.GetDouble(4);
                        currencyID = DR.GetInt32(6);
                        futuresSymbol.TickID = DR.GetInt32(7);
                    }
                    DR.Close();
                }
            }

            // The currency code is looked up by currencyID; when no row matches, IB_Currency keeps
            // its default.
            using (MySqlCommand C = new MySqlCommand(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069682315, 3, 2, 8), AppSettings.ConnectionPrimary))
            {
                C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 8L, 1083098737), MySqlDbType.Int32)).Value = currencyID;

                using (MySqlDataReader DR = C.ExecuteReader())
                {
                    while (DR.Read())
                        futuresSymbol.IB_Currency = DR.GetString(0);
                    DR.Close();
                }
            }

            List<BrokerOrderParameters> accounts = df.GetAllAccounts();

            // Passes the first account, or null when the feed returns none.
            SymbolSelection fut = df.GetSymbolSelectionFromSymbolManagerID(
                symbolManagerID,
                accounts == null ? null : accounts.FirstOrDefault());

            if (fut == null)
            {
                beeDialogs.ShowTaskMessage(
                    FormsCommon.ResourceText32(),
                    FormsCommon.ResourceText28(),
                    true,
                    (IWin32Window)null);
                return;
            }

            // FuturesData ends up holding only the symbol built here.
            if (fut.FuturesData == null)
                fut.FuturesData = new List<FuturesSymbol>();
            else
                fut.FuturesData.Clear();

            fut.FuturesData.Add(futuresSymbol);

            // The lookup trigger is disabled and the wait cursor shown until the continuation
            // restores them.
            controls.CancelButton.Enabled = false;

            Cursor = Cursors.WaitCursor;

            IList<SymbolSelection> futuresChain = null;
            // GetFuturesChain runs on a pool thread. The continuation runs whether that task
            // succeeded or threw, and a throw leaves futuresChain null, which the null check below
            // reports.
            Task.Run(() =>
            {
                futuresChain = df.GetFuturesChain(fut, true);
            })
            .ContinueWith(task =>
            {
                // The continuation leaves the form untouched when the form is disposed or when
                // IsControlReady returns true.
                if (IsDisposed ||
                    SymbolManager2.Resources.Forms.FormTicks.IsControlReady(this, 939, 944))
                    return;

                // Invoke moves the UI updates onto the form's thread, because the continuation
                // runs on a pool thread.
                Invoke((MethodInvoker)(() =>
                {
                    controls.CancelButton.Enabled = true;

                    Cursor = ProgressDialog.ResolveCursor(1020, 'ή');

                    if (futuresChain == null)
                    {
                        ContractIdResources.ShowTaskDialog<string, IWin32Window, string>(
                            FormsCommon.ResourceText32(),
                            FormsCommon.ResourceText28(),
                            true,
                            null,
                            'ʂ',
                            744);
                        return;
                    }

                    using (SymbolGridForm F = new SymbolGridForm(futuresChain))
                        F.ShowDialog();
                }));
            });
        }

        /// <summary>
        /// Runs one command for tickID in a transaction. When IsAccessAllowed is false, a second
        /// query text is used with an extra ComputeChecksum parameter. Exceptions are rolled back
        /// and logged, and the result is false.
        /// </summary>
        public static bool TryUpsertRecord(int tickID)
        {
            if (tickID < 1 ||
                AppSettings.ConnectionPrimary == null ||
                AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return false;

            string q;
            MySqlParameter W = null;

            bool itsSaved = false;
            int affectedRows = 0;

            if (BrokerAssignmentForm.IsAccessAllowed(542, 543))
                q = MainForm2.DecodeString(null, 15, 1025421539, 0);
            else
            {
                q = MainForm2.DecodeString(null, 31, 1025421504, 4);
                W = new MySqlParameter(WizardResources.DecodeString(235219366, 'm', 3), MySqlDbType.Int32);
                W.Value = ComboBoxHelpers.ComputeChecksum(734, 766);
            }

            using (POTransaction T = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (MySqlCommand C = new MySqlCommand(
                        q,
                        AppSettings.ConnectionPrimary))
                    {
                        C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 8L, 1083098742), MySqlDbType.Int32)).Value = tickID;

                        if (W != null)
                            C.Parameters.Add(W);

                        affectedRows = C.ExecuteNonQuery();
                    }

                    T.Commit();
                    itsSaved = true;
                }
                catch (Exception ferr)
                {
                    T.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ferr);
                }
            }

            // True only when the transaction committed and at least one row was affected; a commit
            // that touched 0 rows still returns false.
            return itsSaved && affectedRows > 0;
        }

        /// <summary>
        /// The connection is checked first, so a closed connection gives false even for a tickID
        /// below 1. A tickID below 1, or IsAccessAllowed returning true, gives true without a
        /// query.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int tickID)
        {
            if (AppSettings.ConnectionPrimary == null ||
                AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return false;

            if (tickID < 1 ||
                BrokerAssignmentForm.IsAccessAllowed(210, 211))
                return true;

            int retVal = -1;

            using (MySqlCommand C = new MySqlCommand(
                SymbolManager2.DataManagerExt.ResolveText(4, 2, null, 62028593),
                AppSettings.ConnectionPrimary))
            {
                C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(4, 7L, 1083098736), MySqlDbType.Int32)).Value = tickID;

                using (MySqlDataReader DR = C.ExecuteReader())
                {
                    // The last row's first column wins. With no rows retVal stays -1, so the
                    // result is false unless SymbolManagerID is also -1.
                    while (DR.Read())
                        retVal = DR.GetInt32(0);
                    DR.Close();
                }
            }

            return retVal == UserInfo.SymbolManagerID;
        }

        public static bool TryExecuteUpdate(int tickID, int x = -1)
        {
            if (tickID < 1 ||
                AppSettings.ConnectionPrimary == null ||
                AppSettings.ConnectionPrimary.State != ConnectionState.Open)
                return false;

            // The reverse of the branch in TryUpsertRecord: here IsAccessAllowed returning true
            // ends the call with false.
            if (BrokerAssignmentForm.IsAccessAllowed(887, 886))
                return false;

            bool retVal = false;
            int updatedRows = 0;

            // Example: the default x of -1 uses ComputeChecksum(747, 715); x = 5 uses 5.
            int ownerID = x < 1 ?
                ComboBoxHelpers.ComputeChecksum(747, 715) :
                x;

            using (POTransaction T = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (MySqlCommand C = new MySqlCommand(
                        SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681479, 6, 17, 3),
                        AppSettings.ConnectionPrimary))
                    {
                        C.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(4, 14L, 1083098736), MySqlDbType.Int32)).Value =
                            tickID;
                        C.Parameters.Add(new MySqlParameter(WizardResources.DecodeString(235219367, 'ô', 2), MySqlDbType.Int32)).Value = ownerID;

                        updatedRows = C.ExecuteNonQuery();
                    }

                    T.Commit();
                    retVal = true;
                }
                catch (Exception ferr)
                {
                    T.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ferr);
                }
            }

            // As in TryUpsertRecord, a committed command that changed no rows reports false.
            return retVal && updatedRows > 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container held in controls, then lets the base form dispose
            // the rest.
            if (disposing &&
                controls.Components != null)
                controls.Components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places labels in column 1 rows 1–7, inputs in column 3 rows 2–7 and buttons in row 9.
        /// The four text boxes force upper case, and IntervalInput steps by 1. saveButton's Click
        /// runs OnSaveClick and CancelButton's Click runs OnLookupClick. OkButton has no handler
        /// and closes the form with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources;
            resources = new ComponentResourceManager(
                typeof(FuturesSymbolEditForm));
            panel = new PanelEx();
            layout = new beeTableLayoutPanel();
            controls.TitleLabel = new Label();
            controls.FooterLabel = new Label();
            controls.StartLabel = new Label();
            controls.EndLabel = new Label();
            controls.OffsetLabel = new Label();
            tradingClassLabel = new Label();
            controls.NameLabel = new Label();
            controls.UserBox = new TextBoxX();
            exchangeTextBox = new TextBoxX();
            controls.PasswordBox = new TextBoxX();
            controls.IntervalInput = new beeDoubleInput();
            controls.PathBox = new TextBoxX();
            controls.ZoneCombo = new ComboBoxEx();
            saveButton = new ButtonX();
            controls.OkButton = new ButtonX();
            controls.CancelButton = new ButtonX();

            panel.SuspendLayout();
            layout.SuspendLayout();
            ((ISupportInitialize)controls.IntervalInput).BeginInit();
            this.SuspendLayout();

            // panel
            panel.CanvasColor = Color.Empty;
            panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panel.Controls.Add(layout);
            panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panel, MainForm2.DecodeString(null, 18, 1025423867, 5));
            panel.Name = MainForm2.DecodeString(null, 19, 1025423866, 4);
            panel.Style.Alignment = StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel.Style.Border = eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panel.Style.GradientAngle = 90;

            // layout
            resources.ApplyResources(layout, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683536, 24, 31, 1));
            layout.Controls.Add(controls.TitleLabel, 1, 1);
            layout.Controls.Add(controls.FooterLabel, 1, 2);
            layout.Controls.Add(controls.StartLabel, 1, 3);
            layout.Controls.Add(controls.EndLabel, 1, 4);
            layout.Controls.Add(controls.OffsetLabel, 1, 5);
            layout.Controls.Add(tradingClassLabel, 1, 6);
            layout.Controls.Add(controls.NameLabel, 1, 7);
            layout.Controls.Add(controls.UserBox, 3, 2);
            layout.Controls.Add(exchangeTextBox, 3, 3);
            layout.Controls.Add(controls.PasswordBox, 3, 4);
            layout.Controls.Add(controls.IntervalInput, 3, 5);
            layout.Controls.Add(controls.PathBox, 3, 6);
            layout.Controls.Add(controls.ZoneCombo, 3, 7);
            layout.Controls.Add(saveButton, 3, 9);
            layout.Controls.Add(controls.OkButton, 4, 9);
            layout.Controls.Add(controls.CancelButton, 1, 9);
            layout.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683542, 1, 22, 7);

            // TitleLabel
            resources.ApplyResources(controls.TitleLabel, SymbolManager2.DataManagerExt.ResolveText(2, 1, null, 62028822));
            layout.SetColumnSpan(controls.TitleLabel, 4);
            controls.TitleLabel.Name = SymbolManager2.DataManagerExt.ResolveText(2, 6, null, 62028822);

            // FooterLabel
            resources.ApplyResources(controls.FooterLabel, DataFeedForm.DecodeString(2, 10L, 1083098440));
            layout.SetColumnSpan(controls.FooterLabel, 2);
            controls.FooterLabel.Name = DataFeedForm.DecodeString(2, 13L, 1083098440);

            // StartLabel
            resources.ApplyResources(controls.StartLabel, BrokerCostsWizardForm.DecodeString(1329795977, 'Y', 4));
            layout.SetColumnSpan(controls.StartLabel, 2);
            controls.StartLabel.Name = BrokerCostsWizardForm.DecodeString(1329795977, ':', 4);

            // EndLabel
            resources.ApplyResources(controls.EndLabel, ComboBoxHelpers.GetCachedString('}', 1, 1185775097, null));
            layout.SetColumnSpan(controls.EndLabel, 2);
            controls.EndLabel.Name = ComboBoxHelpers.GetCachedString('\u008A', 6, 1185775102, null);

            // OffsetLabel
            resources.ApplyResources(controls.OffsetLabel, SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683730, 15, 16, 5));
            layout.SetColumnSpan(controls.OffsetLabel, 2);
            controls.OffsetLabel.Name = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683734, 13, 6, 1);

            // tradingClassLabel
            resources.ApplyResources(tradingClassLabel, SymbolManager2.DataManagerExt.ResolveText(7, 9, null, 62029796));
            layout.SetColumnSpan(tradingClassLabel, 2);
            tradingClassLabel.Name = SymbolManager2.DataManagerExt.ResolveText(7, 8, null, 62029796);

            // NameLabel
            resources.ApplyResources(controls.NameLabel, SymbolManager2.DataManagerExt.ResolveText(8, 13, null, 62029809));
            layout.SetColumnSpan(controls.NameLabel, 2);
            controls.NameLabel.Name = SymbolManager2.DataManagerExt.ResolveText(7, 9, null, 62029822);

            // UserBox
            controls.UserBox.Border.Class = BrokerCostsWizardForm.DecodeString(1329795986, '`', 3);
            controls.UserBox.Border.CornerType = eCornerType.Square;
            controls.UserBox.CharacterCasing = CharacterCasing.Upper;
            layout.SetColumnSpan(controls.UserBox, 2);
            resources.ApplyResources(controls.UserBox, SymbolManager2.DataManagerExt.ResolveText(4, 12, null, 62029816));
            controls.UserBox.Name = SymbolManager2.DataManagerExt.ResolveText(3, 0, null, 62029823);
            controls.UserBox.PreventEnterBeep = true;

            // exchangeTextBox
            exchangeTextBox.Border.Class = BrokerCostsWizardForm.DecodeString(1329795987, '\u0013', 2);
            exchangeTextBox.Border.CornerType = eCornerType.Square;
            exchangeTextBox.CharacterCasing = CharacterCasing.Upper;
            layout.SetColumnSpan(exchangeTextBox, 2);
            resources.ApplyResources(exchangeTextBox, WizardResources.DecodeString(235219520, '\u0092', 0));
            exchangeTextBox.Name = WizardResources.DecodeString(235219522, '®', 2);
            exchangeTextBox.PreventEnterBeep = true;

            // PasswordBox
            controls.PasswordBox.Border.Class = BrokerCostsWizardForm.DecodeString(1329795986, 'ã', 3);
            controls.PasswordBox.Border.CornerType = eCornerType.Square;
            controls.PasswordBox.CharacterCasing = CharacterCasing.Upper;
            layout.SetColumnSpan(controls.PasswordBox, 2);
            resources.ApplyResources(controls.PasswordBox, ComboBoxHelpers.GetCachedString('m', 4, 1185775099, null));
            controls.PasswordBox.Name = ComboBoxHelpers.GetCachedString('ÿ', 3, 1185775100, null);
            controls.PasswordBox.PreventEnterBeep = true;

            // IntervalInput
            SymbolManager2.Resources.Forms.FormTicks.ApplyAutoDisplayFormat(controls.IntervalInput, true, 'ǌ', 'Ư');
            ComboEditHelper.SetAutoSetIncrement(controls.IntervalInput, false, 711, '˰');
            controls.IntervalInput.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString('¤', 7, 1185775544, null);
            controls.IntervalInput.BackgroundStyle.CornerType = eCornerType.Square;
            controls.IntervalInput.ButtonFreeText.Shortcut = eShortcut.F2;
            layout.SetColumnSpan(controls.IntervalInput, 2);
            controls.IntervalInput.DisplayFormat = SymbolManager2.DataManagerExt.ResolveText(1, 8, null, 62028831);
            resources.ApplyResources(controls.IntervalInput, SymbolManager2.DataManagerExt.ResolveText(3, 13, null, 62029797));
            controls.IntervalInput.Increment = 1D;
            controls.IntervalInput.Name = SymbolManager2.DataManagerExt.ResolveText(2, 1, null, 62029796);
            controls.IntervalInput.ShowUpDown = true;
            controls.IntervalInput.ValueChangedTrigger = (eTriggerType)2;

            // PathBox
            controls.PathBox.Border.Class = BrokerCostsWizardForm.DecodeString(1329795987, '°', 2);
            controls.PathBox.Border.CornerType = eCornerType.Square;
            controls.PathBox.CharacterCasing = CharacterCasing.Upper;
            layout.SetColumnSpan(controls.PathBox, 2);
            resources.ApplyResources(controls.PathBox, BrokerCostsWizardForm.DecodeString(1329796796, 'Ñ', 4));
            controls.PathBox.Name = BrokerCostsWizardForm.DecodeString(1329796797, 'u', 5);
            controls.PathBox.PreventEnterBeep = true;

            // ZoneCombo
            layout.SetColumnSpan(controls.ZoneCombo, 2);
            controls.ZoneCombo.DisplayMember = WizardResources.DecodeString(235219242, 'Ú', 0);
            resources.ApplyResources(controls.ZoneCombo, WizardResources.DecodeString(235219525, '\u001B', 8));
            controls.ZoneCombo.DrawMode = DrawMode.OwnerDrawFixed;
            controls.ZoneCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            controls.ZoneCombo.FormattingEnabled = true;
            controls.ZoneCombo.Name = WizardResources.DecodeString(235219531, 'a', 6);
            controls.ZoneCombo.Style = eDotNetBarStyle.StyleManagerControlled;

            // saveButton
            saveButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(saveButton, WizardResources.DecodeString(235219028, '¶', 0));
            saveButton.Name = WizardResources.DecodeString(235219030, '\u0087', 2);
            saveButton.Style = eDotNetBarStyle.StyleManagerControlled;
            saveButton.Click += new EventHandler(this.OnSaveClick);

            // OkButton
            controls.OkButton.AccessibleRole = AccessibleRole.PushButton;
            controls.OkButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(controls.OkButton, BrokerCostsWizardForm.DecodeString(1329795167, 'í', 3));
            controls.OkButton.Name = BrokerCostsWizardForm.DecodeString(1329795156, '»', 8);
            controls.OkButton.Style = eDotNetBarStyle.StyleManagerControlled;

            // CancelButton
            controls.CancelButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(controls.CancelButton, SymbolManager2.DataManagerExt.ResolveText(7, 15, null, 62028937));
            controls.CancelButton.Name = SymbolManager2.DataManagerExt.ResolveText(1, 7, null, 62028943);
            controls.CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            controls.CancelButton.Click += new EventHandler(this.OnLookupClick);

            // form
            resources.ApplyResources(this, DataFeedForm.DecodeString(0, 15L, 1083098750));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(panel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = MainForm2.DecodeString(null, 4, 1025421500, 0);

            panel.ResumeLayout(false);
            layout.ResumeLayout(false);
            layout.PerformLayout();
            ((ISupportInitialize)controls.IntervalInput).EndInit();

            this.ResumeLayout(false);
        }
    }
}
