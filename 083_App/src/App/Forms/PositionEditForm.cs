/*
 * Edits a named record linked to a symbol, reading it from the shared MySQL connection and writing
 * it back inside a transaction. The constructor fills the symbol combo and calls LoadData, which
 * looks up an original symbol id by symbolId, then reads the record's name and symbol and selects
 * that symbol in the combo. On OK, full-edit mode checks the name, inserts or updates the record
 * and a history row in one transaction, then adds a broker entry for new records and deletes the
 * symbol's cached files. Symbol-only mode instead runs two statements that relink to the selected
 * symbol when it changed. The static helpers RecordExists, IsOwnedByCurrentUser and ExecuteUpdate
 * run single statements on the same connection without opening the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace App.Forms
{
   internal sealed class PositionEditForm : MetroForm
   {
      /// <summary>
      /// Key of the edited record. Values below 1 mean a new record, and InsertRecord replaces the
      /// value with the generated key.
      /// </summary>
      private int id = -1;
      private int symbolId = -1;
      /// <summary>
      /// Symbol id found by LoadData, or -1 when no row was read. OnOkClick compares it with the
      /// combo choice to decide whether anything has to be moved.
      /// </summary>
      private int originalSymbolId = -1;
      /// <summary>
      /// When true, the name box is disabled and OK only relinks the symbol; the name is not saved.
      /// </summary>
      private bool editSymbolOnly;
      private IContainer components = null;
      private PanelEx panelEx;
      private beeTableLayoutPanel tableLayoutPanel;
      private Label lblTitle;
      private Label label1;
      private Label label2;
      private TextBoxX txtName;
      private ComboBoxEx cmbSymbol;
      private ButtonX btnOk;
      private ButtonX btnCancel;

      /// <summary>
      /// After a successful insert this returns the new row's key, not the value passed to the
      /// constructor.
      /// </summary>
      public int RecordId()
      {
         return id;
      }

      public PositionEditForm(int id, int symbolId, string title, bool editSymbolOnly)
      {
         InitializeComponent();
         Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(5L, 224314722, title, 6), DataFeedForm2.DecodeText(10, 1071696217, 4)));
         lblTitle.Text = title;
         this.id = id;
         this.symbolId = symbolId;
         txtName.Text = string.Empty;
         // The combo must be filled before LoadData runs, so that SelectItemByValue can find the
         // stored symbol.
         SymbolComboHelper.FillSymbolCombo(cmbSymbol);
         LoadData();
         // LoadData does not read this flag, so setting it after loading does not change the
         // loaded values.
         this.editSymbolOnly = editSymbolOnly;
         txtName.Enabled = !editSymbolOnly;
      }

      void LoadData()
      {
         // For a new record (id below 1) or a missing or closed connection, the name stays empty
         // and no symbol is selected.
         if (id < 1)
            return;
         if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
            return;

         // The first query is keyed on symbolId and a ComputeCode value. When it returns a row,
         // its first column takes priority over the record's own symbol column.
         originalSymbolId = -1;
         using (var command = new MySqlCommand(DataFeedForm.LookupText(0L, 0, 851693960), ConnectionHolder.cn))
         {
            command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373798, null, 6, 3L), MySqlDbType.Int32) { Value = symbolId });
            command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373802, null, 3, 13L), MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('Σ', 974) });

            using (var reader = command.ExecuteReader())
            {
               if (reader.Read())
                  originalSymbolId = reader.GetInt32(0);
               reader.Close();
            }
         }

         using (var command = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(6L, 224314388, null, 8), ConnectionHolder.cn))
         {
            command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 4L, 'ó'), MySqlDbType.Int32) { Value = id });
            using (var reader = command.ExecuteReader())
            {
               if (reader.Read())
               {
                  txtName.Text = reader.GetString(0);
                  // Falls back to the record's second column only when the first query found no
                  // row.
                  if (originalSymbolId < 0)
                     originalSymbolId = reader.GetInt32(1);
                  SymbolComboHelper.SelectItemByValue(cmbSymbol, originalSymbolId);
               }
               reader.Close();
            }
         }
      }

      void OnOkClick(object sender, EventArgs e)
      {
         // Without a symbol id of 1 or more, or without an open connection, the click does nothing
         // and the dialog stays open.
         if (symbolId < 1)
            return;
         if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
            return;

         if (editSymbolOnly == false)
         {
            // If this call returns true, IsControlReady is called on the name box and nothing is
            // saved.
            if (StringDecoder.ႣႭ(txtName.Text, 842, '͢'))
            {
               SymbolComboHelper.IsControlReady(txtName, 'À', 237);
               return;
            }

            bool saved = false;
            // Kept so that a failed save can restore id, because InsertRecord may already have
            // overwritten it before the rollback.
            int previousId = id;
            using (var transaction = new POTransaction(ConnectionHolder.cn))
            {
               try
               {
                  // InsertRecord sets id to the new key, which AddSecurityEntry uses after the
                  // commit.
                  if (id < 1)
                  {
                     InsertRecord();
                  }
                  else
                     UpdateRecord();

                  // The history row is written in the same transaction, so a failure in the
                  // insert, the update or the history step rolls back all of them and keeps the
                  // dialog open.
                  InsertHistoryEntry();
                  transaction.Commit();
                  saved = true;
               }
               catch (Exception ex)
               {
                  transaction.Rollback();
                  id = previousId;
                  Logger.SymbolManager.Error(ex);
                  beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႼႭ(), string.Format(SymbolManager2.Resources.NewSecurities.Common.ႥႷ(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
               }
            }

            if (saved == false)
               return;

            // Only a record that was new before this save gets a broker entry, keyed by symbolId
            // and the freshly generated id. This runs after the commit, so it is not part of the
            // transaction.
            if (previousId < 1)
               BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.IwBroker, symbolId, id);

            // Both cleanup calls run only after a successful save, each for the current symbol and
            // with true as the second argument.
            ContractEditorForm2.DeleteItemFiles(symbolId, true);
            SymbolOptionsForm.DeleteCacheFiles(symbolId, true);
            DialogResult = DialogResult.OK;
            Close();
            return;
         }

         // In symbol-only mode, a selection below 1 leaves the dialog open without saving.
         int selectedSymbolId = SymbolComboHelper.GetSelectedValue(cmbSymbol);
         if (selectedSymbolId < 1)
            return;

         // If the selection equals the loaded symbol, no statement runs and the dialog closes with
         // OK.
         if (selectedSymbolId != originalSymbolId)
         {
            bool moved = false;
            using (var transaction = new POTransaction(ConnectionHolder.cn))
            {
               try
               {
                  // Two statements share one transaction. The first takes symbolId and a
                  // ComputeCode value; the second takes symbolId, the current user's id and the
                  // new selection. If either fails, both are rolled back and the dialog stays
                  // open.
                  using (var command = new MySqlCommand(DataFeedForm.LookupText(14L, 8, 851694051), ConnectionHolder.cn))
                  {
                     command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373799, null, 7, 14L), MySqlDbType.Int32) { Value = symbolId });
                     command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373807, null, 6, 5L), MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('þ', 147) });
                     command.ExecuteNonQuery();
                  }

                  using (var command = new MySqlCommand(StringDecoder.ႣႣ('Å', 0, 1455498677, 3), ConnectionHolder.cn))
                  {
                     command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373800, null, 8, 4L), MySqlDbType.Int32) { Value = symbolId });
                     command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373807, null, 6, 8L), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
                     command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 6, 12L, '\u009A'), MySqlDbType.Int32) { Value = selectedSymbolId });
                     command.ExecuteNonQuery();
                  }

                  transaction.Commit();
                  moved = true;
               }
               catch (Exception ex)
               {
                  transaction.Rollback();
                  Logger.SymbolManager.Error(ex);
                  beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ႼႭ(), string.Format(SymbolManager2.Resources.NewSecurities.Common.ႥႷ(), calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
               }
            }

            if (moved == false)
               return;
         }

         DialogResult = DialogResult.OK;
         Close();
      }

      void InsertRecord()
      {
         // Runs inside the caller's transaction. Its parameters are a ComputeCode value, symbolId,
         // the name text and the combo selection. LastInsertedId is narrowed to int when stored.
         using (var command = new MySqlCommand(DataFeedForm2.DecodeText(30, 1071696286, 0), ConnectionHolder.cn))
         {
            command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373803, null, 2, 0L), MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('\u008A', 231) });
            command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373798, null, 6, 2L), MySqlDbType.Int32) { Value = symbolId });
            command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(14L, 7, 851693947), MySqlDbType.String) { Value = txtName.Text });
            command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 4, 8L, '\u0004'), MySqlDbType.Int32) { Value = SymbolComboHelper.GetSelectedValue(cmbSymbol) });
            command.ExecuteNonQuery();
            id = (int)command.LastInsertedId;
         }
      }

      void UpdateRecord()
      {
         // Keyed by id; writes the name and the current combo selection. The affected-row count is
         // ignored, so an update that matches no row raises no error here.
         using (var command = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(8L, 224314573, null, 6), ConnectionHolder.cn))
         {
            command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 5L, '"'), MySqlDbType.Int32) { Value = id });
            command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(13L, 1, 851693949), MySqlDbType.String) { Value = txtName.Text });
            command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 4, 3L, 'Ö'), MySqlDbType.Int32) { Value = SymbolComboHelper.GetSelectedValue(cmbSymbol) });
            command.ExecuteNonQuery();
         }
      }

      void InsertHistoryEntry()
      {
         // Records two fixed strings, symbolId and the current UTC time. It runs in the
         // transaction opened by OnOkClick.
         using (var command = new MySqlCommand(StringLookup.ႭႠ(961373839, null, 8, 10L), ConnectionHolder.cn))
         {
            command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(28, 1071696302, 3), MySqlDbType.String) { Value = DataFeedForm.LookupText(6L, 3, 851693657) });
            command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564161, 3, 12L, 'Z'), MySqlDbType.String) { Value = StringDecoder.ႣႣ('\u008A', 9, 1455498663, 1) });
            command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(14L, 2, 851693983), MySqlDbType.Int32) { Value = symbolId });
            command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(10, 1071696295, 4), MySqlDbType.DateTime) { Value = DateTime.UtcNow });
            command.ExecuteNonQuery();
         }
      }

      public static bool RecordExists(int recordId)
      {
         // Returns false for keys below 1, a missing or closed connection, or any error. Otherwise
         // it returns true only when the statement affected at least one row.
         if (recordId < 1)
            return false;
         if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
            return false;

         string query;
         MySqlParameter userParameter = null;
         bool done = false;
         int affected = 0;
         // The result of this check picks the statement. When true, the statement takes only the
         // key; otherwise a different statement also receives a ComputeCode value.
         if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ('\u0089', 146))
            query = SymbolComboHelper.DecryptString(1814564104, 2, 4L, 'Â');
         else
         {
            query = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(13L, 224314523, null, 1);
            userParameter = new MySqlParameter(StringLookup.ႭႠ(961373802, null, 3, 2L), MySqlDbType.Int32) { Value = DataGridForm.ComputeCode('\u0084', 233) };
         }

         using (var transaction = new POTransaction(ConnectionHolder.cn))
         {
            try
            {
               using (var command = new MySqlCommand(query, ConnectionHolder.cn))
               {
                  command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 11L, 'A'), MySqlDbType.Int32) { Value = recordId });
                  if (userParameter != null)
                     command.Parameters.Add(userParameter);
                  affected = command.ExecuteNonQuery();
               }
               transaction.Commit();
               done = true;
            }
            catch (Exception ex)
            {
               // Errors are logged but not shown to the user, and the method returns false.
               transaction.Rollback();
               Logger.SymbolManager.Error(ex);
            }
         }

         if (done == false)
            return false;

         return affected > 0;
      }

      public static bool IsOwnedByCurrentUser(int recordId)
      {
         // The order of checks matters: a closed connection gives false even for a new key, while
         // keys below 1 with an open connection count as owned.
         if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
            return false;
         if (recordId < 1)
            return true;
         // When this check is true, the record counts as owned without querying its owner.
         if (SymbolManager2.Resources.Forms.FormLegend.Ⴓ(';', 32))
            return true;

         // Stays -1 when no row is found, so a missing record is reported as owned only if the
         // current user id is also -1.
         int ownerId = -1;
         using (var command = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224315211, null, 1), ConnectionHolder.cn))
         {
            command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564186, 1, 8L, '«'), MySqlDbType.Int32) { Value = recordId });
            using (var reader = command.ExecuteReader())
            {
               if (reader.Read())
                  ownerId = reader.GetInt32(0);
               reader.Close();
            }
         }

         return ownerId == UserInfo.SymbolManagerID;
      }

      public static bool ExecuteUpdate(int recordId, int userId = -1)
      {
         // Returns false without touching the database unless the key is 1 or more, the connection
         // is open and the check below is true.
         if (recordId < 1)
            return false;
         if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
            return false;
         if (!SymbolManager2.Resources.Forms.FormLegend.Ⴓ('̌', 791))
            return false;

         bool done = false;
         int affected = 0;
         // A userId of 1 or more is used as given. The default of -1, or any value below 1, falls
         // back to a ComputeCode value.
         int ownerId = userId >= 1 ? userId : DataGridForm.ComputeCode('Ϳ', 786);

         using (var transaction = new POTransaction(ConnectionHolder.cn))
         {
            try
            {
               using (var command = new MySqlCommand(StringLookup.ႭႠ(961374060, null, 2, 9L), ConnectionHolder.cn))
               {
                  command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 2L, 'C'), MySqlDbType.Int32) { Value = recordId });
                  command.Parameters.Add(new MySqlParameter(StringLookup.ႭႠ(961373793, null, 8, 2L), MySqlDbType.Int32) { Value = ownerId });
                  affected = command.ExecuteNonQuery();
               }
               transaction.Commit();
               done = true;
            }
            catch (Exception ex)
            {
               transaction.Rollback();
               Logger.SymbolManager.Error(ex);
            }
         }

         if (done == false)
            return false;

         // A committed statement that changed no rows still returns false.
         return affected > 0;
      }

      /// <summary>
      /// Releases designer components along with the form.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
               components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Lays out a grid with the title spanning three columns in row 1, the name and symbol inputs
      /// in rows 2 and 3, and the buttons in row 5. Cancel closes the form through its DialogResult
      /// with no handler, while OK is wired to OnOkClick, which sets the result itself.
      /// </summary>
      void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(PositionEditForm));
         this.panelEx = new PanelEx();
         this.tableLayoutPanel = new beeTableLayoutPanel();
         this.lblTitle = new Label();
         this.label1 = new Label();
         this.label2 = new Label();
         this.txtName = new TextBoxX();
         this.cmbSymbol = new ComboBoxEx();
         this.btnOk = new ButtonX();
         this.btnCancel = new ButtonX();
         this.panelEx.SuspendLayout();
         this.tableLayoutPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelEx
         // 
         this.panelEx.CanvasColor = Color.Empty;
         this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
         this.panelEx.Controls.Add(this.tableLayoutPanel);
         this.panelEx.DisabledBackColor = Color.Empty;
         resources.ApplyResources(this.panelEx, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224314369, null, 2));
         this.panelEx.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224314368, null, 3);
         this.panelEx.Style.Alignment = StringAlignment.Center;
         this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
         this.panelEx.Style.Border = eBorderType.SingleLine;
         this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
         this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
         this.panelEx.Style.GradientAngle = 90;
         // 
         // tableLayoutPanel
         // 
         resources.ApplyResources(this.tableLayoutPanel, StringLookup.ႭႠ(961374067, null, 1, 6L));
         this.tableLayoutPanel.Controls.Add(this.lblTitle, 1, 1);
         this.tableLayoutPanel.Controls.Add(this.label1, 1, 2);
         this.tableLayoutPanel.Controls.Add(this.label2, 1, 3);
         this.tableLayoutPanel.Controls.Add(this.txtName, 2, 2);
         this.tableLayoutPanel.Controls.Add(this.cmbSymbol, 2, 3);
         this.tableLayoutPanel.Controls.Add(this.btnOk, 2, 5);
         this.tableLayoutPanel.Controls.Add(this.btnCancel, 3, 5);
         this.tableLayoutPanel.Name = StringLookup.ႭႠ(961374070, null, 4, 2L);
         // 
         // lblTitle
         // 
         resources.ApplyResources(this.lblTitle, StringLookup.ႭႠ(961374076, null, 2, 15L));
         this.tableLayoutPanel.SetColumnSpan(this.lblTitle, 3);
         this.lblTitle.Name = StringLookup.ႭႠ(961374070, null, 8, 12L);
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, DataFeedForm2.DecodeText(19, 1071695887, 8));
         this.label1.Name = DataFeedForm2.DecodeText(2, 1071695873, 6);
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, SymbolComboHelper.DecryptString(1814564123, 8, 8L, '\u008F'));
         this.label2.Name = SymbolComboHelper.DecryptString(1814564115, 0, 2L, '#');
         // 
         // txtName
         // 
         this.txtName.Border.Class = DataFeedForm2.DecodeText(24, 1071696311, 2);
         this.txtName.Border.CornerType = eCornerType.Square;
         this.tableLayoutPanel.SetColumnSpan(this.txtName, 2);
         resources.ApplyResources(this.txtName, DataFeedForm.LookupText(13L, 5, 851693688));
         this.txtName.Name = DataFeedForm.LookupText(5L, 4, 851693689);
         this.txtName.PreventEnterBeep = true;
         // 
         // cmbSymbol
         // 
         this.tableLayoutPanel.SetColumnSpan(this.cmbSymbol, 2);
         this.cmbSymbol.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224314383, null, 0);
         resources.ApplyResources(this.cmbSymbol, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(2L, 224315185, null, 6));
         this.cmbSymbol.DrawMode = DrawMode.OwnerDrawFixed;
         this.cmbSymbol.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cmbSymbol.FormattingEnabled = true;
         this.cmbSymbol.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224315188, null, 3);
         this.cmbSymbol.Style = eDotNetBarStyle.StyleManagerControlled;
         // 
         // btnOk
         // 
         this.btnOk.AccessibleRole = AccessibleRole.PushButton;
         resources.ApplyResources(this.btnOk, StringDecoder.ႣႣ('\u0002', 11, 1455498539, 8));
         this.btnOk.Name = StringDecoder.ႣႣ('J', 11, 1455498533, 6);
         this.btnOk.Style = eDotNetBarStyle.StyleManagerControlled;
         this.btnOk.Click += new EventHandler(OnOkClick);
         // 
         // btnCancel
         // 
         this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
         this.btnCancel.DialogResult = DialogResult.Cancel;
         resources.ApplyResources(this.btnCancel, StringLookup.ႭႠ(961374140, null, 7, 9L));
         this.btnCancel.Name = StringLookup.ႭႠ(961374131, null, 8, 2L);
         this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
         // 
         // PositionEditForm
         // 
         resources.ApplyResources(this, StringLookup.ႭႠ(961374064, null, 6, 5L));
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this.panelEx);
         this.DoubleBuffered = true;
         this.FormBorderStyle = FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = SymbolComboHelper.DecryptString(1814564142, 5, 0L, '\u0089');
         this.panelEx.ResumeLayout(false);
         this.tableLayoutPanel.ResumeLayout(false);
         this.tableLayoutPanel.PerformLayout();
         this.ResumeLayout(false);
      }
   }
}
