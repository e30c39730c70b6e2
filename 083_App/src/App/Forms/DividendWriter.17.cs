/*
 * Two helpers work over a securities grid and the MySQL connection in ConnectionHolder.cn. The
 * first scans a SuperGrid panel's rows for the row whose tag holds a given integer id and returns
 * that row's NAME cell. The second checks the connection, the record and a confirmation, then runs
 * a parameterised command for the record's Id inside a transaction. Only after a commit does it
 * call BrokerGridPanel.RemoveSecurityEntries with that Id.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace App.Forms
{
  internal static partial class DividendWriter
  {

    /// <summary>
    /// Returns string.Empty for a null panel, an id below 1, a missing grid or no matching row.
    /// Otherwise the first matching row wins.
    /// </summary>
    public static string GetRowNameAtIndex(GridPanel panel, int symbolId)
    {
      if (panel == null)
        return string.Empty;
      if (symbolId < 1)
        return string.Empty;
      beeSuperGrid grid = PositionEditForm.GetSuperGrid<GridElement>(panel, 64, '\0') as beeSuperGrid;
      if (grid == null)
        return string.Empty;
      foreach (GridElement element in (CustomCollection<GridElement>) CommissionGridPanel.GetRowItems<GridContainer>(panel, 147, 227))
      {
        GridRow row = (GridContainer) element as GridRow;
        if (row == null)
          continue;
        // Rows whose first tag lookup is null are skipped before the int cast is tried.
        if (DividendsForm.GetTag<GridElement>(row, 149, 'Ò') == null)
          continue;
        int id;
        try
        {
          // A tag that is not a boxed int throws here. The catch maps it to -1, which can never
          // equal a symbolId that passed the check above.
          id = (int) DividendsForm.GetTag<GridElement>(row, 283, 'Ŝ');
        }
        catch
        {
          id = -1;
        }
        if (id != symbolId)
          continue;
        // The cell value is cast with as, so a NAME that is not a string yields null rather than
        // empty.
        return SymbolManager2.Resources.Forms.FrmDataLogin.Ⴜ<beeSuperGrid, GridRow, object>(grid, row, (object) SecuritiesColumns.NAME, 731, 672) as string;
      }
      return string.Empty;
    }

    /// <summary>
    /// Returns true only after a commit. Each guard, a declined prompt or an exception returns
    /// false, and with interactive false no dialogs are shown.
    /// </summary>
    public static bool TrySaveRecord(DividendWriter.SecurityRecord record, bool interactive = true)
    {
      if (ConnectionHolder.cn == null)
        return false;
      if (SymbolManager2.Forms.FormLegend.ႰႠ<DbConnection>(ConnectionHolder.cn, 'ƌ', 'ƥ') != ConnectionState.Open)
        return false;
      if (record == null)
        return false;
      if (!SymbolManager2.Resources.Forms.FormLegend.Ⴓ('ő', 330) && record.PointValue != DataGridForm.ComputeCode('¥', 200))
      {
        if (interactive)
          SymbolManager2.Resources.Forms.FormLegend.Ⴐ<IWin32Window, string, string>(SymbolManager2.Resources.Forms.Common.ႳႨႼ(), SymbolManager2.Resources.Forms.Common.ႳႨႤ(), true, null, 754, 716);
        return false;
      }
      // Only a dialog result of 100 counts as confirmation. Any other result returns before the
      // query is built.
      if (interactive && SymbolManager2.Properties.Resources.ႠႳ<string, IWin32Window, string, string, string, string>(SymbolManager2.Resources.Forms.Common.ႼႠ(), BrokerSelectionForm.FormatText<object, string>(SymbolManager2.Resources.Forms.Common.ႥႼ(), record.Code, 514, 609), new string[2]
      {
        SymbolManager2.Resources.Forms.Common.ႠႭ(),
        SymbolManager2.Resources.Forms.Common.ႠႣ()
      }, null, DataFeedForm.LookupText(6L, 4, 851695585), DataFeedForm.LookupText(9L, 0, 851695589), false, DataFeedForm.LookupText(7L, 5, 851695584), 528, 554) != 100)
        return false;

      MySqlParameter ownerParameter = null;
      IEnumerable<char> query = StringDecoder.ႣႣ('£', 6, 1455502821, 1);
      // Only when this flag is false is text appended to the query and an Int32 owner parameter
      // created, so ownerParameter is otherwise left null and not added.
      if (!SymbolManager2.Resources.Forms.FormLegend.Ⴓ('t', 111))
      {
        query = DataFeedForm2.ConcatToString<string, string>(query as string, SymbolComboHelper.DecryptString(1814568894, 2, 5L, 'ó'), 'ɯ', 525);
        ownerParameter = new MySqlParameter(StringLookup.ႭႠ(961373806, null, 7, 11L), MySqlDbType.Int32);
        SymbolManager2.Resources.Forms.BrokersPanel.Ⴈ<DbParameter, object>(ownerParameter, (object) DataGridForm.ComputeCode('ϐ', 957), 'ΐ', 909);
      }

      bool saved = false;
      using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.cn))
      {
        try
        {
          using (MySqlCommand command = new MySqlCommand(query as string, ConnectionHolder.cn))
          {
            if (ownerParameter != null)
              FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(CommandParameters.Ⴐ<MySqlCommand>(command, 632, 'ɰ'), ownerParameter, 151, 179);
            MySqlParameterCollection parameters = CommandParameters.Ⴐ<MySqlCommand>(command, 968, 'π');
            MySqlParameter idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564191, 4, 6L, 'r'), MySqlDbType.Int32);
            idParameter.Value = (object) record.Id;
            parameters.Add(idParameter);
            command.ExecuteNonQuery();
          }
          transaction.Commit();
          saved = true;
        }
        catch (Exception ex)
        {
          // Failures are rolled back and logged, not rethrown, so callers see only false.
          transaction.Rollback();
          zalneBex.Logger.SymbolManager.Error(ex);
        }
      }

      if (!saved)
        return false;
      // This runs after the commit, so grid entries are dropped only when the database change
      // succeeded.
      BrokerGridPanel.RemoveSecurityEntries(record.Id);
      return true;
    }
  }
}
