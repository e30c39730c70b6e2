/*
 * Saves a purchase order by running a fixed series of parameterized commands, in the order listed,
 * on the shared connection inside one transaction. A local helper binds and executes each command.
 * The first exception rolls everything back and is logged. Success is reported only after the
 * commit.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace ComboEditing {
  internal static partial class RecordLoader {
    /// <summary>
    /// Returns false without touching the database when there is no order or no open shared
    /// connection. Otherwise the result tells whether the commit happened.
    /// </summary>
    public static bool SavePurchaseOrder(PurchaseOrder order, int ownerId = -1) {
      if (ConnectionHolder.Connection == null) {
        return false;
      }
      if (ConnectionHolder.Connection.State != ConnectionState.Open) {
        return false;
      }
      if (order == null) {
        return false;
      }
      // The id is read once and bound to every command that takes the id parameter.
      int orderId = order.OrderID;

      // Each call builds, runs and disposes its own command. Results are ignored, and exceptions
      // propagate to the catch below.
      void Execute(string commandText, params MySqlParameter[] parameters) {
        using (var command = new MySqlCommand(commandText, ConnectionHolder.Connection)) {
          foreach (MySqlParameter parameter in parameters) {
            command.Parameters.Add(parameter);
          }
          command.ExecuteNonQuery();
        }
      }

      bool saved = false;
      using (var transaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection)) {
        try {
          MySqlParameter ownerParameter;
          // An owner id of 1 or more is used as given. The default -1, zero and other negatives
          // fall back to a computed value under a different parameter name.
          if (ownerId >= 1) {
            ownerParameter = new MySqlParameter(ParameterNames.DecodeString(5, 376851572, null), MySqlDbType.Int32);
            ownerParameter.Value = ownerId;
          }
          else {
            ownerParameter = new MySqlParameter(ParameterNames.DecodeString(7, 376851574, null), MySqlDbType.Int32);
            ownerParameter.Value = BrokerEditForm.ComputeKey(71, 4);
          }
          // These parameter objects are shared by many of the commands below, so their values stay
          // fixed for the whole save.
          var idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857193028, 4, typeof(SymbolManager2.Resources.Forms.OptionsPanel), 5), MySqlDbType.Int32);
          idParameter.Value = orderId;

          // A failure in any of these commands skips the remaining ones and the commit.
          Execute(ParameterNames.DecodeString(1, 376850241, null));
          Execute(BrokerCostForm.DecodeString(7, 6L, 1351607924));
          Execute(ComboItemLookup.DecodeString(5, 1083012262, 21), idParameter);
          Execute(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857194622, ownerId, typeof(SecuritiesColumns), 3), idParameter);
          Execute(BrokerCostForm.DecodeString(7, 8L, 1351608228), ownerParameter, idParameter);
          Execute(SymbolManager2.Resources.Forms.FormLegend.DecodeString(0, 5L, null, 539268838), ownerParameter, idParameter);
          Execute(ParameterNames.DecodeString(4, 376850292, null), ownerParameter, idParameter);
          Execute(ColumnMappingWizard.DecodeString(7, null, 1188772357), ownerParameter, idParameter);
          Execute(SymbolManager2.Properties.Resources.DecodeString(2042839832, null, 1), ownerParameter, idParameter);
          Execute(ComboItemLookup.DecodeString(6, 1083009865, 6), ownerParameter, idParameter);
          Execute(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857194529, ownerId, typeof(OrderStatuses.Entry), 0), ownerParameter);
          Execute(SymbolManager2.Properties.Resources.DecodeString(2042840005, null, 6), ownerParameter);
          Execute(ParameterNames.DecodeString(6, 376850226, null), ownerParameter, idParameter);
          Execute(ColumnMappingWizard.DecodeString(2, null, 1188772828), ownerParameter);
          Execute(SymbolManager2.Resources.Forms.FormLegend.DecodeString(8, 0L, null, 539268896), ownerParameter);
          Execute(SymbolManager2.Resources.Forms.FrmDataLogin.DecodeString(1857194698, ownerId, typeof(MarketEditForm), 2), ownerParameter, idParameter);
          Execute(BrokerCostForm.DecodeString(8, 2L, 1351608216), ownerParameter);
          Execute(ComboItemLookup.DecodeString(3, 1083009848, 19), ownerParameter);
          Execute(ColumnMappingWizard.DecodeString(8, null, 1188772717), ownerParameter, idParameter);
          Execute(SymbolManager2.Properties.Resources.DecodeString(2042839150, null, 2), ownerParameter);
          Execute(ParameterNames.DecodeString(7, 376850415, null), ownerParameter);
          Execute(BrokerCostForm.DecodeString(5, 15L, 1351608113));
          Execute(ComboItemLookup.DecodeString(8, 1083010007, 20));

          // saved is set only after Commit returns, so a failed commit also ends in a rollback and
          // false.
          transaction.Commit();
          saved = true;
          // The passed owner id is stored as is, including -1 when none was given.
          order.OwnerID = ownerId;
        }
        catch (Exception ex) {
          // Errors are logged, not rethrown, so callers see failure only as false.
          transaction.Rollback();
          zalneBex.Logger.SymbolManager.Error(ex);
        }
      }
      return saved;
    }
  }
}
