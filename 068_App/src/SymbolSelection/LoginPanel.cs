using System;
using System.Data.Common;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.Win32;

namespace App.SymbolSelection
{
    /// <summary>
    /// The feed's login panel: the login form of App.Feed, with the obfuscation helpers its callers name here.
    /// LookupCachedString reads the obfuscator's string table, which is not in the source: it returns no text.
    /// </summary>
    internal sealed class LoginPanel : App.Feed.LoginForm
    {
        internal static string LookupCachedString(object owner, int index, int key, object context)
        {
            return string.Empty;
        }

        internal static void RaiseSubscriptionCompleted<T0, T1>(T0 callback, T1 selection, SubscriptionConnectionResult result, int key1, char key2) where T0 : class where T1 : DataFeed.SymbolSelection
        {
            ((OnSubscriptionCompletedDelegate)(object)callback)(selection, result);
        }

        internal static void RaiseMultiLegCompleted<T0, T1>(T0 callback, T1 selection, SubscriptionConnectionResult result, int key1, int key2) where T0 : class where T1 : MultiLegSymbol
        {
            ((OnMultiLegSubscriptionCompletedDelegate)(object)callback)(selection, result);
        }

        internal static object OpenRegistryKey<T0, T1>(T1 root, T0 name, int key1, int key2) where T0 : class where T1 : class
        {
            return ((RegistryKey)(object)root).OpenSubKey((string)(object)name);
        }

        internal static Assembly GetOwnAssembly(char key1, int key2)
        {
            return Assembly.GetExecutingAssembly();
        }

        internal static double MinOf(double first, double second, int key1, int key2)
        {
            return Math.Min(first, second);
        }

        internal static SortDirection GetSortDirection<T0>(T0 column, char key1, char key2) where T0 : GridColumn
        {
            return column.SortDirection;
        }

        internal static int GetSelectedIndex<T0>(T0 control, int key1, int key2) where T0 : ListControl
        {
            return control.SelectedIndex;
        }

        internal static string CombinePaths<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : class where T1 : class
        {
            return (string)(object)first + (string)(object)second;
        }

        internal static void SetParameterValue<T0, T1>(T0 parameter, T1 value, int key1, char key2) where T0 : DbParameter where T1 : class
        {
            parameter.Value = value;
        }

        internal static string ReadString<T0>(T0 reader, int ordinal, char key1, int key2) where T0 : DbDataReader
        {
            return reader.GetString(ordinal);
        }

        internal static void SetFont<T0, T1>(T1 control, T0 font, int key1, int key2) where T0 : class where T1 : Control
        {
            control.Font = (Font)(object)font;
        }
    }
}
