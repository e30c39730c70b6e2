/*
 * Edits one symbol record kept in MySQL through ConnectionHolder.Connection2. It also offers
 * static helpers for cache files, cache records and ownership checks. The constructor stores the
 * symbol id in _controls.Index and the parent id in _controls.Height, builds the controls, then
 * LoadSymbol fills them, where an Index below 1 means a new record. In read-only mode, which
 * _controls.Visible flags, SaveButton_Click only changes the broker cost link. Otherwise it
 * inserts or updates the record and queues related updates inside one POTransaction, then deletes
 * cached files and closes with OK. ShowChainButton_Click builds an OptionsSymbol from the current
 * field values and asks a connected data feed for an option chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using FormsCommon = SymbolManager2.Resources.Forms.Common;
using SecuritiesCommon = SymbolManager2.Resources.NewSecurities.Common;

namespace SecurityGrid
{
    /// <summary>
    /// Modal Metro dialog. A caller reads Id after DialogResult.OK to learn which record was saved,
    /// including a newly inserted one.
    /// </summary>
    internal sealed class SymbolEditForm : MetroForm
    {
        private Label labelSymbol;
        private ComboBoxEx comboBrokerCosts;
        private Label labelChainStyle;
        private ComboBoxEx comboChainStyle;
        private Label labelAdvSymbol;
        private Label labelAdvMarket;
        private Label labelMonths;
        private TextBoxX textAdvMarket;
        private IntegerInput inputMonths;
        private Label labelHint;
        private StyleManagerAmbient styleManagerAmbient;
        /// <summary>
        /// Holds the shared controls and the form's working ids. Index is the symbol id, or -1 for
        /// a new record. Height is the parent id given to the constructor. Width is the broker cost
        /// id found at load time, or -1 if none was found. Visible carries the read-only flag.
        /// </summary>
        private ComboBoxHelper.SettingsPanelControls _controls;

        /// <summary>
        /// After a successful insert this is the id taken from LastInsertedId. After a failed save
        /// it is restored to its value from before the save, so it stays below 1 for a record that
        /// was never stored.
        /// </summary>
        public int Id
        {
            get
            {
                return _controls.Index;
            }
        }

        public SymbolEditForm(int symbolId, int brokerId, string caption, bool readOnly)
        {
            // _controls must exist before InitializeComponent runs, because that method stores the
            // created controls in it.
            _controls = new ComboBoxHelper.SettingsPanelControls();
            _controls.Index = -1;
            _controls.Height = -1;
            _controls.Width = -1;
            InitializeComponent();
            // The window icon is loaded from a file under the application base directory, so a
            // missing file makes the Icon constructor throw here.
            Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(StringHelpers), 1750130654), PurchaseOrderPanel.ReadTableString(brokerId, 4, typeof(LegendLoader.ItemRow), 1009689206)));
            _controls.Label1.Text = caption;
            _controls.Index = symbolId;
            _controls.Height = brokerId;
            MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
            // The red channel of the theme canvas colour decides whether the canvas counts as
            // light. For example, R = 240 gives black hint text, while R = 40 gives the pale
            // yellow (255, 255, 192).
            labelHint.ForeColor = colorParameters.CanvasColor.R > 127 ? Color.Black : Color.FromArgb(255, 255, 192);
            _controls.TextBox1.Text = string.Empty;
            // The chain styles are loaded before LoadSymbol so that a stored style index can be
            // range-checked against Items.Count.
            LoadChainStyles();
            _controls.TextBox2.Text = string.Empty;
            textAdvMarket.Text = string.Empty;
            // These are the defaults for a new record, or for one whose stored month count is
            // missing or below 1. Unchecked means "no month count" and is saved as -1.
            inputMonths.Value = 6;
            inputMonths.LockUpdateChecked = false;
            // The broker costs must be filled before LoadSymbol, which selects the loaded cost id
            // with SelectItemByValue.
            ComboBoxHelper.FillFromDatabase(comboBrokerCosts);
            LoadSymbol();
            // In read-only mode the broker cost combo is the only editable input left, and
            // SaveButton_Click then writes only that choice.
            _controls.Visible = readOnly;
            _controls.TextBox1.Enabled = !readOnly;
            comboChainStyle.Enabled = !readOnly;
            _controls.TextBox2.Enabled = !readOnly;
            textAdvMarket.Enabled = !readOnly;
            inputMonths.Enabled = !readOnly;
        }

        /// <summary>
        /// Fills the chain style combo with three fixed names and selects index 0, so SelectedIndex
        /// is never -1 afterwards. The drop-down is widened when any name is wider than the combo.
        /// Errors are only logged, and EndUpdate always runs.
        /// </summary>
        private void LoadChainStyles()
        {
            string[] styles = new string[]
            {
                SecuritiesCommon.FirstChainStyleName(),
                SecuritiesCommon.SecondChainStyleName(),
                SecuritiesCommon.ThirdChainStyleName()
            };
            comboChainStyle.BeginUpdate();
            try
            {
                int maxWidth = 0;
                comboChainStyle.Items.Clear();
                for (int i = 0; i < styles.Length; i++)
                {
                    string style = styles[i];
                    comboChainStyle.Items.Add(style);
                    // The width is measured with the form's Font. The combo may draw with a
                    // different font, so the result is an estimate.
                    Size size = TextRenderer.MeasureText(style, Font);
                    maxWidth = Math.Max(maxWidth, size.Width);
                }
                comboChainStyle.DropDownWidth = comboChainStyle.Width;
                if (maxWidth > comboChainStyle.Width)
                {
                    // The extra width leaves room for a scrollbar plus 8 pixels of padding. For
                    // example, with a combo 120 wide, a widest name of 150 and a scrollbar of 17,
                    // the drop-down becomes 175. If the widest name is 100, the drop-down keeps
                    // 120.
                    comboChainStyle.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
                }
                if (comboChainStyle.Items.Count > 0)
                {
                    comboChainStyle.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                comboChainStyle.EndUpdate();
            }
        }

        /// <summary>
        /// Reads the stored values for Index into the controls. A new record (Index below 1) and a
        /// missing or closed connection leave the constructor defaults in place. Any database
        /// exception here propagates out of the constructor.
        /// </summary>
        private void LoadSymbol()
        {
            if (_controls.Index < 1)
                return;
            if (ConnectionHolder.Connection2 == null)
                return;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            // Width is reset so that the fallback at the end of this method can tell whether the
            // first query found a cost id.
            _controls.Width = -1;
            // The first query looks up a broker cost id for the parent id and the current user.
            // Column 0 of the first row becomes Width, and no row leaves it at -1.
            using (MySqlCommand command = new MySqlCommand(CommissionForm.DecodeText(16, '\u001A', 659076541, 2), ConnectionHolder.Connection2))
            {
                MySqlParameter brokerParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(11, 0, typeof(ConnectionHolder), 1009689094), MySqlDbType.Int32);
                brokerParameter.Value = _controls.Height;
                command.Parameters.Add(brokerParameter);
                MySqlParameter userParameter = new MySqlParameter(LegendForm.DecodeString(174625495, 3, null), MySqlDbType.Int32);
                userParameter.Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(userParameter);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        _controls.Width = reader.GetInt32(0);
                        reader.Close();
                    }
                }
            }

            // The second query reads the symbol row by Index. Column 3 is read without a null
            // check, while columns 4 to 7 are optional and keep their defaults when null.
            using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174626809, 4, null), ConnectionHolder.Connection2))
            {
                MySqlParameter symbolParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(4, null, typeof(StyleRegistry), 1750130644), MySqlDbType.Int32);
                symbolParameter.Value = _controls.Index;
                command.Parameters.Add(symbolParameter);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        _controls.TextBox1.Text = reader.GetString(3);
                        if (!reader.IsDBNull(4))
                        {
                            _controls.TextBox2.Text = reader.GetString(4);
                        }
                        if (!reader.IsDBNull(5))
                        {
                            textAdvMarket.Text = reader.GetString(5);
                        }
                        if (!reader.IsDBNull(6))
                        {
                            int months = reader.GetInt32(6);
                            // Any value of 1 or more is taken as set and checks the box. A value
                            // of 0 or below, including the -1 written by a save with the box
                            // unchecked, falls back to 6 with the box unchecked.
                            if (months >= 1)
                            {
                                inputMonths.Value = months;
                                inputMonths.LockUpdateChecked = true;
                            }
                            else
                            {
                                inputMonths.Value = 6;
                                inputMonths.LockUpdateChecked = false;
                            }
                        }
                        if (!reader.IsDBNull(7))
                        {
                            int chainStyle = reader.GetInt32(7);
                            // An out-of-range stored style, such as 5 with three items, is
                            // ignored, and the combo keeps index 0.
                            if (chainStyle >= 0 && chainStyle < comboChainStyle.Items.Count)
                            {
                                comboChainStyle.SelectedIndex = chainStyle;
                            }
                        }
                        // The symbol row's column 8 is used as the cost id only when the first
                        // query found none.
                        if (_controls.Width < 0)
                        {
                            _controls.Width = reader.GetInt32(8);
                        }
                        ComboBoxHelper.SelectItemByValue(comboBrokerCosts, _controls.Width);
                    }
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Handles Save in two modes. In read-only mode it only relinks the broker cost. Otherwise
        /// it validates the symbol text and writes the record. Each failure path returns without
        /// closing, so the user can retry. Every database failure is rolled back, logged and shown
        /// in an error dialog.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Without a parent id (Height below 1), nothing can be saved and the click does
            // nothing.
            if (_controls.Height < 1)
                return;
            if (ConnectionHolder.Connection2 == null)
                return;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            if (_controls.Visible)
            {
                int brokerCostId = ComboBoxHelper.GetSelectedValue(comboBrokerCosts);
                // No valid cost selection, meaning an id below 1, aborts silently and leaves the
                // dialog open.
                if (brokerCostId < 1)
                    return;
                // An unchanged cost closes with OK without touching the database. Only a different
                // selection runs the two commands.
                if (brokerCostId != _controls.Width)
                {
                    bool committed = false;
                    using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
                    {
                        try
                        {
                            // Both commands use the parent id and the current user, and the second
                            // also takes the new cost id. They run in one transaction, so either
                            // both writes are kept or neither is.
                            using (MySqlCommand command = new MySqlCommand(PurchaseOrderPanel.ReadTableString(13, 0, typeof(SymbolManager2.Properties.Settings), 1009689983), ConnectionHolder.Connection2))
                            {
                                MySqlParameter brokerParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(3, 1, typeof(SymbolManager2.DataManagerExt), 1009689095), MySqlDbType.Int32);
                                brokerParameter.Value = _controls.Height;
                                command.Parameters.Add(brokerParameter);
                                MySqlParameter userParameter = new MySqlParameter(LegendForm.DecodeString(174625494, 2, null), MySqlDbType.Int32);
                                userParameter.Value = UserInfo.SymbolManagerID;
                                command.Parameters.Add(userParameter);
                                command.ExecuteNonQuery();
                            }
                            using (MySqlCommand command = new MySqlCommand(CommissionForm.DecodeText(2, 'Ì', 659076398, 8), ConnectionHolder.Connection2))
                            {
                                MySqlParameter brokerParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(7, 6, typeof(SymbolSelectionForm.ExpirySortCache), 1009689088), MySqlDbType.Int32);
                                brokerParameter.Value = _controls.Height;
                                command.Parameters.Add(brokerParameter);
                                MySqlParameter userParameter = new MySqlParameter(LegendForm.DecodeString(174625494, 2, null), MySqlDbType.Int32);
                                userParameter.Value = UserInfo.SymbolManagerID;
                                command.Parameters.Add(userParameter);
                                MySqlParameter costParameter = new MySqlParameter(CommissionForm.DecodeText(14, 'Ò', 659077027, 3), MySqlDbType.Int32);
                                costParameter.Value = brokerCostId;
                                command.Parameters.Add(costParameter);
                                command.ExecuteNonQuery();
                            }
                            transaction.Commit();
                            committed = true;
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            Logger.SymbolManager.Error(ex);
                            beeDialogs.ShowTaskError(FormsCommon.MessageCaption(), string.Format(SecuritiesCommon.ErrorMessageFormat(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                        }
                    }
                    // After a rollback the dialog stays open, so DialogResult is only OK once the
                    // change has been committed.
                    if (!committed)
                        return;
                }
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // The symbol text is the only required field. An empty value moves focus there instead
            // of saving.
            if (string.IsNullOrEmpty(_controls.TextBox1.Text))
            {
                _controls.TextBox1.Focus();
                return;
            }

            // Empty optional text is passed as null rather than as an empty string. The month
            // count is -1 unless its check box is ticked, which LoadSymbol later reads back as
            // "not set".
            object advancedSymbol = null;
            object advancedMarket = null;
            object months = -1;
            if (!string.IsNullOrEmpty(_controls.TextBox2.Text))
            {
                advancedSymbol = _controls.TextBox2.Text;
            }
            if (!string.IsNullOrEmpty(textAdvMarket.Text))
            {
                advancedMarket = textAdvMarket.Text;
            }
            if (inputMonths.LockUpdateChecked)
            {
                months = inputMonths.Value;
            }

            bool saved = false;
            // The previous Index is kept so that a failed insert can undo the id assigned from
            // LastInsertedId. After a rollback the next attempt inserts again instead of updating
            // an id that no longer exists.
            int previousIndex = _controls.Index;
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    // InsertSymbol sets Index from LastInsertedId, which AddOptionEntry uses
                    // after the commit.
                    if (_controls.Index >= 1)
                    {
                        UpdateSymbol(advancedSymbol, advancedMarket, months);
                    }
                    else
                    {
                        InsertSymbol(advancedSymbol, advancedMarket, months);
                    }
                    // The related update rows are written before Commit inside the same
                    // transaction, so they are kept or discarded together with the symbol write.
                    QueueRelatedUpdates();
                    transaction.Commit();
                    saved = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    _controls.Index = previousIndex;
                    Logger.SymbolManager.Error(ex);
                    beeDialogs.ShowTaskError(FormsCommon.MessageCaption(), string.Format(SecuritiesCommon.ErrorMessageFormat(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
                }
            }
            if (!saved)
                return;

            // Only a record that was new before this save is added to BrokerGridPanel, using the
            // parent id and the newly assigned Index.
            if (previousIndex < 1)
                BrokerGridPanel.AddOptionEntry(BrokerGridPanel.BrokersColumns.IW, _controls.Height, _controls.Index);
            // Cached files for the parent's related ids are deleted only after a successful
            // commit.
            ClearCachedFiles();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Inserts a new symbol row for the current user and parent id from the current control
        /// values. It then stores the generated id in Index. Exceptions are not caught here, so the
        /// caller's transaction can roll back.
        /// </summary>
        private void InsertSymbol(object advancedSymbol, object advancedMarket, object months)
        {
            using (MySqlCommand command = new MySqlCommand(SymbolManager2.Resources.Forms.FormSectors.DecodeText(1, null, typeof(OptionChainForm), 1750128989), ConnectionHolder.Connection2))
            {
                MySqlParameter userParameter = new MySqlParameter(LegendForm.DecodeString(174625489, 5, null), MySqlDbType.Int32);
                userParameter.Value = UserInfo.SymbolManagerID;
                command.Parameters.Add(userParameter);

                MySqlParameter brokerParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(5, 1, typeof(SymbolEditorForm), 1009689095), MySqlDbType.Int32);
                brokerParameter.Value = _controls.Height;
                command.Parameters.Add(brokerParameter);

                MySqlParameter symbolParameter = new MySqlParameter(LegendForm.DecodeStringAlt(9L, 19, 4, 1476781021), MySqlDbType.String);
                symbolParameter.Value = _controls.TextBox1.Text;
                command.Parameters.Add(symbolParameter);

                MySqlParameter advancedSymbolParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(2, null, typeof(OptionChainForm2.LoadContext), 1750128729), MySqlDbType.String);
                advancedSymbolParameter.Value = advancedSymbol;
                command.Parameters.Add(advancedSymbolParameter);

                MySqlParameter advancedMarketParameter = new MySqlParameter(CommissionForm.DecodeText(16, '\u008D', 659076259, 0), MySqlDbType.String);
                advancedMarketParameter.Value = advancedMarket;
                command.Parameters.Add(advancedMarketParameter);

                MySqlParameter monthsParameter = new MySqlParameter(BrokersForm.DecodeLookupString(3, 509996325, null), MySqlDbType.Double);
                monthsParameter.Value = months;
                command.Parameters.Add(monthsParameter);

                MySqlParameter styleParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(7, null, typeof(SymbolSelectionForm.Holder), 1750128718), MySqlDbType.String);
                // This is the combo position (0 to 2 after LoadChainStyles), not the displayed
                // text. LoadSymbol restores it by the same index.
                styleParameter.Value = comboChainStyle.SelectedIndex;
                command.Parameters.Add(styleParameter);

                MySqlParameter costParameter = new MySqlParameter(CommissionForm.DecodeText(29, '~', 659077031, 7), MySqlDbType.Int32);
                costParameter.Value = ComboBoxHelper.GetSelectedValue(comboBrokerCosts);
                command.Parameters.Add(costParameter);

                command.ExecuteNonQuery();
                // LastInsertedId is a long. The cast to int assumes the generated id fits in an
                // int.
                _controls.Index = (int)command.LastInsertedId;
            }
        }

        /// <summary>
        /// Updates the existing row identified by Index with the same field values that
        /// InsertSymbol writes, apart from user and parent. Exceptions propagate to the caller's
        /// transaction handling.
        /// </summary>
        private void UpdateSymbol(object advancedSymbol, object advancedMarket, object months)
        {
            using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174626599, 2, null), ConnectionHolder.Connection2))
            {
                MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(BrokerGridPanel), 1750130646), MySqlDbType.Int32);
                idParameter.Value = _controls.Index;
                command.Parameters.Add(idParameter);

                MySqlParameter symbolParameter = new MySqlParameter(LegendForm.DecodeStringAlt(0L, 12, 4, 1476781021), MySqlDbType.String);
                symbolParameter.Value = _controls.TextBox1.Text;
                command.Parameters.Add(symbolParameter);

                MySqlParameter advancedSymbolParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(SymbolManager2.Editors.FormIBContractID.Holder), 1750128733), MySqlDbType.String);
                advancedSymbolParameter.Value = advancedSymbol;
                command.Parameters.Add(advancedSymbolParameter);

                MySqlParameter advancedMarketParameter = new MySqlParameter(CommissionForm.DecodeText(26, 'à', 659076260, 7), MySqlDbType.String);
                advancedMarketParameter.Value = advancedMarket;
                command.Parameters.Add(advancedMarketParameter);

                MySqlParameter monthsParameter = new MySqlParameter(BrokersForm.DecodeLookupString(6, 509996320, null), MySqlDbType.Double);
                monthsParameter.Value = months;
                command.Parameters.Add(monthsParameter);

                MySqlParameter styleParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(2, null, typeof(LogCategories), 1750128715), MySqlDbType.String);
                styleParameter.Value = comboChainStyle.SelectedIndex;
                command.Parameters.Add(styleParameter);

                MySqlParameter costParameter = new MySqlParameter(CommissionForm.DecodeText(26, 'Ü', 659077026, 2), MySqlDbType.Int32);
                costParameter.Value = ComboBoxHelper.GetSelectedValue(comboBrokerCosts);
                command.Parameters.Add(costParameter);

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes one row per id related to the parent id. Every row gets the same fixed kind and
        /// source values and a single UTC timestamp taken before the loop. With no related ids
        /// (null or empty), nothing is written.
        /// </summary>
        private void QueueRelatedUpdates()
        {
            HashSet<int> ids = DataGridPanel.LoadRelatedIds(_controls.Height);
            if (ids == null || ids.Count < 1)
                return;

            using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeString(174625678, 7, null), ConnectionHolder.Connection2))
            {
                // The id parameter is created first but added last. Its value is the only thing
                // that changes per execution.
                MySqlParameter idParameter = new MySqlParameter(LegendForm.DecodeStringAlt(15L, 21, 6, 1476781054), MySqlDbType.Int32);

                MySqlParameter kindParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(10, 5, typeof(OptionChainForm2), 1009689238), MySqlDbType.String);
                kindParameter.Value = LegendForm.DecodeStringAlt(14L, 18, 3, 1476780856);
                command.Parameters.Add(kindParameter);

                MySqlParameter sourceParameter = new MySqlParameter(CommissionForm.DecodeText(8, '©', 659077041, 2), MySqlDbType.String);
                sourceParameter.Value = BrokersForm.DecodeLookupString(0, 509996516, null);
                command.Parameters.Add(sourceParameter);

                MySqlParameter dateParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(7, 3, typeof(ReaderColumnTypeC), 1009689246), MySqlDbType.DateTime);
                dateParameter.Value = DateTime.UtcNow;
                command.Parameters.Add(dateParameter);

                command.Parameters.Add(idParameter);

                // One prepared command is reused with a new id value each pass. For example, three
                // related ids mean three ExecuteNonQuery calls, all with the same timestamp.
                foreach (int id in ids)
                {
                    idParameter.Value = id;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Downloads and shows an option chain built from the form's current, possibly unsaved,
        /// values. Any missing data feed, selection or chain ends with a message box instead of an
        /// exception.
        /// </summary>
        private void ShowChainButton_Click(object sender, EventArgs e)
        {
            if (ConnectionHolder.Connection2 == null)
                return;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            IDataFeed feed;
            if (!DataManager.ConnectedDataFeeds.TryGetValue(LegendForm.DecodeStringAlt(6L, 9, 4, 1476780863), out feed))
            {
                feed = null;
            }
            // When no feed is connected, the user gets a modal chance to connect one, and the
            // dictionary is checked again afterwards.
            if (feed == null)
            {
                using (SymbolManager2.Forms.FrmConnectDataFeed connectForm = new SymbolManager2.Forms.FrmConnectDataFeed())
                {
                    connectForm.ShowDialog();
                }
            }

            if (!DataManager.ConnectedDataFeeds.TryGetValue(LegendForm.DecodeStringAlt(2L, 31, 0, 1476780859), out feed))
            {
                feed = null;
            }
            if (feed == null)
            {
                beeDialogs.ShowTaskMessage(FormsCommon.MessageCaption(), FormsCommon.NoDataFeedMessage(), true, null);
                return;
            }

            // The cost id comes from the combo's current selection, not from the stored Width.
            OptionsSymbol optionsSymbol = new OptionsSymbol() { BrokerCostsID = ComboBoxHelper.GetSelectedValue(comboBrokerCosts) };
            int underlyingId = -1;
            int exerciseStyle = -1;
            int calcMethod = -1;

            // Reads contract details for the parent id. With no row, underlyingId stays -1 and the
            // style and method are left at their OptionsSymbol defaults.
            using (MySqlCommand command = new MySqlCommand(LegendForm.DecodeStringAlt(8L, 26, 1, 1476780367), ConnectionHolder.Connection2))
            {
                MySqlParameter brokerParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(WizardForm), 1750130646), MySqlDbType.Int32);
                brokerParameter.Value = _controls.Height;
                command.Parameters.Add(brokerParameter);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        underlyingId = reader.GetInt32(2);
                        optionsSymbol.PointValue = reader.GetDouble(4);
                        optionsSymbol.LotSize = reader.GetDouble(5);
                        exerciseStyle = reader.GetInt32(6);
                        calcMethod = reader.GetInt32(7);
                        optionsSymbol.TickID = reader.GetInt32(10);
                    }
                    reader.Close();
                }
            }

            // Stored exercise style 0 maps to American and 1 to European. Any other value leaves
            // Style unchanged.
            if (exerciseStyle == 0)
            {
                optionsSymbol.Style = OptionClass.American;
            }
            else if (exerciseStyle == 1)
            {
                optionsSymbol.Style = OptionClass.European;
            }

            // Stored calculation methods 0 to 5 map in order to the six methods below. Other
            // values, including the -1 used when no row was read, leave Method unchanged.
            switch (calcMethod)
            {
                case 0:
                    optionsSymbol.Method = OptionCalcMethod.BlackScholes;
                    break;
                case 1:
                    optionsSymbol.Method = OptionCalcMethod.Binomial;
                    break;
                case 2:
                    optionsSymbol.Method = OptionCalcMethod.Trinomial;
                    break;
                case 3:
                    optionsSymbol.Method = OptionCalcMethod.Bjerksund;
                    break;
                case 4:
                    optionsSymbol.Method = OptionCalcMethod.BaroneAdesiWhaley;
                    break;
                case 5:
                    optionsSymbol.Method = OptionCalcMethod.MonteCarlo;
                    break;
            }

            optionsSymbol.IW_Symbol = _controls.TextBox1.Text;
            optionsSymbol.IW_AdvSearchSymbol = _controls.TextBox2.Text;
            optionsSymbol.IW_AdvSearchMarket = textAdvMarket.Text;
            // This applies the same rule as Save, where an unchecked month box means -1.
            int months = -1;
            if (inputMonths.LockUpdateChecked)
            {
                months = inputMonths.Value;
            }
            optionsSymbol.IW_AdvSearchNumMonths = months;
            optionsSymbol.IW_OptChainStyles = comboChainStyle.SelectedIndex;

            List<BrokerOrderParameters> accounts = feed.GetAllAccounts();
            // The first account is used, or null when the feed returns no list or an empty one.
            BrokerOrderParameters account = accounts == null ? null : accounts.FirstOrDefault();
            SymbolSelection selection = feed.GetSymbolSelectionFromSymbolManagerID(underlyingId, account);
            if (selection == null)
            {
                beeDialogs.ShowTaskMessage(FormsCommon.MessageCaption(), FormsCommon.NoOptionChainMessage(), true, null);
                return;
            }

            selection.OptionsData = optionsSymbol;
            OptionChain chain = null;
            // The form is disabled and a wait cursor is shown before the blocking download on the
            // UI thread. DoEvents lets that change repaint first. The finally block restores both
            // whether or not the download throws.
            Enabled = false;
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {
                chain = feed.GetOptionChain(selection, OptionsChainDownloadFlags.Calls | OptionsChainDownloadFlags.Puts, null);
            }
            catch (Exception ex)
            {
                // Download errors are only logged. The chain then stays null and the user sees the
                // same "no chain" message as for an empty result.
                Logger.SymbolManager.Error(ex);
            }
            finally
            {
                Enabled = true;
                Cursor = Cursors.Default;
            }

            if (chain == null)
            {
                beeDialogs.ShowTaskMessage(FormsCommon.MessageCaption(), FormsCommon.NoOptionChainMessage(), true, null);
                return;
            }

            // The chain form is modal and is disposed when it closes.
            using (OptionChainForm chainForm = new OptionChainForm(chain))
            {
                chainForm.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes cached files named by symbol id from a fixed folder under the application data
        /// folder. With onlyThis it deletes only the file for id. Otherwise it deletes the files
        /// for the ids that LoadRelatedIds returns for id. An id below 1, a missing or closed
        /// connection, or a null id set deletes nothing.
        /// </summary>
        internal static void DeleteCachedFiles(int id, bool onlyThis = false)
        {
            if (id < 1)
                return;
            if (ConnectionHolder.Connection2 == null)
                return;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return;

            string folder = Path.Combine(PurchaseOrderPanel.GetAppDataFolder(1021, 'Ω'), SymbolManager2.Resources.Forms.FormSectors.DecodeText(1, null, typeof(FuturesSymbolForm), 1750128764));
            folder = Path.Combine(folder, CommissionForm.DecodeText(9, '\u0096', 659076531, 2));
            // Creating the folder first makes the later File.Exists checks run against a folder
            // that exists.
            Directory.CreateDirectory(folder);

            HashSet<int> ids = new HashSet<int>();
            if (onlyThis)
            {
                ids.Add(id);
            }
            else
            {
                ids = DataGridPanel.LoadRelatedIds(id);
            }
            if (ids == null)
                return;

            foreach (int relatedId in ids)
            {
                // Each cache file name is the id's decimal text with no extension. For example, id
                // 42 maps to a file named "42" in the folder.
                string file = Path.Combine(folder, relatedId.ToString());
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Uses the parent id, so the cache files of every symbol related to the parent are
        /// removed, not just this record's.
        /// </summary>
        private void ClearCachedFiles()
        {
            DeleteCachedFiles(_controls.Height, false);
        }

        /// <summary>
        /// Runs one write for symbolId in its own transaction. A flag chooses between two command
        /// texts, and only the second one also takes the current user id. It returns true only when
        /// the write committed and affected at least one row. Errors are logged and return false
        /// without a message.
        /// </summary>
        public static bool InsertCacheRecord(int symbolId)
        {
            if (symbolId < 1)
                return false;
            if (ConnectionHolder.Connection2 == null)
                return false;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;

            string sql;
            MySqlParameter userParameter = null;
            bool committed = false;
            int affected = 0;
            if (FlagHelper.IsFlagEnabled(955, 899))
            {
                sql = BrokersForm.DecodeLookupString(8, 509996315, null);
            }
            else
            {
                sql = CommissionForm.DecodeText(3, 'î', 659076278, 7);
                userParameter = new MySqlParameter(LegendForm.DecodeString(174625491, 7, null), MySqlDbType.Int32);
                userParameter.Value = UserInfo.SymbolManagerID;
            }

            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection2))
                    {
                        MySqlParameter symbolParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(SymbolManager2.DataManagerExt), 1750130646), MySqlDbType.Int32);
                        symbolParameter.Value = symbolId;
                        command.Parameters.Add(symbolParameter);
                        if (userParameter != null)
                        {
                            command.Parameters.Add(userParameter);
                        }
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    committed = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            if (!committed)
                return false;
            return affected > 0;
        }

        /// <summary>
        /// A missing connection returns false, a new record (id below 1) counts as owned, and the
        /// flag check grants ownership outright. Otherwise column 0 of the row for symbolId must
        /// equal the current user id. When no row is found, ownerId stays -1.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int symbolId)
        {
            if (ConnectionHolder.Connection2 == null)
                return false;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;
            if (symbolId < 1)
                return true;
            if (FlagHelper.IsFlagEnabled(141, 181))
                return true;

            int ownerId = -1;
            using (MySqlCommand command = new MySqlCommand(CommissionForm.DecodeText(4, '(', 659076333, 4), ConnectionHolder.Connection2))
            {
                MySqlParameter symbolParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(7, null, typeof(BrokerGridPanel.IndexFilter), 1750130647), MySqlDbType.Int32);
                symbolParameter.Value = symbolId;
                command.Parameters.Add(symbolParameter);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        ownerId = reader.GetInt32(0);
                    }
                    reader.Close();
                }
            }
            return ownerId == UserInfo.SymbolManagerID;
        }

        /// <summary>
        /// Writes a record for symbolId owned by userId, or by the current user when userId is
        /// below 1. For example, -1 uses SymbolManagerID and 42 uses 42. When the flag is enabled
        /// it returns false without writing. It returns true only when the write committed and
        /// affected at least one row.
        /// </summary>
        public static bool SaveSymbolRecord(int symbolId, int userId = -1)
        {
            if (symbolId < 1)
                return false;
            if (ConnectionHolder.Connection2 == null)
                return false;
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;
            if (FlagHelper.IsFlagEnabled(198, 254))
                return false;

            bool committed = false;
            int affected = 0;
            int ownerId = userId >= 1 ? userId : UserInfo.SymbolManagerID;

            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    using (MySqlCommand command = new MySqlCommand(PurchaseOrderPanel.ReadTableString(symbolId, 5, typeof(CommissionForm.DialogState), 1009690065), ConnectionHolder.Connection2))
                    {
                        MySqlParameter symbolParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.DecodeText(4, null, typeof(SymbolManager2.Resources.Forms.FormCategories), 1750130644), MySqlDbType.Int32);
                        symbolParameter.Value = symbolId;
                        command.Parameters.Add(symbolParameter);
                        MySqlParameter ownerParameter = new MySqlParameter(LegendForm.DecodeString(174625494, 2, null), MySqlDbType.Int32);
                        ownerParameter.Value = ownerId;
                        command.Parameters.Add(ownerParameter);
                        affected = command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    committed = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    Logger.SymbolManager.Error(ex);
                }
            }
            if (!committed)
                return false;
            return affected > 0;
        }

        /// <summary>
        /// Disposes the component container, which owns styleManagerAmbient, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _controls.Components != null)
            {
                _controls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out all controls in a table grid by column and row. Labels sit in column
        /// 1 and inputs in column 3, each spanning two columns. The buttons sit on row 10: Button3
        /// opens the chain, Button1 saves, and Button2 closes through DialogResult.Cancel without a
        /// handler. inputMonths allows 1 to 240, and its check box (LockUpdateChecked) is what load
        /// and save treat as "months set".
        /// </summary>
        private void InitializeComponent()
        {
            _controls.Components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolEditForm));
            _controls.Panel = new PanelEx();
            _controls.LayoutPanel = new beeTableLayoutPanel();
            _controls.Label1 = new Label();
            labelSymbol = new Label();
            _controls.Label2 = new Label();
            _controls.TextBox1 = new TextBoxX();
            comboBrokerCosts = new ComboBoxEx();
            _controls.Button1 = new ButtonX();
            _controls.Button2 = new ButtonX();
            labelChainStyle = new Label();
            comboChainStyle = new ComboBoxEx();
            labelAdvSymbol = new Label();
            labelAdvMarket = new Label();
            labelMonths = new Label();
            _controls.TextBox2 = new TextBoxX();
            textAdvMarket = new TextBoxX();
            inputMonths = new IntegerInput();
            labelHint = new Label();
            _controls.Button3 = new ButtonX();
            styleManagerAmbient = new StyleManagerAmbient(_controls.Components);
            _controls.Panel.SuspendLayout();
            _controls.LayoutPanel.SuspendLayout();
            ((ISupportInitialize)inputMonths).BeginInit();
            SuspendLayout();

            _controls.Panel.CanvasColor = Color.Empty;
            _controls.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            _controls.Panel.Controls.Add(_controls.LayoutPanel);
            _controls.Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(_controls.Panel, LegendForm.DecodeString(174625195, 6, null));
            _controls.Panel.Name = LegendForm.DecodeString(174625194, 7, null);
            _controls.Panel.Style.Alignment = StringAlignment.Center;
            _controls.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            _controls.Panel.Style.Border = eBorderType.SingleLine;
            _controls.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            _controls.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            _controls.Panel.Style.GradientAngle = 90;

            resources.ApplyResources(_controls.LayoutPanel, LegendForm.DecodeString(174624992, 4, null));
            _controls.LayoutPanel.Controls.Add(_controls.Label1, 1, 1);
            _controls.LayoutPanel.Controls.Add(labelSymbol, 1, 2);
            _controls.LayoutPanel.Controls.Add(_controls.Label2, 1, 7);
            _controls.LayoutPanel.Controls.Add(_controls.TextBox1, 3, 2);
            _controls.LayoutPanel.Controls.Add(comboBrokerCosts, 3, 7);
            _controls.LayoutPanel.Controls.Add(_controls.Button1, 3, 10);
            _controls.LayoutPanel.Controls.Add(_controls.Button2, 4, 10);
            _controls.LayoutPanel.Controls.Add(labelChainStyle, 1, 3);
            _controls.LayoutPanel.Controls.Add(comboChainStyle, 3, 3);
            _controls.LayoutPanel.Controls.Add(labelAdvSymbol, 1, 4);
            _controls.LayoutPanel.Controls.Add(labelAdvMarket, 1, 5);
            _controls.LayoutPanel.Controls.Add(labelMonths, 1, 6);
            _controls.LayoutPanel.Controls.Add(_controls.TextBox2, 3, 4);
            _controls.LayoutPanel.Controls.Add(textAdvMarket, 3, 5);
            _controls.LayoutPanel.Controls.Add(inputMonths, 3, 6);
            _controls.LayoutPanel.Controls.Add(labelHint, 3, 8);
            _controls.LayoutPanel.Controls.Add(_controls.Button3, 1, 10);
            _controls.LayoutPanel.Name = LegendForm.DecodeString(174624995, 7, null);

            resources.ApplyResources(_controls.Label1, LegendForm.DecodeString(174625556, 6, null));
            _controls.LayoutPanel.SetColumnSpan(_controls.Label1, 4);
            _controls.Label1.Name = LegendForm.DecodeString(174625556, 6, null);

            resources.ApplyResources(labelSymbol, SymbolManager2.Resources.Forms.FormSectors.DecodeText(7, null, typeof(SymbolManager2.Properties.Resources), 1750130412));
            _controls.LayoutPanel.SetColumnSpan(labelSymbol, 2);
            labelSymbol.Name = SymbolManager2.Resources.Forms.FormSectors.DecodeText(7, null, typeof(OptionChainForm2.DownloadWorker), 1750130412);

            resources.ApplyResources(_controls.Label2, CommissionForm.DecodeText(5, '\u001C', 659077094, 4));
            _controls.LayoutPanel.SetColumnSpan(_controls.Label2, 2);
            _controls.Label2.Name = CommissionForm.DecodeText(30, '¬', 659077089, 3);

            _controls.TextBox1.BackColor = Color.White;
            _controls.TextBox1.Border.Class = PurchaseOrderPanel.ReadTableString(3, 6, typeof(IntTable), 1009689261);
            _controls.TextBox1.Border.CornerType = eCornerType.Square;
            _controls.LayoutPanel.SetColumnSpan(_controls.TextBox1, 2);
            _controls.TextBox1.DisabledBackColor = Color.White;
            resources.ApplyResources(_controls.TextBox1, CommissionForm.DecodeText(4, 'Ð', 659076906, 5));
            _controls.TextBox1.ForeColor = Color.Black;
            _controls.TextBox1.Name = CommissionForm.DecodeText(24, 'ï', 659076909, 2);
            _controls.TextBox1.PreventEnterBeep = true;

            _controls.LayoutPanel.SetColumnSpan(comboBrokerCosts, 2);
            comboBrokerCosts.DisplayMember = SymbolManager2.Resources.Forms.FormSectors.DecodeText(8, null, typeof(SymbolManager2.Resources.Forms.FormCategories), 1750130407);
            resources.ApplyResources(comboBrokerCosts, BrokersForm.DecodeLookupString(6, 509995517, null));
            comboBrokerCosts.DrawMode = DrawMode.OwnerDrawFixed;
            comboBrokerCosts.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBrokerCosts.ForeColor = Color.Black;
            comboBrokerCosts.FormattingEnabled = true;
            comboBrokerCosts.Name = BrokersForm.DecodeLookupString(8, 509995507, null);
            comboBrokerCosts.Style = eDotNetBarStyle.StyleManagerControlled;

            _controls.Button1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_controls.Button1, SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(ComboBoxHelper), 1750130113));
            _controls.Button1.Name = SymbolManager2.Resources.Forms.FormSectors.DecodeText(8, null, typeof(StringHelpers.Holder), 1750130127);
            _controls.Button1.Style = eDotNetBarStyle.StyleManagerControlled;
            _controls.Button1.Click += new EventHandler(SaveButton_Click);

            _controls.Button2.AccessibleRole = AccessibleRole.PushButton;
            _controls.Button2.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(_controls.Button2, PurchaseOrderPanel.ReadTableString(7, 4, typeof(SecuritiesPanel), 1009689279));
            _controls.Button2.Name = PurchaseOrderPanel.ReadTableString(3, 0, typeof(ColumnWidthHelper), 1009689275);
            _controls.Button2.Style = eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(labelChainStyle, LegendForm.DecodeString(174625622, 3, null));
            _controls.LayoutPanel.SetColumnSpan(labelChainStyle, 2);
            labelChainStyle.Name = LegendForm.DecodeString(174625621, 0, null);

            _controls.LayoutPanel.SetColumnSpan(comboChainStyle, 2);
            comboChainStyle.DisplayMember = SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(CommissionEditor), 1750130409);
            resources.ApplyResources(comboChainStyle, CommissionForm.DecodeText(1, 'ú', 659077092, 2));
            comboChainStyle.DrawMode = DrawMode.OwnerDrawFixed;
            comboChainStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            comboChainStyle.ForeColor = Color.Black;
            comboChainStyle.FormattingEnabled = true;
            comboChainStyle.Name = CommissionForm.DecodeText(13, '\u0082', 659077094, 0);
            comboChainStyle.Style = eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(labelAdvSymbol, LegendForm.DecodeStringAlt(6L, 18, 8, 1476781054));
            _controls.LayoutPanel.SetColumnSpan(labelAdvSymbol, 2);
            labelAdvSymbol.Name = LegendForm.DecodeStringAlt(9L, 5, 1, 1476781047);

            resources.ApplyResources(labelAdvMarket, LegendForm.DecodeStringAlt(7L, 23, 8, 1476780729));
            _controls.LayoutPanel.SetColumnSpan(labelAdvMarket, 2);
            labelAdvMarket.Name = LegendForm.DecodeStringAlt(12L, 17, 7, 1476780726);

            resources.ApplyResources(labelMonths, LegendForm.DecodeStringAlt(3L, 2, 1, 1476780761));
            _controls.LayoutPanel.SetColumnSpan(labelMonths, 2);
            labelMonths.Name = LegendForm.DecodeStringAlt(9L, 4, 8, 1476780752);

            _controls.TextBox2.BackColor = Color.White;
            _controls.TextBox2.Border.Class = PurchaseOrderPanel.ReadTableString(14, 5, typeof(BrokerGridPanel.IndexFilter), 1009689262);
            _controls.TextBox2.Border.CornerType = eCornerType.Square;
            _controls.LayoutPanel.SetColumnSpan(_controls.TextBox2, 2);
            _controls.TextBox2.DisabledBackColor = Color.White;
            resources.ApplyResources(_controls.TextBox2, LegendForm.DecodeStringAlt(8L, 5, 5, 1476780322));
            _controls.TextBox2.ForeColor = Color.Black;
            _controls.TextBox2.Name = LegendForm.DecodeStringAlt(7L, 15, 8, 1476780335);
            _controls.TextBox2.PreventEnterBeep = true;

            textAdvMarket.BackColor = Color.White;
            textAdvMarket.Border.Class = PurchaseOrderPanel.ReadTableString(1, 7, typeof(SymbolManager2.Forms.FrmConnectDataFeed.Holder), 1009689260);
            textAdvMarket.Border.CornerType = eCornerType.Square;
            _controls.LayoutPanel.SetColumnSpan(textAdvMarket, 2);
            textAdvMarket.DisabledBackColor = Color.White;
            resources.ApplyResources(textAdvMarket, BrokersForm.DecodeLookupString(8, 509996386, null));
            textAdvMarket.ForeColor = Color.Black;
            textAdvMarket.Name = BrokersForm.DecodeLookupString(8, 509996386, null);
            textAdvMarket.PreventEnterBeep = true;

            inputMonths.BackgroundStyle.Class = SymbolManager2.Resources.Forms.FormSectors.DecodeText(6, null, typeof(SymbolManager2.Resources.Forms.FormCurrencies), 1750129687);
            inputMonths.BackgroundStyle.CornerType = eCornerType.Square;
            inputMonths.ButtonFreeText.Shortcut = eShortcut.F2;
            _controls.LayoutPanel.SetColumnSpan(inputMonths, 2);
            resources.ApplyResources(inputMonths, PurchaseOrderPanel.ReadTableString(4, 8, typeof(ContractIdWizardForm), 1009689985));
            inputMonths.LockUpdateChecked = false;
            inputMonths.MaxValue = 240;
            inputMonths.MinValue = 1;
            inputMonths.Name = PurchaseOrderPanel.ReadTableString(6, 6, typeof(CharTable), 1009689999);
            inputMonths.ShowCheckBox = true;
            inputMonths.ShowUpDown = true;
            inputMonths.Value = 1;

            resources.ApplyResources(labelHint, BrokersForm.DecodeLookupString(4, 509996387, null));
            _controls.LayoutPanel.SetColumnSpan(labelHint, 2);
            styleManagerAmbient.SetEnableAmbientSettings(labelHint, eAmbientSettings.All);
            labelHint.Name = BrokersForm.DecodeLookupString(8, 509996399, null);

            _controls.Button3.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(_controls.Button3, BrokersForm.DecodeLookupString(2, 509996386, null));
            _controls.Button3.Name = BrokersForm.DecodeLookupString(3, 509996387, null);
            _controls.Button3.Style = eDotNetBarStyle.StyleManagerControlled;
            _controls.Button3.Click += new EventHandler(ShowChainButton_Click);

            resources.ApplyResources(this, LegendForm.DecodeString(174625572, 2, null));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_controls.Panel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = CommissionForm.DecodeText(30, 'p', 659076305, 7);
            _controls.Panel.ResumeLayout(false);
            _controls.LayoutPanel.ResumeLayout(false);
            _controls.LayoutPanel.PerformLayout();
            ((ISupportInitialize)inputMonths).EndInit();
            ResumeLayout(false);
        }
    }
}
