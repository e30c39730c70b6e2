// Members that this part's files call and that no file of it holds. The proxy wrappers do what
// their names say (their trailing key arguments are obfuscation and are ignored). The string
// decoders here read tables that are not in the source, so they return no text.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.GridEditing
{
    internal sealed partial class OptionChainForm
    {
        internal static void ApplyResourceText<T0, T1, T2>(T1 resources, T2 target, T0 name, char key1, int key2) where T0 : class where T1 : System.ComponentModel.ComponentResourceManager
        {
            resources.ApplyResources(target, name as string);
        }

        internal static void SetItemSize<T0>(T0 item, Size size, int key1, int key2) where T0 : ToolStripItem
        {
            item.Size = size;
        }

        /// <summary>The splash window's controls.</summary>
        internal sealed class PreviewComponents
        {
            internal System.ComponentModel.IContainer Components;
            internal PanelEx Panel;
            internal PictureBox PictureBox;
        }
    }

    // Its string table is not in the source: the decoder returns no text.
    internal sealed partial class BrokerCostsWizardForm
    {
        internal static string DecodeString(int index, char key, int salt)
        {
            return string.Empty;
        }

        internal static string JoinText<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : class where T1 : class
        {
            return string.Concat(first, second);
        }

        internal static Font GetFont<T0>(T0 style, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            return style.Font;
        }

        internal static void SetCancel<T0>(T0 args, bool cancel, int key1, char key2) where T0 : System.ComponentModel.CancelEventArgs
        {
            args.Cancel = cancel;
        }

        internal static void SetColorTable<T0>(T0 button, eButtonColor color, int key1, char key2) where T0 : ButtonX
        {
            button.ColorTable = color;
        }
    }

    // Its string table is not in the source: the decoder returns no text.
    internal static partial class ComboBoxHelpers
    {
        internal static ItemStyle GetPanelStyle<T0>(T0 panel, char key1, char key2) where T0 : PanelEx
        {
            return panel.Style;
        }

        internal static void EnsureDirectory<T0>(T0 path, char key1, char key2) where T0 : class
        {
            Directory.CreateDirectory(path as string);
        }

        // The id (a beeUI.ComboItem's value) of the selected item, or -1 when there is none or it is not a number.
        public static int GetSelectedValue(DevComponents.DotNetBar.Controls.ComboBoxEx box)
        {
            var item = box?.SelectedItem as beeUI.ComboItem;
            if (item == null) return -1;
            try { return (int)item.Value; }
            catch { return -1; }
        }

        // Selects the first item whose id is the value; with none the selection stays.
        public static void SelectItemByValue(DevComponents.DotNetBar.Controls.ComboBoxEx box, int value)
        {
            if (box == null) return;
            foreach (object element in box.Items)
            {
                var item = element as beeUI.ComboItem;
                int itemValue;
                try { itemValue = (int)item.Value; }
                catch { itemValue = -1; }
                if (item != null && itemValue == value)
                {
                    box.SelectedItem = item;
                    return;
                }
            }
        }

        internal static string GetCachedString(char key, int index, int salt, string fallback)
        {
            return string.Empty;
        }

        // The current user's manager id (the other versions of these queries pass UserInfo.SymbolManagerID).
        internal static int ComputeChecksum(int key1, int key2)
        {
            return calneVo.UserInfo.SymbolManagerID;
        }
    }

    // Its string table is not in the source: the decoder returns no text.
    internal sealed partial class DataFeedForm
    {
        internal static string DecodeString(int index, long key, int salt)
        {
            return string.Empty;
        }
    }

    // Its string table is not in the source: the decoder returns no text.
    internal sealed partial class MainForm2
    {
        internal static string DecodeString(string fallback, int index, int salt, int key)
        {
            return string.Empty;
        }
    }

    internal sealed partial class BrokerEditForm
    {
        internal static void SetColumnAutoSize<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode mode, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ColumnAutoSizeMode = mode;
        }

        internal static int GetSizeHeight(ref Size size, int key1, int key2)
        {
            return size.Height;
        }
    }

    internal static class CommissionForm
    {
        internal static Font GetFont<T0>(T0 style, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            return style.Font;
        }
    }

    internal sealed partial class OrderEntryPanel
    {
        internal static double GetDoubleValue(object value, int key1, char key2)
        {
            return Convert.ToDouble(value);
        }

        internal static bool GetFilteringEnabled<T0>(T0 column, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            return column.IsFilteringEnabled;
        }
    }

    internal sealed partial class DataGridForm
    {
        internal static bool IsControlVisible<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Visible;
        }

        internal static bool FileExists<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return File.Exists(path as string);
        }

        internal static void AddParameter<T0, T1>(T0 parameters, T1 parameter, char key1, int key2) where T0 : System.Data.Common.DbParameterCollection where T1 : System.Data.Common.DbParameter
        {
            parameters.Add(parameter);
        }

        internal static MySql.Data.MySqlClient.MySqlDataReader ExecuteReader<T0, T1>(T0 connectionString, T1 query, MySql.Data.MySqlClient.MySqlParameter[] parameters, int key1, int key2) where T0 : class where T1 : class
        {
            return MySql.Data.MySqlClient.MySqlHelper.ExecuteReader(connectionString as string, query as string, parameters);
        }

        internal static double GetDoubleValue<T0>(T0 record, int index, char key1, int key2) where T0 : System.Data.IDataRecord
        {
            return record.GetDouble(index);
        }
    }

    /// <summary>
    /// The dialog RecordCopier.ShowCellDialog opens for the security of a grid row. Its own file is
    /// not in the source: it holds the security id and closes with OK or Cancel.
    /// </summary>
    internal sealed partial class FuturesForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal readonly int SecurityId;

        public FuturesForm(int securityId)
        {
            SecurityId = securityId;
            var ok = new ButtonX { DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new ButtonX { DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
        }

        internal static void PrepareControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.CreateControl();
        }

        internal static int GetWidth(ref Size size, int key1, char key2)
        {
            return size.Width;
        }
    }

    internal sealed partial class FuturesSymbolDialog
    {
        internal static void SetCellValue<T0, T1>(T0 cell, T1 value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            cell.Value = value;
        }

        private static bool resolverRegistered;

        /// <summary>
        /// Registers, once, the resolver that loads an assembly this program carries as an
        /// embedded resource ("Name.dll") when the runtime cannot find it.
        /// </summary>
        internal static void RegisterResourceResolver()
        {
            if (resolverRegistered)
                return;
            resolverRegistered = true;
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                System.Reflection.Assembly self = typeof(FuturesSymbolDialog).Assembly;
                string name = new System.Reflection.AssemblyName(args.Name).Name + ".dll";
                foreach (string resource in self.GetManifestResourceNames())
                {
                    if (!resource.EndsWith(name, StringComparison.OrdinalIgnoreCase))
                        continue;
                    using (Stream stream = self.GetManifestResourceStream(resource))
                    using (MemoryStream buffer = new MemoryStream())
                    {
                        stream.CopyTo(buffer);
                        return System.Reflection.Assembly.Load(buffer.ToArray());
                    }
                }
                return null;
            };
        }

        /// <summary>The point's X for one key pair, its Y for the other (as the callers pass them).</summary>
        internal static int GetPointCoordinate(ref Point point, char key1, int key2)
        {
            return ((key1 ^ key2) - 66) == 0 ? point.X : point.Y;
        }
    }

    internal sealed partial class SecurityDetailsPanel
    {
        internal static Color GetCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key1, int key2)
        {
            return parameters.CanvasColor;
        }

        internal static string ConcatStrings(string[] parts, int key1, int key2)
        {
            return string.Concat(parts);
        }

        internal static void SetControlCursor<T0, T1>(T1 control, T0 cursor, int key1, char key2) where T0 : class where T1 : Control
        {
            control.Cursor = cursor as Cursor;
        }
    }

    internal static partial class OptionChainForm2
    {
        internal static Keys GetKeyCode<T0>(T0 args, char key1, int key2) where T0 : KeyEventArgs
        {
            return args.KeyCode;
        }

        internal static DateTime GetTradeDate(ref DateTime dateTime, int key1, int key2)
        {
            return dateTime.Date;
        }

        internal static bool IsEmptyText<T0>(T0 text, int key1, char key2) where T0 : class
        {
            return string.IsNullOrEmpty(text as string);
        }
    }

    internal sealed partial class SymbolLegendForm
    {
        internal static string[] SplitText<T0>(T0 text, char[] separators, StringSplitOptions options, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).Split(separators, options);
        }

        internal static MouseButtons GetMouseButtons<T0>(T0 args, int key1, char key2) where T0 : MouseEventArgs
        {
            return args.Button;
        }

        internal static ComboBox.ObjectCollection GetComboItems<T0>(T0 combo, int key1, int key2) where T0 : ComboBox
        {
            return combo.Items;
        }
    }
}

namespace App.GridEditing
{
    internal sealed partial class SymbolSettingsForm
    {
        internal static void LogInfo<T0, T1>(T1 logger, T0 message, char key1, char key2) where T1 : zalneBex.Logger
        {
            logger.Info(message);
        }

        internal static bool AreEqual<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }
    }

    internal sealed partial class BrokerEditForm
    {
        // The keys pick the outcome: every success path passes a pair giving 21, every catch and early exit one giving 22.
        internal static void CommitOrRollback<T0>(T0 transaction, char key1, int key2) where T0 : SymbolManagerConnector.POTransaction
        {
            if ((key1 ^ key2) == 21)
                transaction.Commit();
            else
                transaction.Rollback();
        }

        internal static zalneBex.Logger GetSymbolManagerLogger(int key1, char key2)
        {
            return zalneBex.Logger.SymbolManager;
        }
    }

    internal sealed partial class OptionSettingsForm
    {
        internal static void SetFilterMatchType<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.FilterMatchType type, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.FilterMatchType = type;
        }

        /// <summary>The program's texts follow the user's culture.</summary>
        internal static void InitializeLanguage(int key1, char key2)
        {
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
        }

        internal static DevComponents.DotNetBar.SuperGrid.Style.FilterColumnHeaderVisualStyle GetFilterHeaderStyle<T0>(T0 panel, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.FilterPanel
        {
            return panel.Style;
        }

        internal static void SetPopupStyle<T0>(T0 control, eDotNetBarStyle style, int key1, char key2) where T0 : PopupItemControl
        {
            control.Style = style;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridRow GetGridRow<T0>(T0 cell, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.GridRow;
        }
    }

    internal static partial class OptionChainForm2
    {
        internal static void InitializeDelayedActions(int key1, int key2)
        {
            calneVo.DelayedActions.Initialize();
        }
    }

    internal sealed partial class RecordEditDialog
    {
        internal static void PumpMessages(int key1, int key2)
        {
            Application.DoEvents();
        }

        internal static void SetStretchBehavior<T0>(T0 control, DevComponents.DotNetBar.SuperGrid.StretchBehavior behavior, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl
        {
            control.StretchBehavior = behavior;
        }
    }

    internal static class ConvertHelpers
    {
        internal static string ConcatText<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class
        {
            return string.Concat(first, second);
        }

        internal static void AddControl<T0, T1>(T0 controls, T1 control, int column, int row, int key1, int key2) where T0 : TableLayoutControlCollection where T1 : Control
        {
            controls.Add(control, column, row);
        }

        internal static void SetColumnSpan<T0, T1>(T0 panel, T1 control, int span, int key1, int key2) where T0 : TableLayoutPanel where T1 : Control
        {
            panel.SetColumnSpan(control, span);
        }

        internal static string FormatString<T0, T1>(T0 format, T1 arg, int key1, int key2) where T0 : class
        {
            return string.Format(format as string, arg);
        }

        internal static void ConfigureTextRendering(bool compatible, int key1, int key2)
        {
            Application.SetCompatibleTextRenderingDefault(compatible);
        }

        internal static string FormatText<T0, T1>(T0 format, T1 arg, int key1, int key2) where T0 : class
        {
            return string.Format(format as string, arg);
        }
    }

    internal static partial class ComboBoxHelpers
    {
        internal static void TerminateDatafeeds(int key1, char key2)
        {
            DataFeed.HistoryContextManager.TerminateAllDatafeeds();
        }
    }

    internal static class SymbolManagerForm
    {
        internal static bool AreDecimalsEqual(decimal first, decimal second, char key1, int key2)
        {
            return first == second;
        }

        internal static void InitializeDialogs(int key1, int key2)
        {
            beeUI.beeDialogs.Initialize();
        }

        internal static void AddDelayedAction<T0>(int millisecondsDelay, T0 action, int key1, char key2) where T0 : Delegate
        {
            calneVo.DelayedActions.AddAction(millisecondsDelay, action as Action);
        }

        internal static MouseEventArgs GetMouseArgs<T0>(T0 args, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs
        {
            return args.MouseEventArgs;
        }
    }

    internal static class BrokerSelectionForm
    {
        internal static void AddToolStripItems<T0>(T0 items, ToolStripItem[] range, int key1, int key2) where T0 : ToolStripItemCollection
        {
            items.AddRange(range);
        }

        internal static void SetMetroColorParameters(DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key1, int key2)
        {
            StyleManager.MetroColorGeneratorParameters = parameters;
        }

        internal static string GetConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions permissions, int key1, int key2)
        {
            return SymbolManagerConnector.Connection.GetConnectionString(permissions);
        }

        internal static Color InvertColor(Color color, int key1, int key2)
        {
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }
    }

    internal static class FileBrowserForm
    {
        // The selected item's value as a number, or the default when nothing (or no number) is selected.
        internal static int GetComboItemValue<T0>(T0 combo, int defaultValue, int key1, char key2) where T0 : ComboBox
        {
            var item = combo.SelectedItem as beeUI.ComboItem;
            if (item == null) return defaultValue;
            try { return Convert.ToInt32(item.Value); }
            catch { return defaultValue; }
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridGroupByRow GetGroupByRow<T0>(T0 panel, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            return panel.GroupByRow;
        }

        internal static void SetAutoScaleMode<T0>(T0 control, AutoScaleMode mode, char key1, char key2) where T0 : ContainerControl
        {
            control.AutoScaleMode = mode;
        }

        internal static string GetCellText<T0, T1>(T0 grid, T1 row, object column, char key1, char key2) where T0 : beeUI.beeSuperGrid where T1 : DevComponents.DotNetBar.SuperGrid.GridRow
        {
            return grid.GetStringCell(row, column);
        }

        internal static void CloseForm<T0>(T0 form, int key1, char key2) where T0 : Form
        {
            form.Close();
        }

        internal static string FormatText<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, char key1, int key2) where T0 : class
        {
            return string.Format(format as string, arg0, arg1);
        }

        internal static DevComponents.DotNetBar.SuperGrid.IGridCellEditControl GetEditControl<T0>(T0 column, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            return column.EditControl;
        }
    }

    internal sealed partial class OptionChainForm
    {
        internal static void SetControlFont<T0, T1>(T1 control, T0 font, char key1, int key2) where T0 : class where T1 : Control
        {
            control.Font = font as Font;
        }
    }

    internal static partial class ComboEditHelper
    {
        internal static void SetAutoSetIncrement<T0>(T0 input, bool value, int key1, char key2) where T0 : beeUI.beeDoubleInput
        {
            input.AutoSetIncrement = value;
        }

        internal static bool GetItemChecked<T0>(T0 item, int key1, int key2) where T0 : ListViewItem
        {
            return item.Checked;
        }

        internal static void SetControlSize<T0>(T0 control, Size size, char key1, char key2) where T0 : Control
        {
            control.Size = size;
        }

        internal static void ClearContainerRows<T0>(T0 container, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            beeUI.beeSuperGrid.ClearRowsForContainer(container);
        }

        internal static DevComponents.DotNetBar.SuperGrid.FilterPanel GetFilterPanel<T0>(T0 args, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridFilterBeginEditEventArgs
        {
            return args.FilterPanel;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 args, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
        {
            return args.GridCell;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetGridPanel<T0>(T0 element, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.GridPanel;
        }
    }

    internal sealed partial class BrokerCostsDialog
    {
        internal static void OpenConnection<T0>(T0 connection, char key1, int key2) where T0 : System.Data.Common.DbConnection
        {
            connection.Open();
        }
    }

    internal sealed partial class BrokerAssignmentForm
    {
        internal static MySql.Data.MySqlClient.MySqlDataReader ExecuteReaderSafely<T0>(T0 command, char key1, int key2) where T0 : System.Data.Common.DbCommand
        {
            return command.ExecuteReader() as MySql.Data.MySqlClient.MySqlDataReader;
        }

        // Whether the user may see every row (the other versions of these queries ask UserInfo.Admin);
        // the securities grid's ownership command asks it without keys.
        internal static bool IsAccessAllowed(int key1 = 0, int key2 = 0)
        {
            return calneVo.UserInfo.Admin;
        }
    }

    internal sealed partial class ItemGridForm
    {
        internal static TableLayoutControlCollection GetControls<T0>(T0 panel, char key1, int key2) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }

        internal static DateTime GetUtcTimestamp(int key1, char key2)
        {
            return DateTime.UtcNow;
        }

        internal static void SetChecked<T0>(T0 item, bool isChecked, int key1, int key2) where T0 : ListViewItem
        {
            item.Checked = isChecked;
        }

        internal static void SetParameterValue<T0, T1>(T0 parameter, T1 value, int key1, int key2) where T0 : System.Data.Common.DbParameter
        {
            parameter.Value = value;
        }
    }

    /// <summary>
    /// The panel of a security's option rows (RecordCopier.ApplySymbolTypes types its rows OPTION).
    /// </summary>
    internal sealed partial class SecurityGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
    {
        internal static void SetValueChangedTrigger<T0>(T0 input, DevComponents.Editors.eTriggerType trigger, int key1, char key2) where T0 : beeUI.beeDoubleInput
        {
            input.ValueChangedTrigger = trigger;
        }

        internal static void ClickPopupItem<T0>(T0 item, int key1, char key2) where T0 : PopupItemControl
        {
            (item as ButtonX)?.PerformClick();
        }

        internal static void SetForeColor<T0>(T0 control, Color color, int key1, char key2) where T0 : Control
        {
            control.ForeColor = color;
        }

        internal static int ExecuteCommand<T0>(T0 command, int key1, int key2) where T0 : System.Data.Common.DbCommand
        {
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// The colour RecordCopier's defaultColor holds (white, as RecordCopier.cs tells).
        /// </summary>
        internal static Color GetStatusColor(char key1, int key2)
        {
            return Color.White;
        }
    }

    /// <summary>
    /// The panel of a security's future rows (RecordCopier.ApplySymbolTypes types its rows FUTURE).
    /// </summary>
    internal sealed partial class ColumnGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
    {
        /// <summary>
        /// The row's own future panel, added to the row the first time.
        /// </summary>
        public static ColumnGridPanel GetOrAddChildPanel(DevComponents.DotNetBar.SuperGrid.GridRow row)
        {
            if (row == null) return null;
            foreach (var element in row.Rows)
            {
                if (element is ColumnGridPanel panel) return panel;
            }
            var newPanel = new ColumnGridPanel();
            row.Rows.Add(newPanel);
            return newPanel;
        }
    }

    internal sealed partial class SymbolEditForm
    {
        /// <summary>
        /// The context menu items and the active cell of SymbolManager2.CtlSecurityDetailsVirtual,
        /// held under this name.
        /// </summary>
        internal sealed class MenuItems
        {
            internal ToolStripMenuItem copyMenuItem;
            internal ToolStripMenuItem pasteMenuItem;
            internal ToolStripMenuItem deleteMenuItem;
            internal ToolStripMenuItem editMenuItem;
            internal DevComponents.DotNetBar.SuperGrid.GridCell gridCell;
        }

        /// <summary>
        /// The tool bar items and the symbol column of the symbol list (ItemGridForm), held under
        /// this name.
        /// </summary>
        internal sealed class ToolItems
        {
            internal System.ComponentModel.IContainer components;
            internal ButtonItem refreshButtonItem;
            internal ButtonItem editButtonItem;
            internal ButtonItem deleteButtonItem;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn symbolColumn;
        }

        /// <summary>
        /// The controls of the option contract editor (BrokerTransactionDialog), held under this
        /// name. Its designer creates them under their layout names, its code reads them under the
        /// names of what they hold (the same rows, in the same tab order).
        /// </summary>
        internal sealed class FormControls
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal Label FieldLabel1;
            internal Label FieldLabel2;
            internal Label FieldLabel3;
            internal Label FieldLabel4;
            internal Label FieldLabel5;
            internal Label MessageLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX FieldTextBox1;
            internal DevComponents.DotNetBar.Controls.TextBoxX FieldTextBox2;
            internal DevComponents.DotNetBar.Controls.TextBoxX FieldTextBox3;
            internal beeUI.beeDoubleInput ValueInput1;
            internal beeUI.beeDoubleInput ValueInput2;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ItemComboBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX OptionCheckBox;
            internal ButtonX TransactionButton;
            internal ButtonX OptionsButton;
            internal bool isInitialized;

            internal System.ComponentModel.IContainer components => Components;
            internal DevComponents.DotNetBar.Controls.TextBoxX symbolBox => FieldTextBox1;
            internal DevComponents.DotNetBar.Controls.TextBoxX exchangeBox => FieldTextBox2;
            internal beeUI.beeDoubleInput multiplierInput => ValueInput1;
            internal DevComponents.DotNetBar.Controls.TextBoxX isinBox => FieldTextBox3;
            internal beeUI.beeDoubleInput priceInput => ValueInput2;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx categoryCombo => ItemComboBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX activeCheckBox => OptionCheckBox;
            internal Label dateLabel => MessageLabel;
            internal ButtonX okButton => TransactionButton;
        }

        internal static void SetGridElementVisible<T0>(T0 element, bool visible, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            element.Visible = visible;
        }

        internal static void BeginGridUpdate<T0>(T0 grid, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            grid.BeginDataUpdate();
        }
    }

    internal sealed partial class QueryBuilder
    {
        internal static string FormatText<T0, T1>(T0 format, T1 arg, int key1, int key2) where T0 : class
        {
            return string.Format(format as string, arg);
        }
    }

    internal static class DataFeedWizardForm2
    {
        /// <summary>
        /// The controls and id of the futures symbol editor (FuturesSymbolEditForm), held under
        /// this name by it.
        /// </summary>
        internal sealed class WizardControls
        {
            internal int Counter;
            internal System.ComponentModel.IContainer Components;
            internal Label TitleLabel;
            internal Label NameLabel;
            internal Label StartLabel;
            internal Label EndLabel;
            internal Label OffsetLabel;
            internal Label FooterLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX UserBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX PasswordBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX PathBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ZoneCombo;
            internal beeUI.beeDoubleInput IntervalInput;
            internal ButtonX OkButton;
            internal ButtonX CancelButton;
        }

        internal static double GetAbsoluteValue(double value, int key1, int key2)
        {
            return Math.Abs(value);
        }

        internal static void SetCancel<T0>(T0 args, bool cancel, int key1, char key2) where T0 : System.ComponentModel.CancelEventArgs
        {
            args.Cancel = cancel;
        }

        internal static DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle GetCellVisualStyle<T0>(T0 cell, DevComponents.DotNetBar.SuperGrid.Style.StyleType type, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.GetEffectiveStyle(type);
        }
    }

    internal static class SymbolGridForm
    {
        internal static void AddKeyUpHandler<T0, T1>(T1 control, T0 handler, char key1, char key2) where T0 : class where T1 : Control
        {
            control.KeyUp += handler as KeyEventHandler;
        }

        internal static void SetHandled<T0>(T0 args, bool handled, int key1, int key2) where T0 : KeyEventArgs
        {
            args.Handled = handled;
        }

        internal static void SetTabIndex<T0>(T0 control, int index, int key1, int key2) where T0 : Control
        {
            control.TabIndex = index;
        }

        internal static DevComponents.DotNetBar.SuperGrid.IGridCellEditControl GetEditControl<T0>(T0 args, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
        {
            return args.EditControl;
        }
    }

    internal sealed partial class BrokerTransactionDialog
    {
        internal static bool IsColumnNull<T0>(T0 record, int index, int key1, int key2) where T0 : System.Data.IDataRecord
        {
            return record.IsDBNull(index);
        }
    }

}

namespace SymbolManager2.Editors
{
    internal static class FormIBContractID
    {
        internal static void SetAutoScaleDimensions<T0>(T0 control, System.Drawing.SizeF dimensions, int key1, int key2) where T0 : System.Windows.Forms.ContainerControl
        {
            control.AutoScaleDimensions = dimensions;
        }

        internal static string GetText<T0>(T0 value, int key1, int key2) where T0 : class
        {
            return value.ToString();
        }
    }
}
