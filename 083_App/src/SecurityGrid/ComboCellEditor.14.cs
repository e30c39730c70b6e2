/*
 * Saves a SuperGrid combo-box edit to MySQL through the shared second connection, then shows the
 * chosen text in the cell. SaveSelectedItem reads the selected item's integer value and runs a
 * single parameterised UPDATE-style command inside a POTransaction. Only after the commit does it
 * accept the edit and refresh the grid. The remaining methods are thin generic wrappers, each
 * forwarding to one framework or UI-library call.
 */
using System;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace SecurityGrid
{
    internal static partial class ComboCellEditor
    {
        /// <summary>
        /// The edit is accepted only when the connection is open, the event and its cell, row,
        /// column and panel are present, recordId is positive, and the combo's value unboxes to a
        /// non-negative int.
        /// </summary>
        public static void SaveSelectedItem(GridEditEventArgs e, int recordId)
        {
            // Cancelled by default, so every early return leaves the cell unchanged; only the
            // success path below sets Cancel back to false.
            e.Cancel = true;
            if (ConnectionHolder.Connection2 == null)
            {
                return;
            }
            if (ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return;
            }
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null)
            {
                return;
            }
            if (e.EditControl == null)
            {
                return;
            }
            if (recordId <= 0)
            {
                return;
            }

            GridComboBoxExEditControl comboControl = e.EditControl as GridComboBoxExEditControl;
            if (comboControl == null)
            {
                return;
            }

            beeUI.ComboItem selectedItem = comboControl.SelectedItem as beeUI.ComboItem;
            if (selectedItem == null)
            {
                e.Cancel = true;
                return;
            }

            int itemId;
            try
            {
                // This is an unboxing cast, so it succeeds only for a boxed int. A null value or a
                // boxed long such as 5L throws, becomes -1, and is rejected below; 0 is still
                // accepted.
                itemId = (int)selectedItem.Value;
            }
            catch
            {
                itemId = -1;
            }
            if (itemId < 0)
            {
                e.Cancel = true;
                return;
            }

            // Commit is inside the try, so a failing ExecuteNonQuery or Commit both roll back, get
            // logged, and leave the edit cancelled.
            using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection2))
            {
                try
                {
                    MySqlParameter managerParameter = null;
                    string sql = PurchaseOrderPanel.ReadTableString(5, 2, typeof(BrokerGridForm), 1009695658);
                    // The flag picks the SQL suffix; only this branch adds the manager-id
                    // parameter, so the parameter count depends on it.
                    if (FeatureFlags.ႷႳ(816, 776))
                    {
                        sql = sql + FormSectors.Ⴗ(5, null, typeof(FormCategories), 1750124426);
                        managerParameter = new MySqlParameter(LegendForm.DecodeString(174625494, 2, null), MySqlDbType.Int32);
                        managerParameter.Value = CommissionEditor.GetManagerId(328, 290);
                    }
                    else
                    {
                        sql = sql + CommissionForm.ႷႨ(29, 'ê', 659074164, 4);
                    }

                    using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection2))
                    {
                        if (managerParameter != null)
                        {
                            command.Parameters.Add(managerParameter);
                        }

                        MySqlParameter itemParameter = new MySqlParameter(BrokersForm.DecodeLookupString(0, 510000203, null), MySqlDbType.Int32);
                        itemParameter.Value = itemId;
                        command.Parameters.Add(itemParameter);

                        MySqlParameter recordParameter = new MySqlParameter(FormSectors.Ⴗ(5, null, typeof(SecuritiesPanel.ResourceKey), 1750130645), MySqlDbType.Int32);
                        recordParameter.Value = recordId;
                        command.Parameters.Add(recordParameter);

                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    zalneBex.Logger.SymbolManager.Error(ex);
                    e.Cancel = true;
                    return;
                }
            }

            // Reached only after a successful commit, so the cell never shows a value the database
            // rejected.
            e.GridCell.Value = selectedItem.Text;
            e.Cancel = false;
            // Switching AutoSizeMode to None and back to the saved mode makes the column apply its
            // sizing again for the new text.
            ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
            e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
            e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
            // SuperGrid can be null when the cell isn't attached to a grid, so the redraw is
            // skipped then.
            if (e.GridCell.SuperGrid != null)
            {
                e.GridCell.SuperGrid.Update();
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static IGridCellEditControl GetEditControl<T0>(T0 e, char unused1, int unused2) where T0 : GridEditEventArgs
        {
            return e.EditControl;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetResultText<T0>(T0 e, int unused1, short unused2) where T0 : System.Net.DownloadStringCompletedEventArgs
        {
            // Result throws if the download ended with an error or was cancelled.
            return e.Result;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTooltipText<T0, T1, T2>(T2 toolTip, T0 control, T1 text, short unused1, short unused2) where T0 : Control where T1 : class where T2 : ToolTip
        {
            // A text argument that isn't a string is passed to SetToolTip as null.
            toolTip.SetToolTip(control, text as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetWaitCursor(bool useWaitCursor, char unused1, short unused2)
        {
            // UseWaitCursor is application-wide, so it affects every open form.
            Application.UseWaitCursor = useWaitCursor;
        }

        [System.Security.SecuritySafeCritical]
        internal static int ShowTaskMessage<T0, T1, T2, T3, T4, T5>(T3 title, T5 heading, string[] buttons, T2 owner, T4 text, T1 detail, bool flag, T0 footer, short unused1, char unused2) where T0 : class where T1 : class where T2 : IWin32Window where T3 : class where T4 : class where T5 : class
        {
            // Each class-typed argument is converted with as string, so non-string values reach
            // the dialog as null. The dialog's integer result is returned unchanged.
            return beeUI.beeDialogs.ShowTaskDialog(title as string, heading as string, buttons, owner, text as string, detail as string, flag, footer as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRibbonStyle<T0>(T0 ribbonBar, eDotNetBarStyle style, int unused1, int unused2) where T0 : RibbonBar
        {
            ribbonBar.Style = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetResourceText<T0, T1, T2>(T0 resourceManager, T2 name, T1 culture, short unused1, int unused2) where T0 : ResourceManager where T1 : CultureInfo where T2 : class
        {
            // A name that isn't a string becomes null, and ResourceManager.GetString throws
            // ArgumentNullException for a null name.
            return resourceManager.GetString(name as string, culture);
        }

        [System.Security.SecuritySafeCritical]
        internal static SelectedElementCollection GetSelectedRows2<T0>(T0 grid, int unused1, int unused2) where T0 : SuperGridControl
        {
            // The as cast returns null if GetSelectedRows yields anything other than a
            // SelectedElementCollection.
            return grid.GetSelectedRows() as SelectedElementCollection;
        }
    }
}
