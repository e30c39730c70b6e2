/*
 * Saves a value chosen in a SuperGrid combo-box cell to MySQL, and also holds thin wrappers around
 * single properties and calls. SaveComboSelection first runs a chain of guard checks on the
 * connection, the edit arguments and the cell, and reads the chosen item's value as an Int32. It
 * then runs one parameterized command inside a POTransaction. Only after the commit does it write
 * the item's text into the cell and refresh the grid. The static constructor runs
 * ControlStyler.Initialize once, before any member of the class is first used.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using beeUI;

namespace App.Forms
{
    internal static partial class GridComboEditor
    {
        /// <summary>
        /// Each guard below returns early without touching the database, so a missing connection,
        /// cell, row, column, panel or edit control leaves the grid as it is. An id of zero or less
        /// is also rejected.
        /// </summary>
        [SecuritySafeCritical]
        public static void SaveComboSelection(GridEditEventArgs e, Int32 id)
        {
            SymbolManager2.Forms.FormLegend.SetCancel<CancelEventArgs>(e, true, '\u00E4', 129);
            if (ConnectionHolder.cn == null)
            {
                return;
            }
            if (SymbolManager2.Forms.FormLegend.GetConnectionState<DbConnection>(ConnectionHolder.cn, 'N', 'g') != ConnectionState.Open)
            {
                return;
            }
            if (e == null)
            {
                return;
            }
            if (SymbolManager2.Resources.Forms.BrokersPanel.GetGridCell<GridEditEventArgs>(e, 75, 102) == null)
            {
                return;
            }
            if (OrderEntryForm.GetRowOfCell<GridCell>(SymbolManager2.Resources.Forms.BrokersPanel.GetGridCell<GridEditEventArgs>(e, 932, 905), '\u0195', 502) == null)
            {
                return;
            }
            if (SymbolManager2.Resources.Forms.Common.GetGridColumn<GridCell>(SymbolManager2.Resources.Forms.BrokersPanel.GetGridCell<GridEditEventArgs>(e, 991, 1010), '\u03D5', 976) == null)
            {
                return;
            }
            if (SymbolManager2.Resources.Forms.FuturesPanel.GetGridPanel<GridEditEventArgs>(e, 335, '\u011B') == null)
            {
                return;
            }
            if (SymbolManager2.Resources.Forms.FormLegend.GetEditControl<GridEditEventArgs>(e, 184, '\u00B5') == null)
            {
                return;
            }
            if (id <= 0)
            {
                return;
            }

            // The as-cast gives null when the active editor is not a GridComboBoxExEditControl, so
            // other editor types end here.
            GridComboBoxExEditControl editControl = SymbolManager2.Resources.Forms.FormLegend.GetEditControl<GridEditEventArgs>(e, 709, '\u02C8') as GridComboBoxExEditControl;
            if (editControl == null)
            {
                return;
            }

            // A null item means nothing is selected. The helper is called with true before
            // returning, as on the other failure paths.
            ComboItem selectedItem = SymbolMappingForm.GetSelectedItem<ComboBox>(editControl, '\u001B', 33) as ComboItem;
            if (selectedItem == null)
            {
                SymbolManager2.Forms.FormLegend.SetCancel<CancelEventArgs>(e, true, '\u000F', 106);
                return;
            }

            Int32 brokerId;
            // Unboxing to Int32 throws when Value is null or is not a boxed Int32. For example, a
            // boxed 5 yields 5, but the string "5" or a boxed long goes to the catch and yields
            // -1.
            try
            {                // Get the selected value
                brokerId = (Int32)selectedItem.Value;
            }
            catch
            {
                brokerId = -1;
            }

            // Only negative values are rejected here, so a broker value of 0 still gets saved,
            // while an id of 0 was already refused above.
            if (brokerId < 0)
            {
                SymbolManager2.Forms.FormLegend.SetCancel<CancelEventArgs>(e, true, '\u00A1', 196);
                return;
            }

            // The using block disposes the transaction on every exit path, including the early
            // return from the catch.
            using (var tr = new POTransaction(ConnectionHolder.cn))
            {
                try
                {
                    MySqlParameter prms = null;
                    string sql16 = (string)DataFeedForm2.DecodeText(13, 1071700721, 5);
                    // Picks one of two query endings. Only the else branch builds the extra Int32
                    // parameter, so prms stays null in the first case.
                    if (SymbolManager2.Resources.Forms.FormLegend.CheckFlag('\u0346', 861))
                    {
                        sql16 = DataFeedForm2.ConcatToString<string, string>(sql16, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224319316, null, 0), '\u020B', 617);
                    }
                    else
                    {
                        sql16 = DataFeedForm2.ConcatToString<string, string>(sql16, SymbolComboHelper.DecryptString(1814567233, 5, 6L, 'i'), '\u0357', 821);
                        MySqlParameter codeParameter = new MySqlParameter(StringLookup.GetText(961373804, null, 5, 6L), MySqlDbType.Int32);
                        SymbolManager2.Resources.Forms.BrokersPanel.SetValue<DbParameter, object>(codeParameter, DataGridForm.ComputeCode('\u025C', 561), '^', 67);
                        prms = codeParameter;
                    }                    // Create SQL-query

                    using (var cmd = new MySqlCommand(sql16, ConnectionHolder.cn))
                    {
                        // The is-check is false for null, so the extra parameter is added only
                        // when the else branch above created it.
                        if (prms is MySqlParameter)
                        {
                            FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(CommandParameters.GetParameters<MySqlCommand>(cmd, 218, '\u00D2'), prms, 893, 857);
                        }

                        MySqlParameterCollection valueParameters = CommandParameters.GetParameters<MySqlCommand>(cmd, 444, '\u01B4');
                        // The parameter name comes from a helper that also receives id. The value
                        // bound to it is brokerId.
                        MySqlParameter prmValue = new MySqlParameter(StringDecoder.Decode('\u00CD', id, 1455502748, 3), MySqlDbType.Int32);
                        SymbolManager2.Resources.Forms.BrokersPanel.SetValue<DbParameter, object>(prmValue, brokerId, '\u00D5', 200);
                        FuturesSymbolForm.AddParameter<MySqlParameter, MySqlParameterCollection>(valueParameters, prmValue, 599, 627);

                        MySqlParameterCollection idParameters = CommandParameters.GetParameters<MySqlCommand>(cmd, 146, '\u009A');
                        MySqlParameter prmId = new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 12L, '\u00D7'), MySqlDbType.Int32);
                        prmId.Value = id;
                        idParameters.Add(prmId);                        // Update PO position broker

                        // The affected-row count is discarded, so a command that matches no row
                        // still commits and still updates the cell.
                        cmd.ExecuteNonQuery();
                    }

                    // Commit comes only after the command succeeds. Any exception from building or
                    // running it skips the commit and goes to the rollback.
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    // On failure the change is rolled back and logged, and the edit is cancelled.
                    // The return skips the cell update, so the grid keeps its old text.
                    tr.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    e.Cancel = true;
                    return;
                }
            }

            // Reached only after a successful commit. The cell shows the item's Text, while the
            // database got its Value.
            e.GridCell.Value = selectedItem.Text;
            e.Cancel = false;
            // The column goes through None and then back to its saved mode, so it ends on the same
            // setting but still registers a change.
            ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
            e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            // SuperGrid can be null for a cell that is not attached to a grid, so the refresh is
            // skipped in that case.
            if (e.GridCell.SuperGrid != null)
            {                // Force grid to update
                e.GridCell.SuperGrid.Update();
            }
        }

        /// <summary>
        /// The CLR runs this once per application domain, before the first access to any static
        /// member of the class.
        /// </summary>
        [SecuritySafeCritical]
        static GridComboEditor()
        {
            ControlStyler.Initialize();
        }

        /// <summary>
        /// The key parameters of each wrapper from here on are unused. Every one just forwards to a
        /// single property or call.
        /// </summary>
        [SecuritySafeCritical]
        internal static AppDomain GetCurrentAppDomain(Int32 key1, Int16 key2)
        {
            return AppDomain.CurrentDomain;
        }

        /// <summary>
        /// Standard list controls return -1 here when nothing is selected.
        /// </summary>
        [SecuritySafeCritical]
        internal static Int32 GetSelectedIndex<T0>(T0 control, Int32 key1, Char key2) where T0 : ListControl
        {
            return control.SelectedIndex;
        }

        [SecuritySafeCritical]
        internal static void SetControlEnabled<T0>(T0 control, Boolean enabled, Int32 key1, Int32 key2) where T0 : Control
        {
            control.Enabled = enabled;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroColorParameters(Char key1, Int16 key2)
        {
            // Returns the application-wide StyleManager settings, so changes made through the
            // result affect every styled control.
            return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
        }

        /// <summary>
        /// ComboBox rejects widths below 1 with an ArgumentOutOfRangeException.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetDropDownWidth<T0>(T0 comboBox, Int32 width, Int16 key1, Char key2) where T0 : ComboBox
        {
            comboBox.DropDownWidth = width;
        }

        [SecuritySafeCritical]
        internal static void OpenConnection<T0>(T0 connection, Char key1, Char key2) where T0 : DbConnection
        {
            // Opens whatever DbConnection is passed in. The caller owns the connection and must
            // close it.
            connection.Open();
        }

        [SecuritySafeCritical]
        internal static void SetProgressMaximum<T0>(T0 progressBar, Int32 maximum, Char key1, Int32 key2) where T0 : DevComponents.DotNetBar.Controls.ProgressBarX
        {
            progressBar.Maximum = maximum;
        }

        [SecuritySafeCritical]
        internal static Font GetVisualStyleFont<T0>(T0 style, Int32 key1, Char key2) where T0 : VisualStyle
        {
            return style.Font;
        }

        [SecuritySafeCritical]
        internal static void SetWizardHeaderIndent<T0>(T0 wizard, Int32 indent, Int16 key1, Char key2) where T0 : DevComponents.DotNetBar.Wizard
        {
            wizard.HeaderDescriptionIndent = indent;
        }
    }
}
