/*
 * Writes a value picked in a grid combo-box cell to the database and loads the item lists such
 * combo editors offer. SaveComboSelection checks the connection, edit event and target record,
 * runs a parameterised update in a transaction, and only after a commit updates the record and the
 * cell. LoadFontMetrics reads value/text pairs, measures how wide the dropdown must be, and keeps
 * the result in one of two static caches chosen by useHeader. ResetCache clears both caches so the
 * next load queries again.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace SecurityGrid
{
    static partial class ComboCellEditor
    {
        public static void SaveComboSelection(GridEditEventArgs args, string fieldName, int recordId, LegendLoader.PageRecord record)
        {
            // The edit starts out cancelled, so every early return below rejects it. Only the
            // success path at the end sets Cancel back to false.
            args.Cancel = true;

            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }

            if (args == null
                || args.GridCell == null
                || args.GridCell.GridRow == null
                || args.GridCell.GridColumn == null
                || args.GridPanel == null
                || args.EditControl == null)
            {
                return;
            }

            // A recordId of zero or less is treated as no row to update.
            if (string.IsNullOrEmpty(fieldName) || recordId <= 0 || record == null)
            {
                return;
            }

            if (!(args.EditControl is GridComboBoxExEditControl gridComboBoxExEditControl)
                || !(gridComboBoxExEditControl.SelectedItem is ComboItem comboItem))
            {
                return;
            }

            var nextValue = -1;

            try
            {
                // This is an unboxing cast, so it works only when Value holds a boxed int. Any
                // other type, such as a long, throws and lands in the catch, which leaves the edit
                // cancelled.
                nextValue = (int) comboItem.Value;
            }
            catch
            {
                args.Cancel = true;

                return;
            }

            using (var transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    MySqlParameter managerParameter = null;

                    var commandText = BrokersForm.DecodeLookupString(5, 509997834, null) + MySqlHelper.EscapeString(fieldName);

                    // Non-administrators get extra query text and a manager-id parameter.
                    // Administrators get neither, so managerParameter stays null.
                    if (FeatureFlags.IsAdministrator())
                    {
                        commandText += FormSectors.DecodeString(6, null, typeof(BrokerGridForm.ScheduleEntry), 1750124425);
                    }
                    else
                    {
                        commandText += CommissionForm.DecodeText(7, '/', 659074162, 2);

                        managerParameter = new MySqlParameter(LegendForm.DecodeString(174625490, 6, null), MySqlDbType.Int32);
                        managerParameter.Value = CommissionEditor.GetManagerId();
                    }

                    // The update binds three Int32 parameters: the optional manager id, the
                    // selected value and the record id. Only the field name is spliced into the
                    // text, after escaping.
                    using (var command = new MySqlCommand(commandText, ConnectionHolder.Connection2))
                    {
                        if (managerParameter != null)
                        {
                            command.Parameters.Add(managerParameter);
                        }

                        var valueParameter = new MySqlParameter(BrokersForm.DecodeLookupString(5, 510000206, null), MySqlDbType.Int32);
                        valueParameter.Value = nextValue;
                        command.Parameters.Add(valueParameter);

                        var idParameter = new MySqlParameter(FormSectors.DecodeString(0, null, typeof(BrokerGridForm.ScheduleEntry), 1750130640), MySqlDbType.Int32);
                        idParameter.Value = recordId;
                        command.Parameters.Add(idParameter);

                        command.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception exception)
                {
                    // On any failure the transaction is rolled back and logged. The method then
                    // returns before touching the record or the cell, so they keep showing the old
                    // value.
                    transaction.Rollback();

                    Logger.SymbolManager.Error(exception);

                    args.Cancel = true;

                    return;
                }
            }

            // This runs only after a commit, so the in-memory record and the database now hold the
            // same selection.
            record.LotSize = nextValue;
            record.Isin = comboItem.Text;

            args.GridCell.Value = comboItem.Text;

            args.GridCell.InvalidateRender();

            args.Cancel = false;

            // The column's auto-size mode is set to None and then back to its saved value, so the
            // column ends with the setting it had before.
            var originalAutoSizeMode = args.GridCell.GridColumn.AutoSizeMode;

            args.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;

            args.GridCell.GridColumn.AutoSizeMode = originalAutoSizeMode;

            if (args.GridCell.SuperGrid != null)
            {
                args.GridCell.SuperGrid.Update();
            }
        }

        /// <summary>
        /// Returns the cached list for the chosen mode if there is one, or builds it once. A failed
        /// load returns null and caches nothing, so the next call tries again.
        /// </summary>
        private static ComboItemCache LoadFontMetrics(Font font, bool useHeader)
        {
            if (useHeader)
            {
                if (cachedMetricsBackup != null) return cachedMetricsBackup;
            }
            else if (cachedSource != null)
            {
                return cachedSource;
            }

            var results = new ComboItemCache();

            try
            {
                MySqlParameter managerParameter = null;

                string commandText;

                if (FeatureFlags.IsAdministrator())
                {
                    commandText = LegendForm.DecodeString(174628380, 7, null);
                }
                else
                {
                    commandText = LegendForm.DecodeStringAlt(8L, 18, 2, 1476783617);

                    managerParameter = new MySqlParameter(LegendForm.DecodeString(174625489, 5, null), MySqlDbType.Int32);
                    managerParameter.Value = CommissionEditor.GetManagerId();
                }

                var width = 0;

                var stringBuilder = new StringBuilder();

                var parameters = managerParameter != null
                    ? new MySqlParameter[] { managerParameter }
                    : Array.Empty<MySqlParameter>();

                using (var dataReader = MySqlHelper.ExecuteReader(
                    AccountSetupForm.GetConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions.None),
                    commandText,
                    parameters))
                {
                    while (dataReader.Read())
                    {
                        var numericValue = dataReader.GetInt32(0);

                        // In header mode, rows whose value is not in ListedCategories are skipped.
                        // They are left out of the list and of the width measurement.
                        if (useHeader && !ConnectionHolder.ListedCategories.Contains((global::App.GridEditing.AppSettings.FixedCategories) numericValue))
                            continue;

                        var text = dataReader.GetString(1);

                        // Texts are joined with no separator, so the measured width covers all
                        // item texts placed end to end.
                        stringBuilder.Append(text);

                        var comboItem = new ComboItem(text, numericValue);

                        results.Items.Add(comboItem);
                    }

                    dataReader.Close();
                }

                if (font != null)
                {
                    var size = TextRenderer.MeasureText(stringBuilder.ToString(), font, new Size(2000, 2000),
                        TextFormatFlags.TextBoxControl);

                    width = size.Width;
                }
                else
                {
                    // With no font given, a temporary 9-point regular font is used for measuring
                    // and disposed straight after.
                    using (var defaultFont = new Font(FormSectors.DecodeString(8, null, typeof(FormMarkets), 1750129637), 9f, FontStyle.Regular))
                    {
                        var size = TextRenderer.MeasureText(stringBuilder.ToString(), defaultFont, new Size(2000, 2000),
                            TextFormatFlags.TextBoxControl);

                        width = size.Width;
                    }
                }

                // An empty list measures to width 0 and falls back to 100.
                if (width < 1)
                {
                    width = 100;
                }

                // The scroll bar width plus 8 pixels is added. For example, a measured width of
                // 140 with a 17-pixel scroll bar gives 140 + 25 = 165.
                var verticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth + 8;

                width = width + verticalScrollBarWidth;

                // The final width is stored in ItemIndex.
                results.ItemIndex = width;
            }
            catch (Exception exception)
            {
                Logger.SymbolManager.Error(exception);

                return null;
            }

            // Only successful loads reach this point, so each cache holds either null or a
            // complete list.
            if (useHeader)
            {
                cachedMetricsBackup = results;
            }
            else
            {
                cachedSource = results;
            }

            return results;
        }

        /// <summary>
        /// After this call, the next LoadFontMetrics call for either mode reads from the database
        /// again.
        /// </summary>
        public static void ResetCache()
        {
            cachedMetricsBackup = null;
            cachedSource = null;
        }
    }
}
