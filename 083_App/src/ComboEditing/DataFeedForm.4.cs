/*
 * Writes data from the form's selections to MySQL through the shared ConnectionHolder connection,
 * using parameterized commands. InsertRecord adds one row built from dataManager and the selected
 * market, futures, item summary and combo value, and saves the new row's generated id in
 * pendingCount. InsertRecordDetails writes the same selection values keyed by pendingCount, so it
 * must run after InsertRecord. InsertIdBatch runs one insert for each id in the set loaded for
 * dataManager.RecordId.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
    internal sealed partial class DataFeedForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Adds one row for dataManager.RecordId and the current selections, then keeps the
        /// generated key in pendingCount.
        /// </summary>
        private void InsertRecord()
        {
            using (var cmd = new MySqlCommand(ParameterNames.DecodeString(1, 376851114, null), ConnectionHolder.Connection))
            {
                cmd.Parameters.Add(ParameterNames.DecodeString(3, 376851570, null), MySqlDbType.Int32).Value = BrokerEditForm.ComputeKey(1018, 953);
                cmd.Parameters.Add(ParameterNames.DecodeString(8, 376851668, null), MySqlDbType.Int32).Value = dataManager.RecordId;
                cmd.Parameters.Add(SymbolManager2.Properties.Resources.DecodeString(2042844951, null, 5), MySqlDbType.String).Value = GetSelectedMarket();
                cmd.Parameters.Add(ComboItemLookup.DecodeString(5, 1083014381, 14), MySqlDbType.String).Value = GetSelectedFutures();
                cmd.Parameters.Add(SymbolManager2.Properties.Resources.DecodeString(2042845161, null, 5), MySqlDbType.MediumText).Value = BuildItemSummary();
                cmd.Parameters.Add(FormLegend.DecodeString(0, 2, null, 539264530), MySqlDbType.Int32).Value = ComboItemHelper.GetSelectedValue(dataManager.ItemCombo);
                cmd.ExecuteNonQuery();
                pendingCount = (int)cmd.LastInsertedId;
            }
        }
        /// <summary>
        /// Uses pendingCount as its key, so calling it before InsertRecord uses the key from an
        /// earlier insert or the field's start value.
        /// </summary>
        private void InsertRecordDetails()
        {
            using (var cmd = new MySqlCommand(ComboItemLookup.DecodeString(2, 1083014285, 11), ConnectionHolder.Connection))
            {
                cmd.Parameters.Add(FrmDataLogin.DecodeString(1857193030, 6, typeof(global::App.GridEditing.AppSettings.FixedCategories), 7), MySqlDbType.Int32).Value = pendingCount;
                cmd.Parameters.Add(SymbolManager2.Properties.Resources.DecodeString(2042844948, null, 6), MySqlDbType.String).Value = GetSelectedMarket();
                cmd.Parameters.Add(ComboItemLookup.DecodeString(6, 1083014382, 27), MySqlDbType.String).Value = GetSelectedFutures();
                cmd.Parameters.Add(SymbolManager2.Properties.Resources.DecodeString(2042845162, null, 6), MySqlDbType.MediumText).Value = BuildItemSummary();
                cmd.Parameters.Add(FormLegend.DecodeString(3, 1, null, 539264529), MySqlDbType.Int32).Value = ComboItemHelper.GetSelectedValue(dataManager.ItemCombo);
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Inserts one row per id from the set for dataManager.RecordId, with the other values the
        /// same on every row.
        /// </summary>
        private void InsertIdBatch()
        {
            object no = SecurityGridPanel.LoadIdSet(dataManager.RecordId);
            // Returns with no database call when the loaded value is not a HashSet<int> or is
            // empty.
            if (!(no is HashSet<int>) || (no as HashSet<int>).Count < 1) return;
            using (var cmd01 = new MySqlCommand(BrokerCostForm.DecodeString(5, 0, 1351609080), ConnectionHolder.Connection))
            {
                // This parameter is kept in a variable so the loop can change only its value and
                // reuse the one command.
                var serviceParam = new MySqlParameter(FormLegend.DecodeString(8, 14, null, 539264661), MySqlDbType.Int32);
                cmd01.Parameters.Add(BrokerCostForm.DecodeString(2, 4, 1351608836), MySqlDbType.String).Value = FrmDataLogin.DecodeString(1857193147, 8, typeof(ControlKeyBinder.CheckBoxListHandler), 4);
                cmd01.Parameters.Add(SymbolManager2.Properties.Resources.DecodeString(2042843706, null, 8), MySqlDbType.String).Value = ColumnMappingWizard.DecodeString(4, null, 1188770814);
                cmd01.Parameters.Add(FormLegend.DecodeString(7, 13, null, 539264648), MySqlDbType.DateTime).Value = PurchaseOrderControl.GetCurrentTime(669, 650);
                cmd01.Parameters.Add(serviceParam);
                // The set's ids are distinct, so no id is inserted twice by one call; each
                // ExecuteNonQuery runs as its own statement.
                foreach (var sVCNo in (no as HashSet<int>))
                {
                    serviceParam.Value = sVCNo;
                    cmd01.ExecuteNonQuery();
                }
            }
        }
    }
}
