using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;

namespace App.SymbolSelection
{
    // Obfuscation proxies the callers name on this class (trailing key arguments are obfuscation and ignored),
    // and the classes the string lookups name as their owners.
    internal sealed partial class SubscriptionManager
    {
        internal static bool IsNullOrEmptyValue<T0>(T0 text, char key1, char key2) where T0 : class
        {
            return string.IsNullOrEmpty((string)(object)text);
        }

        internal static GridPanel GetGridPanel<T0>(T0 grid, char key1, int key2) where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        internal static string ToStringValue<T0>(T0 value, char key1, char key2) where T0 : class
        {
            return value.ToString();
        }

        /// <summary>Registered the resolver of the assemblies embedded in the obfuscated build; none are embedded here.</summary>
        internal static void RegisterResourceResolver()
        {
        }

        internal static void SetControlText<T0, T1>(T1 control, T0 text, int key1, int key2) where T0 : class where T1 : Control
        {
            control.Text = (string)(object)text;
        }

        internal static void LogMessage<T0, T1>(T1 logger, T0 message, char key1, int key2) where T0 : class where T1 : Logger
        {
            logger.Info(message);
        }

        internal static object GetCellText(SuperGridControl grid, GridRow row, object columnId, int key1, char key2)
        {
            return row.Cells[(int)columnId].Value;
        }

        internal static void DisposeObject<T0>(T0 value, int key1, int key2) where T0 : IDisposable
        {
            value.Dispose();
        }

        internal static void ApplySelectionWindowOptions<T0>(T0 window, bool value, int key1, char key2) where T0 : SymbolSelectionWindow
        {
            switch ((key1 ^ key2) - 62)
            {
                case 0:
                    window.SupportMultiple = value;
                    break;
                case 1:
                    window.ShowOnlyOptions = value;
                    break;
            }
        }

        internal static void ApplyPredefinedFilters<T0>(T0 window, bool value, char key1, int key2) where T0 : SymbolSelectionWindow
        {
            switch ((key1 ^ key2) - 20)
            {
                case 0:
                    window.ShowOnlyPredefined = value;
                    break;
                case 1:
                    window.ShowOnlyCustom = value;
                    break;
            }
        }

        internal static Process StartProcess<T0, T1>(T0 fileName, T1 arguments, int key1, int key2) where T0 : class where T1 : class
        {
            return Process.Start((string)(object)fileName, (string)(object)arguments);
        }

        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, int key1, char key2) where T0 : PanelEx
        {
            panel.DisabledBackColor = color;
        }

        /// <summary>The static call this proxy stood for takes no arguments and is named by no caller: it does nothing.</summary>
        internal static void ReadSharedData(int key1, char key2)
        {
        }

        internal static object GetTag<T0>(T0 element, int key1, char key2) where T0 : GridElement
        {
            return element.Tag;
        }

        internal static ColorEx GetForeColor<T0>(T0 style, char key1, int key2) where T0 : ItemStyle
        {
            return style.ForeColor;
        }

        internal static string GetDomainValue<T0>(string name, int key1, int key2) where T0 : class
        {
            return AppDomain.CurrentDomain.GetData(name) as string;
        }

        internal static string GetBaseDirectory<T0>(T0 domain, int key1, int key2) where T0 : class
        {
            return ((AppDomain)(object)domain).BaseDirectory;
        }

        internal static Task DelayAsync(int milliseconds, int key1, char key2)
        {
            return Task.Delay(milliseconds);
        }

        internal sealed class DelayedNotifier
        {
        }

        internal sealed class DelegateCache
        {
        }

        internal sealed class CountHolder
        {
        }

        internal sealed class SubscriptionContext
        {
        }
    }
}
