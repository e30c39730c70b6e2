// Members that this part's files call and that no file of it holds. The proxy wrappers do what
// their names say (their trailing key arguments are obfuscation and are ignored). The string
// decoders here read tables that are not in the source, so they return no text.
using System.Windows.Forms;

namespace SymbolManager2.Resources.Forms
{
    // Its string table is not in the source: the decoder returns no text.
    internal static class FormWizardCommissioni
    {
        internal static string DecodeString(int index, char key, int salt)
        {
            return string.Empty;
        }

        // Opens its own connection on the given connection string; closing the reader closes it.
        internal static System.Data.Common.DbDataReader ExecuteQuery<T0, T1>(T0 connectionString, T1 sql, char key1, int key2) where T0 : class where T1 : class
        {
            var connection = new MySql.Data.MySqlClient.MySqlConnection(connectionString as string);
            connection.Open();
            return new MySql.Data.MySqlClient.MySqlCommand(sql as string, connection).ExecuteReader(System.Data.CommandBehavior.CloseConnection);
        }
    }

    internal sealed partial class FormMarkets
    {
        /// <summary>
        /// The fields and the two buttons App.GridEditing.KeyHandlerBinder binds Enter and Escape to.
        /// </summary>
        internal sealed class ButtonGroup
        {
            internal System.Collections.Generic.IList<Control> Controls;
            internal DevComponents.DotNetBar.ButtonX FirstButton;
            internal DevComponents.DotNetBar.ButtonX SecondButton;
        }

        /// <summary>
        /// The controls and ids of the market editor (App.GridEditing.SymbolSettingsForm), held
        /// under this name by its designer.
        /// </summary>
        internal sealed class ComboRow
        {
            internal int Left;
            internal int Top;
            internal int Index;
            internal Label TitleLabel;
            internal Label DescriptionLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBox;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
        }

        internal static long GetLastInsertedId<T0>(T0 command, int key1, int key2) where T0 : class
        {
            return (command as MySql.Data.MySqlClient.MySqlCommand).LastInsertedId;
        }

        internal static string ToUpperText<T0>(T0 text, char key1, char key2) where T0 : class
        {
            return (text as string).ToUpper();
        }

        internal static void SetWatermarkText<T0, T1>(T1 row, T0 text, int key1, char key2) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridGroupByRow
        {
            row.WatermarkText = text as string;
        }

        internal static void AddDoubleClickHandler<T0, T1>(T1 control, T0 handler, int key1, char key2) where T0 : class where T1 : Control
        {
            control.MouseDoubleClick += handler as MouseEventHandler;
        }
    }

    // Its resource texts are not in the source: the lookups return no text.
    internal static class FormCurrencies
    {
        internal static string GetCurrencyFormat()
        {
            return string.Empty;
        }

        internal static string GetCurrencyDisplay()
        {
            return string.Empty;
        }

        internal static System.Reflection.Assembly GetTypeAssembly<T0>(T0 type, char key1, int key2) where T0 : System.Type
        {
            return type.Assembly;
        }

        internal static string ConcatKey<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, int key2)
        {
            return string.Concat(first, second, third);
        }

        internal static void SetColumnFiltering<T0>(T0 column, DevComponents.DotNetBar.SuperGrid.Style.Tbool enable, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.EnableFiltering = enable;
        }
    }

    internal static class FormTicks
    {
        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<T0>(T0 args, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnEventArgs
        {
            return args.GridColumn;
        }

        // Sets the panel's virtual row count (SecuritiesGridControl sets it to zero, then to the row count).
        internal static void ApplyRowLayout<T0>(T0 panel, int count, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.VirtualRowCount = count;
        }

        internal static void ApplyAutoDisplayFormat<T0>(T0 input, bool value, char key1, char key2) where T0 : beeUI.beeDoubleInput
        {
            input.AutoSetDisplayFormat = value;
        }

        internal static void ApplyColorSchemePart<T0>(T0 color, DevComponents.DotNetBar.eColorSchemePart part, int key1, int key2) where T0 : DevComponents.DotNetBar.ColorEx
        {
            color.ColorSchemePart = part;
        }

        internal static bool IsControlReady<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            // One key pair asks whether the control is being disposed, the other whether its
            // window handle exists (as the callers pass them).
            switch ((key1 ^ key2) - 27)
            {
                case 0:
                    return control.Disposing;
                case 1:
                    return control.IsHandleCreated;
                default:
                    return false;
            }
        }

        internal static object GetTag<T0>(T0 element, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.Tag;
        }

        internal static System.Drawing.Size MeasureText<T0, T1>(T1 text, T0 font, System.Drawing.Size proposedSize, TextFormatFlags flags, char key1, int key2) where T0 : class where T1 : class
        {
            return TextRenderer.MeasureText(text as string, font as System.Drawing.Font, proposedSize, flags);
        }
    }
}

namespace SymbolManager2
{
    public partial class CtlSecurityDetailsVirtual
    {
        // The character table and the caches that DecodeString reads are not in the source.
        private static object charTable;
        private static object sharedKeyTwo;
        private static object cachedArray;
    }

    // Its string table is not in the source: the decoder returns no text.
    public static partial class DataManagerExt
    {
        internal static string CombinePath<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return System.IO.Path.Combine(first as string, second as string);
        }

        internal static string ResolveText(int index, int key, object fallback, int salt)
        {
            return string.Empty;
        }

        internal static void BeginControlUpdate<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            control.SuspendLayout();
        }
    }
}
