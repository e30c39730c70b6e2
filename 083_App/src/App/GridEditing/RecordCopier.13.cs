/*
 * Both handlers respond to a left click on a securities grid cell in the USE_BIDASK or
 * TOTAL_RETURN column and write that cell's boolean value to the primary MySQL connection as a 1/0
 * parameter. Each one resolves the cell, its row and its column tag in turn and returns quietly as
 * soon as any piece is missing or the click does not qualify. SaveBoolSetting reads the security
 * ID and owner from a GridRowExt row. SaveRowFlags reads a SecurityRecord from the row tag, opens
 * a details form for the default column and mirrors the saved value onto the record.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using Common = SymbolManager2.Resources.NewSecurities.Common;
using CommonForms = SymbolManager2.Resources.Forms.Common;

namespace App.GridEditing {
    internal static partial class RecordCopier {

        /// <summary>
        ///  Is called when user clicks on a tick of the securities grid row.
        /// </summary>
        /// <param name="m"></param>
        public static void SaveBoolSetting(DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs m) {

            if (m is null)
                return;

            // Passes true to SetCancel before any check, so every early return below leaves the
            // event in that state; only a completed save reaches the line that sets Cancel to
            // false.
            BrokerCostsWizardForm.SetCancel<GridCellClickEventArgs>(m, true, 255, '¶');

            try {

                var cell = Common.GetGridCell<GridCellEventArgs>(m, '˹', 'ˎ');
                if (cell is null || OptionSettingsForm.GetGridRow<GridCell>(cell, 'Ϲ', 987) is null || FormDividends.GetCellColumn<GridCell>(cell, 'Ń', 347) is null)
                    return;

                var mouse = SymbolManagerForm.GetMouseArgs<GridCellClickEventArgs>(m, 854, 831);
                if (mouse is null || SymbolLegendForm.GetMouseButtons<MouseEventArgs>(mouse, 831, 'ͬ') != MouseButtons.Left)
                    return;

                SymbolManagerConnector.GridRowExt properties = OptionSettingsForm.GetGridRow<GridCell>(cell, 'ǋ', 489) as SymbolManagerConnector.GridRowExt;

                if (!(properties is SymbolManagerConnector.GridRowExt))
                    return;

                var column = FormTicks.GetTag<GridElement>(FormDividends.GetCellColumn<GridCell>(cell, '˧', 767), 241, 143) as beeUI.GenericColumnTag;
                if (column is null)
                    return;

                var columnId = (SecuritiesColumns)column.columnID;
                // Only these two columns are persisted; clicks on any other column end here
                // without touching the database.
                if (columnId != SecuritiesColumns.USE_BIDASK && columnId != SecuritiesColumns.TOTAL_RETURN)
                    return;

                var grid = BrokersPanel.GetSuperGrid<GridElement>(cell, 455, 'Ơ') as beeUI.beeSuperGrid;

                if (grid is beeUI.beeSuperGrid) {

                    var ownerCell = FormBrokerCosts.GetGridCell<beeUI.beeSuperGrid, GridRow, object>(grid, OptionSettingsForm.GetGridRow<GridCell>(cell, 'ϵ', 983), SecuritiesColumns.OWNER, 'ǡ', 425) as GridCell;
                    if (ownerCell is null)
                        return;

                    // The cast throws if the owner cell holds something other than a boxed int,
                    // and the catch block then cancels the event and logs the error.
                    var owner = (int)PurchaseOrderForm.GetCellValue<GridCell>(ownerCell, 696, 671);
                    // The save goes ahead when access is allowed, or otherwise only when the owner
                    // equals the value returned by ComputeChecksum.
                    if (!BrokerAssignmentForm.IsAccessAllowed(475, 474) && owner != ComboBoxHelpers.ComputeChecksum(621, 589))
                        return;

                    // The value read is whatever the clicked cell holds at this moment; a ticked
                    // cell gives true, which becomes parameter value 1.
                    bool active = (bool)PurchaseOrderForm.GetCellValue<GridCell>(cell, 113, 86);

                    // The column picks which text is placed between the two fixed pieces of the
                    // command text.
                    string param = columnId == SecuritiesColumns.USE_BIDASK ? FormWizardCommissioni.DecodeString(235218527, 'þ', 3) : FormWizardCommissioni.DecodeString(235218474, '<', 7);

                    using (var cmd = new MySqlCommand(ComboBoxHelpers.GetCachedString('\u0090', 3, 1185772847, null) + param + ComboBoxHelpers.GetCachedString('®', 5, 1185772800, null), AppSettings.ConnectionPrimary)) {
                        cmd.Parameters.Add(new MySqlParameter(DataManagerExt.ResolveText(5, 5, null, 62025773), MySqlDbType.Int32) { Value = active ? 1 : 0 });
                        // The row's SecurityID is the second parameter, so the command affects
                        // only records matching that ID.
                        cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(2, 0L, 1083098742), MySqlDbType.Int32) { Value = properties.SecurityID });
                        cmd.ExecuteNonQuery();
                    }

                    // Reached only after ExecuteNonQuery returns without throwing.
                    m.Cancel = false;
                }

            }

            catch (Exception error) {
                // Any failure while resolving the cell, casting values or running the command
                // cancels the event and is logged instead of being rethrown.
                m.Cancel = true;
                zalneBex.Logger.SymbolManager.Error(error);
            }
        }

        /// <summary>
        ///  Is called when user clicks on a tick or on the details cell of the securities grid row.
        /// </summary>
        /// <param name="m"></param>
        public static void SaveRowFlags(DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs m) {
            if (m is null) {
                return;
            }

            try {
                var cell = Common.GetGridCell<GridCellEventArgs>(m, 'Ɠ', 'Ƥ');
                if (cell is null || OptionSettingsForm.GetGridRow<GridCell>(cell, 'Ȝ', 574) is null || FormDividends.GetCellColumn<GridCell>(cell, 'ǅ', 430) is null) {
                    return;
                }

                var mouse = SymbolManagerForm.GetMouseArgs<GridCellClickEventArgs>(m, 1009, 920);
                if (mouse is null || SymbolLegendForm.GetMouseButtons<MouseEventArgs>(mouse, 607, 'Ȍ') != MouseButtons.Left) {
                    return;
                }

                var properties = FormTicks.GetTag<GridElement>(OptionSettingsForm.GetGridRow<GridCell>(cell, 'Ρ', 899), 183, 201) as SecurityRecord;
                if (!(properties is SecurityRecord)) {
                    return;
                }

                var column = FormTicks.GetTag<GridElement>(FormDividends.GetCellColumn<GridCell>(cell, 'Ɖ', 401), 499, 397) as beeUI.GenericColumnTag;
                if (column is null) {
                    return;
                }

                var columnId = (SecuritiesColumns)column.columnID;
                // A column tag holding the enum's default value opens the details form for the
                // row's record instead of saving anything.
                if (columnId == default(SecuritiesColumns)) {
                    SecurityDetailsForm.ShowForm(properties);
                    return;
                }

                if (columnId != SecuritiesColumns.USE_BIDASK && columnId != SecuritiesColumns.TOTAL_RETURN) {
                    return;
                }

                // Visible records are skipped, so only records with IsVisible false are saved.
                if (properties.IsVisible) {
                    return;
                }

                // Unlike SaveBoolSetting, the fallback comparison uses the record's Depth rather
                // than an owner cell.
                if (!BrokerAssignmentForm.IsAccessAllowed(933, 932) && properties.Depth != ComboBoxHelpers.ComputeChecksum(919, 951)) {
                    return;
                }

                bool active = (bool)PurchaseOrderForm.GetCellValue<GridCell>(cell, 920, 959);

                string param = columnId == SecuritiesColumns.USE_BIDASK ? FormWizardCommissioni.DecodeString(235218522, 'N', 6) : FormWizardCommissioni.DecodeString(235218473, '\n', 4);

                using (var cmd = new MySqlCommand(FormCurrencies.ConcatKey<string, string, string>(ComboBoxHelpers.GetCachedString('í', 7, 1185772843, null), param, ComboBoxHelpers.GetCachedString('f', 5, 1185772800, null), 982, 949), AppSettings.ConnectionPrimary)) {
                    CommonForms.GetCommandParameters<MySqlCommand>(cmd, 115, 91).Add(new MySqlParameter(DataManagerExt.ResolveText(2, 8, null, 62025770), MySqlDbType.Int32) { Value = active ? 1 : 0 });
                    // The record's Order, not a security ID, selects the affected rows here.
                    cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(5, 15L, 1083098737), MySqlDbType.Int32) { Value = properties.Order });
                    cmd.ExecuteNonQuery();
                }

                // The record is updated only after the command succeeds; for example, saving true
                // on USE_BIDASK sets IsReadOnly to true and leaves IsLocked unchanged.
                if (columnId == SecuritiesColumns.USE_BIDASK) {
                    properties.IsReadOnly = active;
                }
                else {
                    properties.IsLocked = active;
                }

                // No cancel flag is set up front in this method, so early returns leave Cancel as
                // the caller had it.
                m.Cancel = false;
            }
            catch (Exception error) {
                m.Cancel = true;
                zalneBex.Logger.SymbolManager.Error(error);
                return;
            }
        }

    }
}
