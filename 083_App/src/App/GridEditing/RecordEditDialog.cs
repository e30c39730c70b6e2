/*
 * Edits one record in a modal dialog. The constructor loads the record's name and an instrument
 * choice from the primary MySQL connection into the text box and combo box. The OK handler writes
 * them back inside a POTransaction. With insert false, it saves the name and the combo value
 * through an update or insert plus a change row, then refreshes the grid entry and deletes cached
 * files. With insert true, it only replaces the per-user link row. Three static helpers delete a
 * record, test ownership and reassign the owner without opening the dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SymbolManagerConnector;
using beeUI;
using zalneBex;
using calneVo;
using MySql.Data.MySqlClient;

namespace App.GridEditing
{
  internal sealed partial class RecordEditDialog : DevComponents.DotNetBar.Metro.MetroForm
  {
    /// <summary>
    /// Record key taken from the constructor's db argument; below 1 means no row exists yet.
    /// InsertRecord replaces it with the new id, and a failed save restores the earlier value.
    /// </summary>
    public int GetUserId
    {
      get;
      private set;
    } = -1;

    /// <summary>
    /// When true, the name box is disabled and OK only rewrites the per-user link for _id.
    /// </summary>
    private readonly bool _insert;
    private readonly int _id;
    /// <summary>
    /// Instrument id loaded on open, or -1 when none was found; OK compares against it to skip
    /// rewriting an unchanged link.
    /// </summary>
    private int _currentValue = -1;

    /// <summary>
    /// The combo is filled before FillInstruments so SelectItemByValue can find the stored value.
    /// _insert is assigned afterwards, which is harmless because FillInstruments never reads it.
    /// The KeyHandlerBinder instance is not kept.
    /// </summary>
    public RecordEditDialog(int db, int id, string name, bool insert)
    {
      _id = -1;
      this.InitializeComponent();
      this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "Raz0r16x16"));
      this.label23.Text = name;
      this.GetUserId = db;
      _id = id;
      this.txtName.Text = string.Empty;
      ComboBoxHelpers.FillComboBox(this.cmbInstrument);
      this.FillInstruments();
      this._insert = insert;
      txtName.Enabled = !insert;
      new KeyHandlerBinder(new List<Control> { txtName, cmbInstrument }, btnOk, btnCancel);
    }

    /// <summary>
    /// Returns without touching the controls when GetUserId is below 1 or the connection is not
    /// open, so a new record starts with an empty name and the combo's default selection.
    /// </summary>
    private void FillInstruments()
    {
      if (GetUserId < 1)
        return;

      if (!((AppSettings.ConnectionPrimary != null) && (AppSettings.ConnectionPrimary.State == System.Data.ConnectionState.Open)))
        return;

      _currentValue = -1;
      // The per-user retention row wins over the record's own column. For example, retention
      // holding 7 and the record holding 3 selects 7; with no retention row, 3 is selected.
      using (var cmd = new MySqlCommand(@"select IdInstrument from retention where iddb=@idb and id=@id", AppSettings.ConnectionPrimary))
      {
        cmd.Parameters.Add(new MySqlParameter ("@idb", MySqlDbType.Int32) {Value = _id});
        cmd.Parameters.Add(new MySqlParameter ("@id", MySqlDbType.Int32) {Value = UserInfo.SymbolManagerID});

        using (var reader = cmd.ExecuteReader())
        {
          if (reader.Read())
            _currentValue = reader.GetInt32(0);

          reader.Close();
        }
      }

      using (var cmd = new MySqlCommand("SQL_LOAD_RECORD", AppSettings.ConnectionPrimary))
      {
        cmd.Parameters.Add(new MySqlParameter ("@id", MySqlDbType.Int32) {Value = GetUserId});

        using (var reader = cmd.ExecuteReader())
        {
          if (reader.Read())
          {
            // GetString throws if the name column is null, and no handler here catches it.
            txtName.Text = reader.GetString(0);

            if (_currentValue < 0)
              _currentValue = reader.GetInt32(1);

            ComboBoxHelpers.SelectItemByValue(cmbInstrument, _currentValue);
          }

          reader.Close();
        }
      }
    }

    /// <summary>
    /// Returns with the dialog still open when _id is below 1 or the connection is closed.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
      if (_id < 1)
        return;

      if (!((AppSettings.ConnectionPrimary != null) && (AppSettings.ConnectionPrimary.State == System.Data.ConnectionState.Open)))
        return;

      if (!_insert)
      {
        // An empty name blocks the save and puts focus back on the box.
        if (string.IsNullOrEmpty(txtName.Text))
        {
          txtName.Focus();
          return;
        }

        bool saved = false;
        // Captured because InsertRecord sets GetUserId before commit; the catch restores it so a
        // rolled-back insert leaves no stale id.
        int previousId = GetUserId;

        using (var transaction = new POTransaction(AppSettings.ConnectionPrimary))
        {
          try
          {
            if (GetUserId >= 1)
              UpdateRecord();
            else
            {
              InsertRecord();
            }

            // Runs inside the same transaction, so the change row rolls back together with the
            // record.
            NotifyChange();
            transaction.Commit();
            saved = true;
          }
          catch (Exception ex)
          {
            transaction.Rollback();
            GetUserId = previousId;
            Logger.SymbolManager.Error(ex);
            beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32, string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText, ex.ExtendedMessage(-1)), true, null);
          }
        }

        if (!saved)
          return;

        // Only a newly created row gets a grid entry, keyed by _id and the id just inserted.
        if (previousId < 1)
          BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.T3, _id, GetUserId);

        // Reached only after a successful commit.
        BrokerSymbolForm.DeleteFilesForIds(_id, true);
        SymbolLegendForm.DeleteSymbolFiles(_id, true);
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
        return;
      }

      // Insert-mode path. A value below 1 means nothing valid is selected, so the dialog stays
      // open.
      int value = ComboBoxHelpers.GetSelectedValue(cmbInstrument);

      if (value < 1)
        return;

      // An unchanged selection skips the database and closes with OK.
      if (value != _currentValue)
      {
        bool updated = false;

        using (var transaction = new POTransaction(AppSettings.ConnectionPrimary))
        {
          try
          {
            // Delete followed by insert replaces the link; both share the transaction, so a
            // failure keeps the old link.
            using (var cmd = new MySqlCommand("SQL_DELETE_LINK", AppSettings.ConnectionPrimary))
            {
              cmd.Parameters.Add(new MySqlParameter ("@idb", MySqlDbType.Int32) {Value = _id});
              cmd.Parameters.Add(new MySqlParameter ("@iduser", MySqlDbType.Int32) {Value = UserInfo.SymbolManagerID});
              cmd.ExecuteNonQuery();
            }

            using (var cmd = new MySqlCommand("SQL_INSERT_LINK", AppSettings.ConnectionPrimary))
            {
              cmd.Parameters.Add(new MySqlParameter ("@idb", MySqlDbType.Int32) {Value = _id});
              cmd.Parameters.Add(new MySqlParameter ("@iduser", MySqlDbType.Int32) {Value = UserInfo.SymbolManagerID});
              cmd.Parameters.Add(new MySqlParameter ("@value", MySqlDbType.Int32) {Value = value});
              cmd.ExecuteNonQuery();
            }

            transaction.Commit();
            updated = true;
          }
          catch (Exception ex)
          {
            transaction.Rollback();
            Logger.SymbolManager.Error(ex);
            beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ResourceText32, string.Format(SymbolManager2.Resources.NewSecurities.Common.GetMenuText, ex.ExtendedMessage(-1)), true, null);
          }
        }

        if (!updated)
          return;
      }

      DialogResult = System.Windows.Forms.DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Stores the generated key, cast to int, in GetUserId; the caller's transaction decides
    /// whether it persists.
    /// </summary>
    private void InsertRecord()
    {
      using (var cmd = new MySqlCommand("SQL_INSERT_RECORD", AppSettings.ConnectionPrimary))
      {
        cmd.Parameters.Add(new MySqlParameter ("@iduser", MySqlDbType.Int32) {Value = UserInfo.SymbolManagerID});
        cmd.Parameters.Add(new MySqlParameter ("@idb", MySqlDbType.Int32) {Value = _id});
        cmd.Parameters.Add(new MySqlParameter ("@name", MySqlDbType.String) {Value = txtName.Text});
        cmd.Parameters.Add(new MySqlParameter ("@value", MySqlDbType.Int32) {Value = ComboBoxHelpers.GetSelectedValue(cmbInstrument)});
        cmd.ExecuteNonQuery();
        GetUserId = (int) cmd.LastInsertedId;
      }
    }

    /// <summary>
    /// Keyed by GetUserId; the affected-row count is not checked, so a missing row still counts as
    /// saved.
    /// </summary>
    private void UpdateRecord()
    {
      using (var cmd = new MySqlCommand("SQL_UPDATE_RECORD", AppSettings.ConnectionPrimary))
      {
        cmd.Parameters.Add(new MySqlParameter ("@id", MySqlDbType.Int32) {Value = GetUserId});
        cmd.Parameters.Add(new MySqlParameter ("@name", MySqlDbType.String) {Value = txtName.Text});
        cmd.Parameters.Add(new MySqlParameter ("@value", MySqlDbType.Int32) {Value = ComboBoxHelpers.GetSelectedValue(cmbInstrument)});
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Writes a change row stamped with the current UTC time for _id.
    /// </summary>
    private void NotifyChange()
    {
      using (var cmd = new MySqlCommand("SQL_INSERT_CHANGE", AppSettings.ConnectionPrimary))
      {
        cmd.Parameters.Add(new MySqlParameter ("@table", MySqlDbType.String) {Value = "TABLE_NAME"});
        cmd.Parameters.Add(new MySqlParameter ("@type", MySqlDbType.String) {Value = "CHANGE_TYPE"});
        cmd.Parameters.Add(new MySqlParameter ("@idb", MySqlDbType.Int32) {Value = _id});
        cmd.Parameters.Add(new MySqlParameter ("@date", MySqlDbType.DateTime) {Value = DateTime.UtcNow});
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Returns true only when the transaction commits and the delete affected at least one row. For
    /// example, a query that matches nothing returns 0 and yields false. Errors are logged, not
    /// shown.
    /// </summary>
    public static bool ExecuteRecordChange(int recordId)
    {
      if (recordId < 1)
        return false;

      if (!((AppSettings.ConnectionPrimary != null) && (AppSettings.ConnectionPrimary.State == System.Data.ConnectionState.Open)))
        return false;

      string query;
      MySqlParameter userParameter = null;
      bool done = false;
      int request = 0;

      // With this access pair the unrestricted command runs; otherwise the own-record command gets
      // the current user's id as @iduser.
      if (BrokerAssignmentForm.IsAccessAllowed(135, 134))
        query = "SQL_DELETE_RECORD";
      else
      {
        query = "SQL_DELETE_OWN_RECORD";
        userParameter = new MySqlParameter ("@iduser", MySqlDbType.Int32) {Value = UserInfo.SymbolManagerID};
      }

      using (var transaction = new POTransaction(AppSettings.ConnectionPrimary))
      {
        try
        {
          using (var cmd = new MySqlCommand(query, AppSettings.ConnectionPrimary))
          {
            cmd.Parameters.Add(new MySqlParameter ("@id", MySqlDbType.Int32) {Value = recordId});

            if (userParameter != null)
              cmd.Parameters.Add(userParameter);

            request = cmd.ExecuteNonQuery();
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

      return request > 0;
    }

    /// <summary>
    /// Checks the connection before the id, so a closed connection gives false even for id 0. An id
    /// below 1 gives true, as does the access pair. Otherwise the stored owner must equal the
    /// current user; a missing row leaves -1. Unlike the other helpers, exceptions propagate.
    /// </summary>
    public static bool IsOwnedByCurrentUser(int recordId)
    {
      if (!((AppSettings.ConnectionPrimary != null) && (AppSettings.ConnectionPrimary.State == System.Data.ConnectionState.Open)))
        return false;

      if (recordId < 1)
        return true;

      if (BrokerAssignmentForm.IsAccessAllowed(22, 23))
        return true;

      int ownerId = -1;

      using (var cmd = new MySqlCommand("SQL_SELECT_OWNER", AppSettings.ConnectionPrimary))
      {
        cmd.Parameters.Add(new MySqlParameter ("@id", MySqlDbType.Int32) {Value = recordId});

        using (var reader = cmd.ExecuteReader())
        {
          if (reader.Read())
            ownerId = reader.GetInt32(0);

          reader.Close();
        }
      }

      return ownerId == UserInfo.SymbolManagerID;
    }

    /// <summary>
    /// Reassigns the record's owner. An ownerId below 1, such as the default -1 or 0, means the
    /// current user; 5 means user 5. Failing the access pair returns false before any query, and
    /// the result is true only if a committed update touched a row.
    /// </summary>
    public static bool ExecuteInTransaction(int recordId, int ownerId = -1)
    {
      if (recordId < 1)
        return false;

      if (!((AppSettings.ConnectionPrimary != null) && (AppSettings.ConnectionPrimary.State == System.Data.ConnectionState.Open)))
        return false;

      if (!BrokerAssignmentForm.IsAccessAllowed(237, 236))
        return false;

      bool done = false;
      int request = 0;
      int owner = ownerId >= 1 ? ownerId : UserInfo.SymbolManagerID;

      using (var transaction = new POTransaction(AppSettings.ConnectionPrimary))
      {
        try
        {
          using (var cmd = new MySqlCommand("SQL_UPDATE_OWNER", AppSettings.ConnectionPrimary))
          {
            cmd.Parameters.Add(new MySqlParameter ("@id", MySqlDbType.Int32) {Value = recordId});
            cmd.Parameters.Add(new MySqlParameter ("@iduser", MySqlDbType.Int32) {Value = owner});
            request = cmd.ExecuteNonQuery();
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

      return request > 0;
    }

  }
}
