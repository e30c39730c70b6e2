// Proxy wrappers that the LannoVia feed and the Trading.Ui forms call and that are not in the tree; each does what
// its name and arguments say, and the trailing key arguments are obfuscation (ignored, except where the key pair
// picks one of several members, as the callers show).
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using MySql.Data.MySqlClient;

namespace Trading.Ui
{
    internal sealed partial class SymbolSelectionForm
    {
        /// <summary>Key pairs giving 91 pick the dark panel colour; the others the transparent back colour the
        /// designers and the hover handlers restore.</summary>
        internal static Color GetColor(char key1, int key2)
        {
            return (key1 ^ key2) == 91 ? SystemColors.ControlDark : Color.Transparent;
        }

        /// <summary>Key pairs giving 0 pick white (button text); the others the light panel colour.</summary>
        internal static Color GetHighlightColor(char key1, int key2)
        {
            return (key1 ^ key2) == 0 ? Color.White : SystemColors.ControlLight;
        }

        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, int key1, char key2) where T0 : GridPanel
        {
            switch ((key1 ^ key2) - 52)
            {
                case 0: panel.AllowEdit = value; break;
                case 1: panel.MultiSelect = value; break;
                case 2: panel.ShowRowDirtyMarker = value; break;
                case 3: panel.ShowTreeButtons = value; break;
                case 4: panel.ShowTreeLines = value; break;
                case 5: panel.AllowRowResize = value; break;
            }
        }

        internal static bool AreEqual<T0, T1>(T0 left, T1 right, int key1, int key2) where T0 : class where T1 : class
        {
            return string.Equals(left as string, right as string);
        }

        /// <summary>Warns once the feed holds more realtime subscriptions than its limit.</summary>
        internal static void DisplayConnectionsWarning<T0>(T0 feed, int count, int limit, int key1, int key2) where T0 : IDataFeed
        {
            if (count > limit)
                zalneBex.Logger.DFIWBank.WarnFormat("{0}: {1} realtime subscriptions (limit {2})", feed.DataFeedName, count, limit);
        }

        internal static string GetUserDbFilter(int key1, char key2)
        {
            return SymbolManagerConnector.Connection.GetUserDBFilter();
        }

        internal static void SetRowHeaderVisibility<T0>(T0 panel, RowHeaderVisibility visibility, int key1, char key2) where T0 : GridPanel
        {
            panel.RowHeaderVisibility = visibility;
        }
    }

    internal sealed partial class PropertyGridControl
    {
        /// <summary>Key pairs giving 107 set multiple selection, 108 the custom-only filter.</summary>
        internal static void ConfigureSymbolWindow<T0>(T0 window, bool value, char key1, int key2) where T0 : SymbolSelectionWindow
        {
            switch ((key1 ^ key2) - 107)
            {
                case 0: window.SupportMultiple = value; break;
                case 1: window.ShowOnlyCustom = value; break;
            }
        }

        internal static bool IsAdminUser(int key1, char key2)
        {
            return calneVo.UserInfo.Admin;
        }

        internal static void LogDebug<T0, T1, T2>(T1 logger, T0 format, T2 argument, int key1, char key2) where T1 : zalneBex.Logger where T0 : class
        {
            logger.DebugFormat(format as string, argument);
        }

        internal static void PreloadGridSecurities(MySqlConnection connection, string datafeedName, string brokerTable, string brokerSelection, char key1, char key2)
        {
            SymbolManagerConnector.UnderlyingGrid.PreloadSecurities(connection, datafeedName, brokerTable, brokerSelection);
        }

        /// <summary>Key pairs giving 49 create the control, 50 invalidate it, 51 refresh it.</summary>
        internal static void RefreshControl<T0>(T0 control, int key1, char key2) where T0 : Control
        {
            switch ((key1 ^ key2) - 49)
            {
                case 0: control.CreateControl(); break;
                case 1: control.Invalidate(); break;
                case 2: control.Refresh(); break;
            }
        }

        internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, int key1, int key2) where T0 : NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }

        /// <summary>Lets the order panel be dragged by the given child controls as well as by itself.</summary>
        internal static void SetupDragDrop<T0>(T0 panel, Control[] handles, int key1, int key2) where T0 : Control
        {
            foreach (Control handle in handles)
                handle.MouseDown += (sender, e) => { if (e.Button == MouseButtons.Left) panel.DoDragDrop(panel, DragDropEffects.Move); };
        }

        /// <summary>NaN when the value is no number.</summary>
        internal static double ToDouble<T0>(T0 value, int key1, int key2)
        {
            try { return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture); }
            catch (Exception) { return double.NaN; }
        }

        internal static string CombinePath<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return System.IO.Path.Combine(first as string, second as string);
        }

        internal static Assembly GetAppAssembly(int key1, int key2)
        {
            return Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
        }
    }

    internal sealed partial class QuoteRecord
    {
        internal static int CountDecimalDigits(double value, int key1, int key2)
        {
            return calneVo.Extensions.GetDecimalDigits(value);
        }

        internal static int GetColorLuminance(Color color, int key1, char key2)
        {
            return calneVo.Extensions.Luminance(color);
        }

        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key1, int key2)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        internal static RealMarketOrder LoadMarketOrder(Guid orderId, char key1, char key2)
        {
            return RealMarketOrder.GetByID(orderId);
        }

        internal static void LoadOpenInterestData<T0, T1>(T0 selection, T1 chain, int key1, int key2) where T0 : SymbolSelection where T1 : OptionChain
        {
            OpenInterest.LoadOpenInterest(selection, chain);
        }

        /// <summary>For order notifications the record's first field holds the order's client id.</summary>
        internal string ClientOrderID => this.Symbol;

        internal static void LoadSharedConnectionData(MySqlConnection connection, char key1, int key2)
        {
            SymbolManagerConnector.Connection.ReadSharedData(connection);
        }

        internal static void ReportProgress<T0>(T0 form, int total, int completed, int key1, int key2) where T0 : FrmSymbolsCreation
        {
            form.NotifyProgress(total, completed);
        }
    }

    internal sealed partial class OrderEntryPanel
    {
        internal static float AbsoluteValue(float value, int key1, char key2)
        {
            return Math.Abs(value);
        }

        /// <summary>String decoders: their table is not in the source, so they return no text.</summary>
        internal static string DecodeText(char key, int length, int id)
        {
            return string.Empty;
        }

        internal static string GetPreloadOptions(char key, int length, int id)
        {
            return string.Empty;
        }

        /// <summary>Key pairs giving 103 set row resizing, 104 column reordering, 105 editing (the three flags the grid set-up turns off; which key is which is not in the source).</summary>
        internal static void SetGridPanelOption(GridPanel panel, bool value, int key1, int key2)
        {
            switch ((key1 ^ key2) - 103)
            {
                case 0: panel.AllowRowResize = value; break;
                case 1: panel.ColumnDragBehavior = value ? ColumnDragBehavior.Move : ColumnDragBehavior.None; break;
                case 2: panel.AllowEdit = value; break;
            }
        }
    }

    internal partial class SymbolDetailsPanel
    {
        internal static void FormatCellValue<T0>(T0 args, int key1, int key2) where T0 : GridGetCellFormattedValueEventArgs
        {
            if (args.GridCell.Value is double number && double.IsNaN(number))
                args.FormattedValue = string.Empty;
        }

        internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType type, int key1, int key2) where T0 : SuperGridControl
        {
            grid.PrimaryGrid.ExpandButtonType = type;
        }
    }

    internal sealed partial class OrderEntryForm
    {
        internal static double AbsoluteValue(double value, int key1, int key2)
        {
            return Math.Abs(value);
        }

        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : class where T1 : class
        {
            return string.Concat(first as string, second as string);
        }

        internal static string FormatCurrency(double value, string currencySymbol)
        {
            return calneVo.Extensions.ToCurrencyString(value, currencySymbol);
        }

        /// <summary>A text from the string table, which is not in the source: no text.</summary>
        internal static string GetPaperTradingMessage(int key1 = 0, int key2 = 0)
        {
            return string.Empty;
        }

        internal static TypeCode GetTypeCode<T0>(T0 type, int key1, int key2) where T0 : Type
        {
            return Type.GetTypeCode(type);
        }
    }

    internal sealed partial class OrderParametersControl
    {
        /// <summary>A text from the string table, which is not in the source: no text.</summary>
        internal static string GetAppDataFolder(int key1, int key2)
        {
            return string.Empty;
        }

        internal static InputButtonSettings GetButtonSettings<T0>(T0 input, char key1, int key2) where T0 : DoubleInput
        {
            return input.ButtonCalculator;
        }

        internal static void ReadConnectionDefaults(MySqlConnection connection, bool canHaveOptions, string optionsTable, int key1, int key2)
        {
            SymbolManagerConnector.UnderlyingGrid.ReadDefaultValues(connection, canHaveOptions, optionsTable);
        }
    }

    internal sealed partial class SymbolAccountForm
    {
        internal static void ActivateInput<T0>(T0 input, char key1, int key2) where T0 : Control
        {
            input.Focus();
        }

        /// <summary>Key pairs giving 62 set AutoSize, 63 Enabled, 64 Visible.</summary>
        internal static void ApplyControlState<T0>(T0 control, bool value, int key1, int key2) where T0 : Control
        {
            switch ((key1 ^ key2) - 62)
            {
                case 0: control.AutoSize = value; break;
                case 1: control.Enabled = value; break;
                case 2: control.Visible = value; break;
            }
        }

        internal static void SetControlVisible<T0>(T0 control, bool visible, int key1, int key2) where T0 : Control
        {
            control.Visible = visible;
        }

        internal static void SetGridPanelText<T0>(T0 panel, string text, char key1, int key2) where T0 : GridPanel
        {
            panel.GroupByRow.Text = text;
        }

        internal static void SetHelpCancel<T0>(T0 args, bool cancel, int key1, int key2) where T0 : GridFilterHelpOpeningEventArgs
        {
            args.Cancel = cancel;
        }
    }

    internal sealed partial class SymbolGridControl
    {
        internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel
        {
            SymbolSelectionForm.ApplyGridPanelOptions(panel, value, key1, (char)key2);
        }

        /// <summary>Sets the option style and pricing method read from the database.</summary>
        internal static void ApplyOptionsStyle(OptionsSymbol options, int style, int method, char key1, char key2)
        {
            options.SetStyleMethodFromDB(style, method);
        }

        internal static void SetShowOnlyPredefined<T0>(T0 window, bool only, int key1, int key2) where T0 : SymbolSelectionWindow
        {
            window.ShowOnlyPredefined = only;
        }
    }

    internal sealed partial class SymbolEditForm
    {
        internal static bool TryHttpGet<T0, T1, T2>(T2 url, ref string response, ref Exception error, double timeout, double delay, T1 timeoutText, T0 errorText, int key1, int key2)
        {
            return beeNetwork.HTTPClient.Get(url as string, out response, out error, timeout, delay, timeoutText as string, errorText as string);
        }
    }
}

namespace LannoVia.Resources
{
    internal static partial class ErrCodes
    {
        /// <summary>Key pairs giving 55 pick the filter's function colour; the others the transparent back colour
        /// the hover handlers restore.</summary>
        internal static Color GetHighlightColor(int key1, char key2)
        {
            return (key1 ^ key2) == 55 ? Color.DarkRed : Color.Transparent;
        }

        internal static void SetCreationMessage<T0, T1>(T0 form, T1 message, char key1, char key2) where T0 : FrmSymbolsCreation where T1 : class
        {
            form.SetMessage(message as string);
        }
    }
}

namespace LannoVia
{
    public partial class ctlLogin
    {
        /// <summary>The key under which a position's broker parameters hold the operator login (account).</summary>
        internal const string BROKER_OPERATOR_LOGIN = "BROKER_OPERATOR_LOGIN";

        internal static void AttachInputHandler<T0, T1>(T1 input, T0 handler, int key1, char key2) where T0 : Delegate where T1 : NumericInputBase
        {
            input.Enter += handler as EventHandler;
        }
    }
}
