/*
 * A dialog for creating or editing a named record tied to a data feed and a broker, stored through
 * MySQL commands on AppSettings.ConnectionPrimary. The constructor fills the broker list and calls
 * LoadInfo, which reads the broker id and the name of an existing record. When IsReady is set,
 * btnSave_Click saves only a changed broker selection; otherwise it inserts or updates the name
 * and broker and writes a history row, each path inside a POTransaction. Two static helpers run
 * single-statement commands that report success only when the transaction commits and rows are
 * affected. Most of the trailing helpers act only when their key and check arguments match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.GridEditing
{
    internal sealed class SymbolEditForm2 : MetroForm
    {
        /// <summary>
        /// Data feed the record belongs to. It is -1 until the constructor assigns it, and
        /// btnSave_Click does nothing while it is below 1.
        /// </summary>
        private readonly int m_DataFeedID;
        /// <summary>
        /// Broker id as last read by LoadInfo, or -1 when none was found. The broker-only save
        /// compares the selection against it to skip unchanged writes.
        /// </summary>
        private int m_BrokerID;
        /// <summary>
        /// Id of the edited record. A value below 1 means a new record, so LoadInfo skips loading
        /// and btnSave_Click inserts instead of updating.
        /// </summary>
        private int m_CostID;
        private DevComponents.DotNetBar.Controls.TextBoxX textName;
        private ComboBoxEx comboxBroker;
        private ButtonX btnSave;
        private ButtonX btnCancel;
        private PanelEx Main;
        private beeTableLayoutPanel tableBody;
        private Label labelName;
        /// <summary>
        /// Holds the title and status labels and the IsReady flag. It must exist before
        /// InitializeComponent, which assigns its labels.
        /// </summary>
        private BrokerTransactionDialog.LabelHolder m_Params;

        /// <summary>
        /// Runs once before the type is first used, so the resolver is registered before any
        /// instance loads resources.
        /// </summary>
        static SymbolEditForm2()
        {
            FuturesSymbolDialog.RegisterResourceResolver();
        }

        public SymbolEditForm2(int id, int dataFeedId, string name, bool readOnly)
        {
            // Created first because InitializeComponent writes m_Params.TitleLabel and
            // StatusLabel, and a null holder would throw there.
            m_Params = new BrokerTransactionDialog.LabelHolder();
            m_DataFeedID = -1;
            m_BrokerID = -1;
            m_CostID = -1;
            InitializeComponent();
            Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(3, 4L, 1083098820), FormWizardCommissioni.DecodeString(235219372, '\u008B', 6)));
            m_Params.TitleLabel.Text = name;
            SetCostID(id);
            // Set before LoadInfo, whose first query is keyed on the data feed id.
            m_DataFeedID = dataFeedId;
            textName.Text = string.Empty;
            // The broker list is filled before LoadInfo so SelectItemByValue can find the stored
            // broker among the items.
            ComboBoxHelpers.FillComboBox(comboxBroker);
            LoadInfo();
            var _value = readOnly;
            // IsReady carries the readOnly flag. When it is true, the name box is disabled and
            // btnSave_Click saves only the broker selection.
            m_Params.IsReady = _value;
            textName.Enabled = !readOnly;
            new KeyHandlerBinder(new List<Control> { textName, comboxBroker }, btnSave, btnCancel);
        }

        /// <summary>
        /// Returns the record id as currently held. After a successful insert it is the id of the
        /// new row.
        /// </summary>
        public int EntityId()
        {
            return m_CostID;
        }

        private void SetCostID(int id)
        {
            m_CostID = id;
        }

        /// <summary>
        /// Reads an existing record in two queries. The first, keyed on the data feed id and a
        /// computed value, may supply the broker id. The second, keyed on the record id, supplies
        /// the name in column 0 and a fallback broker id in column 1. For example, if the first
        /// query returns no row, m_BrokerID stays -1 and the broker id from the second row is used.
        /// Nothing is read for a new record or a closed connection.
        /// </summary>
        private void LoadInfo()
        {
            if (EntityId() < 1 || AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open) { return; }

            m_BrokerID = -1;

            using (var cmd = new MySqlCommand(DataFeedForm.DecodeString(5, 5L, 1083098826), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 6L, 1083098795), MySqlDbType.Int32) { Value = m_DataFeedID });
                cmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219364, 'â', 1), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(583, 615) });

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        m_BrokerID = reader.GetInt32(0);
                    }

                    reader.Close();
                }
            }

            using (var cmd = new MySqlCommand(DataFeedForm.DecodeString(5, 2L, 1083098811), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(1, 6L, 1083098741), MySqlDbType.Int32) { Value = EntityId() });

                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        textName.Text = reader.GetString(0);
                        if(m_BrokerID < 0)
                        {
                            m_BrokerID = reader.GetInt32(1);
                        }

                        // Runs only when the record row exists; otherwise the combo keeps its
                        // default selection.
                        ComboBoxHelpers.SelectItemByValue(comboxBroker, m_BrokerID);
                    }

                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Has two paths. With IsReady set, only a changed broker is written before the dialog
        /// closes with OK, and an unchanged broker closes it without any write. Otherwise the name
        /// must be non-empty, and the record is inserted or updated and a history row written in
        /// one transaction. A new record is also added to BrokerGridPanel. Any failure is logged
        /// and shown to the user, and the dialog stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (m_DataFeedID < 1 || AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open) { return; }

            bool result = false;

            if (m_Params.IsReady)
            {
                var brokerId = ComboBoxHelpers.GetSelectedValue(comboxBroker);

                // A selection below 1 is treated as no broker, so the click is ignored and the
                // dialog stays open.
                if (brokerId < 1) { return; }

                if (brokerId != m_BrokerID)
                {
                    using (var transaction = new POTransaction(AppSettings.ConnectionPrimary))
                    {
                        try
                        {
                            // Both commands share one transaction, so the first statement is
                            // undone if the second fails.
                            using (var cmd = new MySqlCommand(MainForm2.DecodeString(null, 18, 1025423584, 3), AppSettings.ConnectionPrimary))
                            {
                                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 1L, 1083098789), MySqlDbType.Int32) { Value = m_DataFeedID });
                                cmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219361, '\u0014', 4), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(17, 49) });

                                cmd.ExecuteNonQuery();
                            }

                            using (var cmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('0', 0, 1185775142, null), AppSettings.ConnectionPrimary))
                            {
                                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 0L, 1083098797), MySqlDbType.Int32) { Value = m_DataFeedID });
                                cmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219367, 'Ú', 2), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                                cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 15, 1025423538, 3), MySqlDbType.Int32) { Value = brokerId });

                                cmd.ExecuteNonQuery();
                            }

                            transaction.Commit();
                            result = true;
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            zalneBex.Logger.SymbolManager.Error(ex);
                            beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, (IWin32Window)null);
                        }
                    }

                    // On failure the dialog stays open so the user can retry or cancel.
                    if (!result)
                    {
                        return;
                    }
                }

                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
                return;
            }

            // An empty name returns focus to the box without saving.
            if (OptionChainForm2.IsEmptyText(textName.Text, 236, 'ª'))
            {
                textName.Focus();
                return;
            }

            // Kept so the code can tell an insert from an update afterwards and restore the id on
            // rollback, because InsertInfo stores the new id before the commit.
            var previousId = EntityId();
            using (var transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    if (EntityId() >= 1)
                    {
                        UpdateInfo();
                    }
                    else
                    {
                        InsertInfo();
                    }

                    // History is written in the same transaction for both insert and update, so a
                    // failed history write also undoes the record change.
                    WriteHistory();
                    transaction.Commit();
                    result = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    // For example, a new record gets id 42 from InsertInfo and then WriteHistory
                    // throws. The rollback removes row 42, and restoring previousId makes the next
                    // click insert again rather than update a missing row.
                    SetCostID(previousId);
                    zalneBex.Logger.SymbolManager.Error(ex);
                    beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, (IWin32Window)null);
                }
            }

            if (!result)
            {
                return;
            }

            // Only a newly inserted record is added to the grid; an update closes the dialog
            // without touching it.
            if (previousId < 1)
            {
                BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.ZENVIREL, m_DataFeedID, EntityId());
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Inserts the record with a computed value, the data feed id, the name and the selected
        /// broker, then takes LastInsertedId as the record id. It runs inside the caller's
        /// transaction and commits nothing itself.
        /// </summary>
        private void InsertInfo()
        {
            using (var cmd = new MySqlCommand(MainForm2.DecodeString(null, 29, 1025423492, 2), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219365, 'w', 0), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(202, 234) });
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 5L, 1083098797), MySqlDbType.Int32) { Value = m_DataFeedID });
                cmd.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(4, 2, null, 62028839), MySqlDbType.String) { Value = textName.Text });
                cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 12, 1025423541, 4), MySqlDbType.Int32) { Value = ComboBoxHelpers.GetSelectedValue(comboxBroker) });

                cmd.ExecuteNonQuery();
                SetCostID((int)cmd.LastInsertedId);
            }
        }

        /// <summary>
        /// Writes the current name and selected broker to the record with the current id. Like
        /// InsertInfo, it relies on the caller's transaction.
        /// </summary>
        private void UpdateInfo()
        {
            using (var cmd = new MySqlCommand(BrokerCostsWizardForm.DecodeString(1329796064, '\u001A', 0), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(3, 3L, 1083098743), MySqlDbType.Int32) { Value = EntityId() });
                cmd.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(1, 0, null, 62028834), MySqlDbType.String) { Value = textName.Text });
                cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 28, 1025423541, 4), MySqlDbType.Int32) { Value = ComboBoxHelpers.GetSelectedValue(comboxBroker) });

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds one history row with two fixed text values, the data feed id and the current UTC
        /// time, so the stored time does not depend on the machine's time zone.
        /// </summary>
        private void WriteHistory()
        {
            using (var cmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('¨', 8, 1185775190, null), AppSettings.ConnectionPrimary))
            {
                cmd.Parameters.Add(new MySqlParameter(ComboBoxHelpers.GetCachedString('\u00AD', 6, 1185775343, null), MySqlDbType.String) { Value = FormWizardCommissioni.DecodeString(235219396, 'à', 2) });
                cmd.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796026, '®', 8), MySqlDbType.String) { Value = CtlSecurityDetailsVirtual.DecodeString(2069683548, 13, 4, 6) });
                cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 28, 1025423366, 4), MySqlDbType.Int32) { Value = m_DataFeedID });
                cmd.Parameters.Add(new MySqlParameter(BrokerCostsWizardForm.DecodeString(1329796028, 'ÿ', 3), MySqlDbType.DateTime) { Value = DateTime.UtcNow });

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Chooses one of two statements by the access check, and the restricted one takes an extra
        /// computed parameter. It runs the statement as a non-query in its own transaction. It
        /// returns true only when the commit succeeds and at least one row was affected; errors are
        /// logged, not shown, and yield false.
        /// </summary>
        public static bool IsOwnedByCurrentUser(int id)
        {
            if (id < 1 || AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open) { return false; }

            string cmdText;
            MySqlParameter parameter = null;
            var done = false;
            var count = 0;

            if (BrokerAssignmentForm.IsAccessAllowed(966, 967))
            {
                cmdText = FormWizardCommissioni.DecodeString(235219446, '\u0098', 7);
            }
            else
            {
                cmdText = FormWizardCommissioni.DecodeString(235219230, 'Ë', 1);
                parameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219360, 'Û', 5), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(984, 1016) };
            }

            using (var transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (var command = new MySqlCommand(cmdText, AppSettings.ConnectionPrimary))
                    {
                        command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(8, 8L, 1083098748), MySqlDbType.Int32) { Value = id });

                        if (parameter != null)
                        {
                            command.Parameters.Add(parameter);
                        }

                        count = command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    done = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            return done && count > 0;
        }

        /// <summary>
        /// Returns false on a closed connection, and true for an id below 1 or when access is
        /// allowed. Otherwise it returns true only when the owner id read for the record equals
        /// UserInfo.SymbolManagerID. If no row is found, ownerId stays -1 for the comparison.
        /// </summary>
        public static bool ExistsForCurrentUser(int id)
        {
            if (AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open) { return false; }

            if (id < 1 || BrokerAssignmentForm.IsAccessAllowed(402, 403)) { return true; }

            var ownerId = -1;

            using (var command = new MySqlCommand(ComboBoxHelpers.GetCachedString('i', 0, 1185775359, null), AppSettings.ConnectionPrimary))
            {
                command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(6, 10L, 1083098738), MySqlDbType.Int32) { Value = id });

                using (var reader = command.ExecuteReader())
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
        /// Needs a positive id, an open connection and a passing access check. The owner defaults
        /// to a computed value when ownerId is below 1, as with the default of -1. The update runs
        /// in its own transaction and reports true only if it committed and changed at least one
        /// row.
        /// </summary>
        public static bool TrySave(int id, int ownerId = -1)
        {
            if (id < 1 || AppSettings.ConnectionPrimary == null || AppSettings.ConnectionPrimary.State != ConnectionState.Open) { return false; }

            if (!BrokerAssignmentForm.IsAccessAllowed(832, 833)) { return false; }

            var done = false;
            var count = 0;
            var userId = ownerId < 1 ? ComboBoxHelpers.ComputeChecksum(396, 428) : ownerId;

            using (var transaction = new POTransaction(AppSettings.ConnectionPrimary))
            {
                try
                {
                    using (var command = new MySqlCommand(MainForm2.DecodeString(null, 20, 1025423368, 4), AppSettings.ConnectionPrimary))
                    {
                        command.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(4, 2L, 1083098736), MySqlDbType.Int32) { Value = id });
                        command.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219367, 'Æ', 2), MySqlDbType.Int32) { Value = userId });

                        count = command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                    done = true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                }
            }

            return done && count > 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on explicit disposal; base.Dispose disposes
            // the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the layout in tableBody by column and row: the title spans three columns in row
        /// 1, the name label and box sit in row 2, the status label and broker list in row 3, and
        /// Save and Cancel in row 5. Cancel has DialogResult set to Cancel, so it closes a modal
        /// dialog without a handler; only Save has a Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolEditForm2));
            this.Main = new DevComponents.DotNetBar.PanelEx();
            this.tableBody = new beeUI.beeTableLayoutPanel();
            this.m_Params.TitleLabel = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.m_Params.StatusLabel = new System.Windows.Forms.Label();
            this.textName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboxBroker = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnSave = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            Main.SuspendLayout();
            tableBody.SuspendLayout();
            SuspendLayout();
            // 
            // Main
            // 
            Main.CanvasColor = System.Drawing.Color.Empty;
            Main.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            Main.Controls.Add(tableBody);
            Main.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(Main, MainForm2.DecodeString(null, 14, 1025423869, 3));
            Main.Name = MainForm2.DecodeString(null, 12, 1025423869, 3);
            Main.Style.Alignment = System.Drawing.StringAlignment.Center;
            Main.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            Main.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            Main.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            Main.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            Main.Style.GradientAngle = 90;
            // 
            // tableBody
            // 
            resources.ApplyResources(tableBody, ComboBoxHelpers.GetCachedString('\u0091', 7, 1185775392, null));
            tableBody.Controls.Add(m_Params.TitleLabel, 1, 1);
            tableBody.Controls.Add(labelName, 1, 2);
            tableBody.Controls.Add(m_Params.StatusLabel, 1, 3);
            tableBody.Controls.Add(textName, 2, 2);
            tableBody.Controls.Add(comboxBroker, 2, 3);
            tableBody.Controls.Add(btnSave, 2, 5);
            tableBody.Controls.Add(btnCancel, 3, 5);
            tableBody.Name = ComboBoxHelpers.GetCachedString(':', 2, 1185775397, null);
            // 
            // TitleLabel
            // 
            resources.ApplyResources(m_Params.TitleLabel, CtlSecurityDetailsVirtual.DecodeString(2069683543, 16, 14, 6));
            tableBody.SetColumnSpan(m_Params.TitleLabel, 3);
            m_Params.TitleLabel.Name = CtlSecurityDetailsVirtual.DecodeString(2069683542, 4, 4, 7);
            // 
            // labelName
            // 
            resources.ApplyResources(labelName, DataManagerExt.ResolveText(5, 3, null, 62028840));
            labelName.Name = DataManagerExt.ResolveText(2, 9, null, 62028847);
            // 
            // StatusLabel
            // 
            resources.ApplyResources(m_Params.StatusLabel, BrokerCostsWizardForm.DecodeString(1329795976, '\u000C', 5));
            m_Params.StatusLabel.Name = BrokerCostsWizardForm.DecodeString(1329795973, 'ü', 8);
            // 
            // textName
            // 
            // 
            // 
            // 
            textName.Border.Class = BrokerCostsWizardForm.DecodeString(1329795991, '(', 6);
            textName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            tableBody.SetColumnSpan(textName, 2);
            resources.ApplyResources(textName, CtlSecurityDetailsVirtual.DecodeString(2069683541, 21, 22, 0));
            textName.Name = CtlSecurityDetailsVirtual.DecodeString(2069683539, 30, 10, 6);
            textName.PreventEnterBeep = true;
            // 
            // comboxBroker
            // 
            tableBody.SetColumnSpan(comboxBroker, 2);
            this.comboxBroker.DisplayMember = FormWizardCommissioni.DecodeString(235219240, 'A', 2);
            resources.ApplyResources(comboxBroker, CtlSecurityDetailsVirtual.DecodeString(2069683529, 24, 16, 7));
            comboxBroker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            comboxBroker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboxBroker.FormattingEnabled = true;
            this.comboxBroker.Name = CtlSecurityDetailsVirtual.DecodeString(2069683526, 20, 16, 8);
            this.comboxBroker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnSave
            // 
            this.btnSave.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(btnSave, FormWizardCommissioni.DecodeString(235219282, '¤', 7));
            this.btnSave.Name = FormWizardCommissioni.DecodeString(235219281, 'k', 4);
            this.btnSave.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(btnCancel, CtlSecurityDetailsVirtual.DecodeString(2069683522, 13, 2, 1));
            this.btnCancel.Name = CtlSecurityDetailsVirtual.DecodeString(2069683521, 8, 17, 2);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SymbolEditForm2
            // 
            resources.ApplyResources(this, DataFeedForm.DecodeString(0, 5L, 1083098750));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(Main);
            this.DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = BrokerCostsWizardForm.DecodeString(1329795939, 'ñ', 2);
            Main.ResumeLayout(false);
            tableBody.ResumeLayout(false);
            tableBody.PerformLayout();
            ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Sets the row height only when check XOR key minus 100 is zero. For example, key 0 with
        /// check 100 passes, while any other pair leaves the row unchanged.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetRowHeight<T>(T row, int height, char key, int check) where T : GridTextRow
        {
            if (((check ^ key) - 100) == 0)
            {
                row.RowHeight = height;
            }
        }

        /// <summary>
        /// Applies enabled only when key XOR check equals 78; otherwise the control is left as it
        /// is.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetControlEnabled<T>(T control, bool enabled, short key, short check) where T : Control
        {
            if (((key ^ check) - 78) == 0)
            {
                control.Enabled = enabled;
            }
        }

        /// <summary>
        /// Both arguments are ignored; the result is the logical processor count from Environment.
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetCoreCount(short key, char check)
        {
            return Environment.ProcessorCount;
        }

        /// <summary>
        /// The XOR of key and check minus 74 picks the target: 0 sets the horizontal line pattern,
        /// 1 sets the tree line pattern, and any other result changes nothing.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetLinePattern<T>(T style, LinePattern linePattern, char key, int check) where T : GridPanelVisualStyle
        {
            switch ((key ^ check) - 74)
            {
                case 0:
                    style.HorizontalLinePattern = linePattern;
                    break;
                case 1:
                    style.TreeLinePattern = linePattern;
                    break;
            }
        }

        /// <summary>
        /// Reports NaN only when check XOR key equals 117. Any other pair returns false whatever
        /// the value.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool IsInvalidValue(double value, char key, int check)
        {
            if (((check ^ key) - 117) != 0)
            {
                return false;
            }

            return double.IsNaN(value);
        }

        /// <summary>
        /// Returns null unless check XOR key equals 86. Otherwise it loads the assembly from the
        /// raw image and symbol bytes with the given security context source.
        /// </summary>
        [SecuritySafeCritical]
        internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, int check, char key)
        {
            if (((check ^ key) - 86) != 0)
            {
                return null;
            }

            return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
        }
    }
}
