/*
 * A modal dialog edits or creates one database record, made of a text value and a value chosen
 * from a drop-down list, and static helpers act on records by id. The constructor fills the list,
 * then LoadRecord reads the stored text and selection for the given id. On OK, the handler saves
 * the text row and a status-log row in one transaction. When the chosen value differs from the one
 * loaded, a second transaction runs two commands keyed by Index and the current user. Each
 * database step returns early when AppDatabase.Connection is null or not open.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using SymbolManager2.Resources.Forms;
using calneVo;
using zalneBex;
using beeUI;

#endregion

namespace ComboEditing
{
  internal sealed class BrokerEditForm : DevComponents.DotNetBar.Metro.MetroForm
  {
    /// <summary>
    /// Key of the record being edited. A value below 1 means a new record, and InsertRecord
    /// replaces it with the generated key.
    /// </summary>
    int _SubID;
    /// <summary>
    /// Selection value as last loaded, or -1 when none was found. The OK handler compares the
    /// chosen value with it to decide whether the second transaction runs.
    /// </summary>
    int _InputWindow;
    IContainer components;
    System.Windows.Forms.Label _LblText;
    TextBoxX _TextBoxX_Search;
    ButtonX _ButtonX_Cancel;
    /// <summary>
    /// Holds the panel, layout, caption, note, combo and OK button built in InitializeComponent,
    /// plus Index and IsVisible, which gate both save paths in the OK handler.
    /// </summary>
    SecurityDetailsForm.ViewState DataBinding;

    /// <summary>
    /// Lets a caller read the key after the dialog closes with OK, including the key generated for
    /// a new record.
    /// </summary>
    public int RecordId
    {
      get { return _SubID; }
    }

    public BrokerEditForm(int subid, int inputwindow, string texts, bool isshares)
    {
      _SubID = -1;

      int flags = -1;
      this.DataBinding.Index = flags;

      _InputWindow = -1;

      InitializeComponent();

      this.Icon          = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.DecodeString(2042843758, null, 6), FormText.DecodeString(3, 1083013949, 27)));
      this._LblText.Text = texts;

      // Assigned after InitializeComponent and before LoadRecord, which uses it to decide whether
      // there is anything to load.
      _SubID = subid;

      // The inputwindow argument goes to Index, not to _InputWindow. LoadRecord fills _InputWindow
      // from the database.
      this.DataBinding.Index = inputwindow;

      this._TextBoxX_Search.Text = string.Empty;

      // The list is filled before LoadRecord, so that selecting the loaded value can find a
      // matching item.
      ComboItemHelper.LoadComboItems(this.DataBinding.Combo);
      LoadRecord();

      // When isshares is true, the OK handler skips the text save entirely and only handles the
      // selection, so the text box is disabled.
      this.DataBinding.IsVisible     = isshares;
      this._TextBoxX_Search.Enabled  = !isshares;

      // The binder is constructed and not kept. It receives the text box, the combo, and the OK
      // and cancel buttons.
      new ControlKeyBinder(new List<Control>()
      {
        (Control) this._TextBoxX_Search,
        (Control) this.DataBinding.Combo
      }, this.DataBinding.Button, this._ButtonX_Cancel);
    }

    private void LoadRecord()
    {
      // A new record has nothing to load, so the text stays empty and _InputWindow stays -1.
      if (_SubID < 1)
        return;

      if (AppDatabase.Connection == null || AppDatabase.Connection.State != ConnectionState.Open)
        return;

      _InputWindow = -1;

      // The first query is keyed by Index and the current user. Column 0 of the first row, if any,
      // becomes _InputWindow.
      using (MySqlCommand command = new MySqlCommand(FormText.DecodeString(8, 1083013675, 27), AppDatabase.Connection))
      {
        command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(2, 376851678, null), MySqlDbType.Int32) { Value = DataBinding.Index });
        command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(4, 376851573, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });

        using (MySqlDataReader reader = command.ExecuteReader())
        {
          if (reader.Read())
            _InputWindow = reader.GetInt32(0);

          reader.Close();
        }
      }

      // The second query is keyed by _SubID and supplies the text. Its column 1 is used only when
      // the first query found nothing. For example, if the first query yields 7 and this row holds
      // 3, the list shows 7.
      using (MySqlCommand command = new MySqlCommand(EditEventGetter.DecodeString(2, 376851590, null), AppDatabase.Connection))
      {
        command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193024, 0, typeof(DataFeedPanel), 1), MySqlDbType.Int32) { Value = _SubID });

        using (MySqlDataReader reader = command.ExecuteReader())
        {
          if (reader.Read())
          {
            _TextBoxX_Search.Text = reader.GetString(0);

            if (_InputWindow < 0)
              _InputWindow = reader.GetInt32(1);

            ComboItemHelper.SelectItemByValue(DataBinding.Combo, _InputWindow);
          }

          reader.Close();
        }
      }
    }

    private void _ButtonX_OK_Click(object sender, EventArgs e)
    {
      // Without an Index of at least 1, nothing is saved and the dialog stays open.
      if (DataBinding.Index < 1)
        return;

      if (AppDatabase.Connection == null || AppDatabase.Connection.State != ConnectionState.Open)
        return;

      if (!DataBinding.IsVisible)
      {
        // Empty text moves focus back to the box and leaves the dialog open.
        if (string.IsNullOrEmpty(_TextBoxX_Search.Text))
        {
          _TextBoxX_Search.Focus();
          return;
        }

        bool saved = false;
        // Kept so a rollback can restore the key, and so that after the commit a value below 1
        // still identifies a new record.
        int previd = _SubID;

        using (POTransaction transaction = new POTransaction(AppDatabase.Connection))
        {
          try
          {
            // InsertRecord sets _SubID from the generated key, which AddSecurityEntry uses after
            // the commit.
            if (_SubID < 1)
            {
              InsertRecord();
            }
            else
              UpdateRecord();

            InsertStatusLog();
            transaction.Commit();
            saved = true;
          }
          catch (Exception ex)
          {
            transaction.Rollback();
            // Needed because InsertRecord may already have replaced _SubID before a later step
            // threw.
            _SubID = previd;
            Logger.SymbolManager.Error(ex);
            beeDialogs.ShowTaskError(Common.ErrorCaption, string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorMessage, ex.ExtendedMessage(-1)), true, null);
          }
        }

        if (!saved)
          return;

        // Only a newly inserted record is added to the grid, using the key set by InsertRecord.
        if (previd < 1)
          BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.T3, DataBinding.Index, _SubID);

        // Both caches keyed by Index are cleared only after a successful commit.
        FuturesSymbolForm.DeleteCachedFiles(DataBinding.Index, true);
        SymbolSettingsForm.ClearCacheFor(DataBinding.Index, true);
      }

      int selectedvalue = ComboItemHelper.GetSelectedValue(DataBinding.Combo);

      // With no usable selection, the dialog closes with OK and no selection commands run.
      if (selectedvalue < 1)
      {
        DialogResult = DialogResult.OK;
        Close();
        return;
      }

      // For example, if 4 was loaded and 4 is still chosen, no commands run and the dialog closes
      // with OK.
      if (selectedvalue != _InputWindow)
      {
        bool done = false;

        using (POTransaction transaction = new POTransaction(AppDatabase.Connection))
        {
          try
          {
            using (MySqlCommand command = new MySqlCommand(EditEventGetter.DecodeString(0, 376851647, null), AppDatabase.Connection))
            {
              command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(3, 376851679, null), MySqlDbType.Int32) { Value = DataBinding.Index });
              command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(0, 376851569, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
              command.ExecuteNonQuery();
            }

            // Carries the same Index and user id as the previous command, plus the chosen value.
            using (MySqlCommand command = new MySqlCommand(FormText.DecodeString(5, 1083013831, 2), AppDatabase.Connection))
            {
              command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(2, 376851678, null), MySqlDbType.Int32) { Value = DataBinding.Index });
              command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(1, 376851568, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
              command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(7, 0L, null, 539264533), MySqlDbType.Int32) { Value = selectedvalue });
              command.ExecuteNonQuery();
            }

            transaction.Commit();
            done = true;
          }
          catch (Exception ex)
          {
            transaction.Rollback();
            Logger.SymbolManager.Error(ex);
            beeDialogs.ShowTaskError(Common.ErrorCaption, string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorMessage, ex.ExtendedMessage(-1)), true, null);
          }
        }

        // On failure the error has already been shown, and the dialog stays open for another
        // attempt.
        if (!done)
          return;
      }

      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Runs inside the caller's transaction. It passes the user id, Index, text and chosen value,
    /// then stores the generated key in _SubID.
    /// </summary>
    private void InsertRecord()
    {
      using (MySqlCommand command = new MySqlCommand(FormLegend.DecodeString(8, 1L, null, 539264917), AppDatabase.Connection))
      {
        command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(0, 376851569, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
        command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(4, 376851672, null), MySqlDbType.Int32) { Value = DataBinding.Index });
        command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193018, 1, typeof(BrokerGridPanel.SymbolTypeCache), 1), MySqlDbType.String) { Value = _TextBoxX_Search.Text });
        command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(5, 5L, null, 539264535), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(DataBinding.Combo) });

        command.ExecuteNonQuery();
        _SubID = (int)command.LastInsertedId;
      }
    }

    /// <summary>
    /// Writes the text and the chosen value to the row identified by _SubID, inside the caller's
    /// transaction.
    /// </summary>
    private void UpdateRecord()
    {
      using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.DecodeString(2042843984, null, 1), AppDatabase.Connection))
      {
        command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193030, 2, typeof(DataLoginForm), 7), MySqlDbType.Int32) { Value = _SubID });
        command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193020, 10, typeof(FileBrowserForm), 7), MySqlDbType.String) { Value = _TextBoxX_Search.Text });
        command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(3, 8L, null, 539264529), MySqlDbType.Int32) { Value = ComboItemHelper.GetSelectedValue(DataBinding.Combo) });

        command.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Adds a row holding two fixed strings, Index and the current UTC time, inside the caller's
    /// transaction.
    /// </summary>
    private void InsertStatusLog()
    {
      using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(5, 8L, 1351609080), AppDatabase.Connection))
      {
        command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(4, 15L, 1351608834), MySqlDbType.String) { Value = FrmDataLogin.DecodeString(1857193282, 15, typeof(OrderStatuses), 5) });
        command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042843697, null, 3), MySqlDbType.String) { Value = ColumnMappingWizard.DecodeString(1, null, 1188771478) });
        command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(2, 8L, null, 539264671), MySqlDbType.Int32) { Value = DataBinding.Index });
        command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(5, 12L, null, 539264650), MySqlDbType.DateTime) { Value = DateTime.UtcNow });

        command.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Returns true only when the command commits and reports at least one affected row.
    /// Administrators get a statement keyed by id alone. Other users get a different statement that
    /// also carries their user id.
    /// </summary>
    public static bool TrySaveRecord(int id)
    {
      if (id < 1)
        return false;

      if (AppDatabase.Connection == null || AppDatabase.Connection.State != ConnectionState.Open)
        return false;

      string sql;
      MySqlParameter ownerparameter = null;
      bool done                     = false;
      int affected                  = 0;

      if (FormWizardCommissioni.IsAdministrator(767, 734))
        sql = FrmDataLogin.DecodeString(1857193268, 6, typeof(SymbolManager2.Resources.NewSecurities.Common), 0);
      else
      {
        sql            = FrmDataLogin.DecodeString(1857193232, id, typeof(CommissionEntryForm), 5);
        ownerparameter = new MySqlParameter(EditEventGetter.DecodeString(7, 376851574, null), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID };
      }

      using (POTransaction transaction = new POTransaction(AppDatabase.Connection))
      {
        try
        {
          using (MySqlCommand command = new MySqlCommand(sql, AppDatabase.Connection))
          {
            command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193031, 13, typeof(SymbolManager2.Editors.FormIBContractID), 6), MySqlDbType.Int32) { Value = id });

            if (ownerparameter != null)
              command.Parameters.Add(ownerparameter);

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

      // A rolled-back attempt returns false even if rows had been counted before the exception.
      if (!done)
        return false;

      return affected > 0;
    }

    /// <summary>
    /// Returns false when the connection is not usable, and true for ids below 1 and for
    /// administrators. Otherwise it returns true only when the owner read for the id equals the
    /// current user. A missing row leaves ownerid at -1.
    /// </summary>
    public static bool RecordExists(int id)
    {
      if (AppDatabase.Connection == null || AppDatabase.Connection.State != ConnectionState.Open)
        return false;

      if (id < 1)
        return true;

      if (FormWizardCommissioni.IsAdministrator(779, 810))
        return true;

      int ownerid = -1;

      using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(8, 3L, 1351609256), AppDatabase.Connection))
      {
        command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193024, id, typeof(RecordLoader.ItemRecord), 1), MySqlDbType.Int32) { Value = id });

        using (MySqlDataReader reader = command.ExecuteReader())
        {
          if (reader.Read())
            ownerid = reader.GetInt32(0);

          reader.Close();
        }
      }

      return ownerid == UserInfo.SymbolManagerID;
    }

    /// <summary>
    /// Available to administrators only. It returns true when the committed command affected at
    /// least one row.
    /// </summary>
    public static bool SaveSelection(int id, int ownerid = -1)
    {
      if (id < 1)
        return false;

      if (AppDatabase.Connection == null || AppDatabase.Connection.State != ConnectionState.Open)
        return false;

      if (!FormWizardCommissioni.IsAdministrator(595, 626))
        return false;

      bool done    = false;
      int affected = 0;
      // An owner below 1 falls back to the current user. For example, SaveSelection(5) uses the
      // current user and SaveSelection(5, 12) uses 12.
      int owner    = ownerid < 1 ? UserInfo.SymbolManagerID : ownerid;

      using (POTransaction transaction = new POTransaction(AppDatabase.Connection))
      {
        try
        {
          using (MySqlCommand command = new MySqlCommand(FormLegend.DecodeString(3, 4L, null, 539264025), AppDatabase.Connection))
          {
            command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193031, 9, typeof(BrokerCommissionsForm), 6), MySqlDbType.Int32) { Value = id });
            command.Parameters.Add(new MySqlParameter(EditEventGetter.DecodeString(4, 376851573, null), MySqlDbType.Int32) { Value = owner });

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

      if (!done)
        return false;

      return affected > 0;
    }

    /// <summary>
    /// Releases the designer container along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls into a table layout. The combo is a drop-down list, so only listed items
    /// can be chosen. Cancel closes through its DialogResult without a handler, and only the OK
    /// button is wired to a handler.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(BrokerEditForm));
      this.DataBinding.Panel   = new PanelEx();
      this.DataBinding.Layout  = new beeTableLayoutPanel();
      this._LblText            = new System.Windows.Forms.Label();
      this.DataBinding.Caption = new System.Windows.Forms.Label();
      this.DataBinding.Note    = new System.Windows.Forms.Label();
      this._TextBoxX_Search    = new TextBoxX();
      this.DataBinding.Combo   = new ComboBoxEx();
      this.DataBinding.Button  = new ButtonX();
      this._ButtonX_Cancel     = new ButtonX();
      this.DataBinding.Panel.SuspendLayout();
      this.DataBinding.Layout.SuspendLayout();
      this.SuspendLayout();

      this.DataBinding.Panel.CanvasColor      = Color.Empty;
      this.DataBinding.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.DataBinding.Panel.Controls.Add(this.DataBinding.Layout);
      this.DataBinding.Panel.DisabledBackColor = Color.Empty;
      resources.ApplyResources(this.DataBinding.Panel, FormText.DecodeString(8, 1083013679, 16));
      this.DataBinding.Panel.Name                               = FormText.DecodeString(0, 1083013671, 17);
      this.DataBinding.Panel.Style.Alignment                    = StringAlignment.Center;
      this.DataBinding.Panel.Style.BackColor1.ColorSchemePart   = eColorSchemePart.PanelBackground;
      this.DataBinding.Panel.Style.Border                       = eBorderType.SingleLine;
      this.DataBinding.Panel.Style.BorderColor.ColorSchemePart  = eColorSchemePart.PanelBorder;
      this.DataBinding.Panel.Style.ForeColor.ColorSchemePart    = eColorSchemePart.PanelText;
      this.DataBinding.Panel.Style.GradientAngle                = 90;

      resources.ApplyResources(this.DataBinding.Layout, FormLegend.DecodeString(7, 14L, null, 539264716));
      this.DataBinding.Layout.Controls.Add(this._LblText, 1, 1);
      this.DataBinding.Layout.Controls.Add(this.DataBinding.Caption, 1, 2);
      this.DataBinding.Layout.Controls.Add(this.DataBinding.Note, 1, 3);
      this.DataBinding.Layout.Controls.Add(this._TextBoxX_Search, 2, 2);
      this.DataBinding.Layout.Controls.Add(this.DataBinding.Combo, 2, 3);
      this.DataBinding.Layout.Controls.Add(this.DataBinding.Button, 2, 5);
      this.DataBinding.Layout.Controls.Add(this._ButtonX_Cancel, 3, 5);
      this.DataBinding.Layout.Name = FormLegend.DecodeString(1, 1L, null, 539264714);

      resources.ApplyResources(this._LblText, ColumnMappingWizard.DecodeString(6, null, 1188771427));
      this.DataBinding.Layout.SetColumnSpan(this._LblText, 3);
      this._LblText.Name = ColumnMappingWizard.DecodeString(3, null, 1188771430);

      resources.ApplyResources(this.DataBinding.Caption, SymbolManager2.Properties.Resources.DecodeString(2042844135, null, 7));
      this.DataBinding.Caption.Name = SymbolManager2.Properties.Resources.DecodeString(2042844131, null, 3);

      resources.ApplyResources(this.DataBinding.Note, EditEventGetter.DecodeString(3, 376851692, null));
      this.DataBinding.Note.Name = EditEventGetter.DecodeString(6, 376851689, null);

      this._TextBoxX_Search.Border.Class      = EditEventGetter.DecodeString(0, 376851699, null);
      this._TextBoxX_Search.Border.CornerType = eCornerType.Square;
      this.DataBinding.Layout.SetColumnSpan(this._TextBoxX_Search, 2);
      resources.ApplyResources(this._TextBoxX_Search, FrmDataLogin.DecodeString(1857193442, 1, typeof(OptionChainForm.ColumnKey), 7));
      this._TextBoxX_Search.Name             = FrmDataLogin.DecodeString(1857193442, 11, typeof(RecordLoader.PurchaseOrder), 7);
      this._TextBoxX_Search.PreventEnterBeep = true;

      this.DataBinding.Layout.SetColumnSpan(this.DataBinding.Combo, 2);
      this.DataBinding.Combo.DisplayMember = ColumnMappingWizard.DecodeString(0, null, 1188771436);
      resources.ApplyResources(this.DataBinding.Combo, FormLegend.DecodeString(5, 12L, null, 539264036));
      this.DataBinding.Combo.DrawMode          = DrawMode.OwnerDrawFixed;
      this.DataBinding.Combo.DropDownStyle     = ComboBoxStyle.DropDownList;
      this.DataBinding.Combo.FormattingEnabled = true;
      this.DataBinding.Combo.Name              = FormLegend.DecodeString(7, 0L, null, 539264038);
      this.DataBinding.Combo.Style             = eDotNetBarStyle.StyleManagerControlled;

      this.DataBinding.Button.AccessibleRole = AccessibleRole.PushButton;
      resources.ApplyResources(this.DataBinding.Button, SymbolManager2.Properties.Resources.DecodeString(2042844129, null, 5));
      this.DataBinding.Button.Name   = SymbolManager2.Properties.Resources.DecodeString(2042844131, null, 7);
      this.DataBinding.Button.Style  = eDotNetBarStyle.StyleManagerControlled;
      this.DataBinding.Button.Click += new EventHandler(this._ButtonX_OK_Click);

      this._ButtonX_Cancel.AccessibleRole = AccessibleRole.PushButton;
      this._ButtonX_Cancel.DialogResult   = DialogResult.Cancel;
      resources.ApplyResources(this._ButtonX_Cancel, FrmDataLogin.DecodeString(1857193434, 14, typeof(FormResources), 2));
      this._ButtonX_Cancel.Name  = FrmDataLogin.DecodeString(1857193436, 7, typeof(SymbolEditForm), 4);
      this._ButtonX_Cancel.Style = eDotNetBarStyle.StyleManagerControlled;

      resources.ApplyResources(this, FormLegend.DecodeString(1, 1L, null, 539264718));
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.DataBinding.Panel);
      this.DoubleBuffered  = true;
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox     = false;
      this.MinimizeBox     = false;
      this.Name            = SymbolManager2.Properties.Resources.DecodeString(2042844154, null, 3);
      this.DataBinding.Panel.ResumeLayout(false);
      this.DataBinding.Layout.ResumeLayout(false);
      this.DataBinding.Layout.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
