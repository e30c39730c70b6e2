using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.SymbolSelection;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;

namespace IQFeed.Resources
{
    // Obfuscation proxies the callers name on this class; the trailing key arguments are obfuscation and ignored,
    // except where two calls pick two targets (the selector is then written out).
    internal sealed partial class IQFeed
    {
        internal static Logger GetLogger(int key1, int key2)
        {
            return Logger.DFIQFeed;
        }

        internal static double GetVolume<T0>(T0 bar, int key1, int key2) where T0 : BarInterface
        {
            // (key1 ^ key2) - 112: 0 reads Volume, 1 reads Close.
            return (key1 ^ key2) - 112 == 0 ? bar.Volume : bar.Close;
        }

        internal static DateTime GetDate<T0>(T0 bar, int key1, char key2) where T0 : BarInterface
        {
            return bar.Date;
        }

        internal static void SetTickCount<T0>(T0 bar, long tickCount, int key1, int key2) where T0 : BarInterface
        {
            bar.TickCount = tickCount;
        }

        internal static bool DatesDiffer(DateTime first, DateTime second, int key1, int key2)
        {
            return first != second;
        }

        internal static void Pause(int milliseconds, int key1, int key2)
        {
            Thread.Sleep(milliseconds);
        }

        internal static bool IsFlagSet<T0, T1>(T0 value, T1 flag, char key1, char key2) where T0 : Enum where T1 : Enum
        {
            return value.HasFlag(flag);
        }

        internal static ItemStyle GetItemStyle<T0>(T0 panel, int key1, char key2) where T0 : PanelEx
        {
            return panel.Style;
        }

        internal static int AddParameter<T0, T1>(T1 parameters, T0 parameter, int key1, char key2) where T0 : class where T1 : class
        {
            return ((SQLiteParameterCollection)(object)parameters).Add((SQLiteParameter)(object)parameter);
        }

        internal static void ConfigureGrid<T0>(T0 container, bool readOnly, int key1, int key2) where T0 : GridContainer
        {
            container.ReadOnly = readOnly;
        }

        /// <summary>Warns once the subscriptions pass the feed's real-time limit.</summary>
        internal static void ShowFeedWarning<T0>(T0 feed, int subscribed, int maximum, int key1, int key2) where T0 : IDataFeed
        {
            if (subscribed > maximum)
            {
                QuoteRecord.ShowTaskError<IWin32Window, string, string>(LookupText13(), LookupText14(), false, null, 0, 0);
            }
        }

        internal static void SetIcon<T0, T1>(T0 form, T1 icon, int key1, char key2) where T0 : Form where T1 : class
        {
            form.Icon = (Icon)(object)icon;
        }

        internal static bool IsControlDisposing<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Disposing;
        }

        internal static void InvokeOrderComplete<T0, T1>(T1 callback, Guid previousOrderId, bool success, Guid orderId, T0 error, int key1, int key2) where T0 : class where T1 : class
        {
            ((OnModifyOrderCompleteDelegate)(object)callback)(previousOrderId, success, orderId, (string)(object)error);
        }

        internal static Version GetAssemblyVersion<T0>(T0 name, char key1, int key2) where T0 : class
        {
            return ((AssemblyName)(object)name).Version;
        }

        internal static AssemblyName GetAssemblyName<T0>(T0 assembly, char key1, int key2) where T0 : Assembly
        {
            return assembly.GetName();
        }

        internal static void BeginComboUpdate<T0>(T0 comboBox, int key1, int key2) where T0 : ComboBox
        {
            comboBox.BeginUpdate();
        }

        internal static void ApplyControlResources<T0, T1, T2>(T0 resources, T1 value, T2 name, int key1, int key2) where T0 : ComponentResourceManager where T1 : class where T2 : class
        {
            resources.ApplyResources(value, (string)(object)name);
        }
    }
}
