#pragma warning disable 1591

namespace IxroLio.Tools.Properties {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.IO;
    using System.Resources;
    using System.Security;
    using calneVo;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class Resources {
        private static ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("IxroLio.Tools.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        [SecuritySafeCritical]
        internal static int ResolveIndex(int first, int second, char keyA, char keyB)
        {
            if ((keyB ^ keyA) - 59 == 0)
            {
                return Math.Max(first, second);
            }
            return first;
        }

        [SecuritySafeCritical]
        internal static void ApplyColorScheme<T0>(T0 color, DevComponents.DotNetBar.eColorSchemePart part, int keyA, char keyB) where T0 : DevComponents.DotNetBar.ColorEx
        {
            if ((keyA ^ keyB) - 24 == 0)
            {
                color.ColorSchemePart = part;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyGradientAngle<T0>(T0 style, int angle, int keyA, short keyB) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            if ((keyB ^ keyA) - 112 == 0)
            {
                style.GradientAngle = angle;
            }
        }

        [SecuritySafeCritical]
        internal static void SetControlText<T0, T1>(T0 control, T1 text, char keyA, int keyB) where T0 : System.Windows.Forms.Control where T1 : class
        {
            if ((keyA ^ keyB) - 96 == 0)
            {
                control.Text = text as string;
            }
        }

        [SecuritySafeCritical]
        internal static string[] ListResourceNames<T0>(T0 assembly, int keyA, int keyB) where T0 : System.Reflection.Assembly
        {
            if ((keyB ^ keyA) - 15 == 0)
            {
                return assembly.GetManifestResourceNames();
            }
            return default(string[]);
        }

        [SecuritySafeCritical]
        internal static long ReadInt64Value<T0>(T0 reader, char keyA, int keyB) where T0 : System.IO.BinaryReader
        {
            if ((keyB ^ keyA) - 113 == 0)
            {
                return reader.ReadInt64();
            }
            return 6;
        }

        [SecuritySafeCritical]
        internal static void ApplyGridPanelFlags<T0>(T0 panel, bool value, char keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            if ((keyB ^ keyA) - 14 == 0)
            {
                panel.AllowEdit = value;
            }
        }

        [SecuritySafeCritical]
        internal static System.IO.DirectoryInfo EnsureDirectory<T0>(T0 path, int keyA, char keyB) where T0 : class
        {
            if ((keyB ^ keyA) - 125 == 0) return Directory.CreateDirectory(path as string);
            return default(System.IO.DirectoryInfo);
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 args, int keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
        {
            if ((keyA ^ keyB) - 44 == 0)
            {
                return args.GridCell;
            }
            return default(DevComponents.DotNetBar.SuperGrid.GridCell);
        }

        [SecuritySafeCritical]
        internal static void SetItemVisible<T0>(T0 item, bool visible, char keyA, char keyB) where T0 : System.Windows.Forms.ToolStripItem
        {
            if ((keyB ^ keyA) - 109 == 0) item.Visible = visible;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles GetCellVisualStyles<T0>(T0 styles, char keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
        {
            if ((keyA ^ keyB) - 108 == 0)
            {
                return styles.CellStyles as DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles;
            }
            return default(DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles);
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.Style.GroupHeaderVisualStyles GetGroupHeaderVisualStyles<T0>(T0 styles, int keyA, char keyB) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
        {
            if ((keyB ^ keyA) - 35 == 0)
            {
                return styles.GroupHeaderStyles;
            }
            return default(DevComponents.DotNetBar.SuperGrid.Style.GroupHeaderVisualStyles);
        }

        [SecuritySafeCritical]
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, int keyA, char keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            if ((keyB ^ keyA) - 48 == 0)
            {
                panel.EnableFiltering = value;
            }
        }

        [SecuritySafeCritical]
        internal static void ConfigureGridRow<T0>(T0 row, bool value, char keyA, char keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridRow
        {
            if ((keyA ^ keyB) - 17 == 0)
            {
                row.AllowEdit = value;
            }
        }

        [SecuritySafeCritical]
        internal static string GetAppDataPath(int keyA, short keyB)
        {
            if ((keyB ^ keyA) - 47 == 0)
            {
                return UserFolders.AppData;
            }
            return default(string);
        }

        [SecuritySafeCritical]
        internal static void OpenConnection<T0>(T0 connection, short keyA, char keyB) where T0 : System.Data.Common.DbConnection
        {
            if ((keyA ^ keyB) - 22 == 0) connection.Open();
        }

        [SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 security, char keyA, short keyB) where T0 : galdaLio.Security
        {
            if ((keyA ^ keyB) - 24 == 0) return security.Symbol;
            return default(DataFeed.SymbolSelection);
        }

        [SecuritySafeCritical]
        internal static System.DateTime GetExpiryDate<T0>(T0 security, char keyA, int keyB) where T0 : galdaLio.Security
        {
            if ((keyB ^ keyA) - 124 == 0) return security.ExpiryDate;
            return default(System.DateTime);
        }

        [SecuritySafeCritical]
        internal static void SetAxisLineColor<T0>(T0 axis, System.Drawing.Color color, int keyA, char keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            if ((keyB ^ keyA) - 48 == 0)
            {
                axis.LineColor = color;
            }
        }

        [SecuritySafeCritical]
        internal static void ConfigureNumericInput<T0>(T0 input, bool value, char keyA, char keyB) where T0 : DevComponents.Editors.NumericInputBase
        {
            if ((keyB ^ keyA) - 123 == 0) input.AllowEmptyState = value;
        }

        [SecuritySafeCritical]
        internal static void StopTimer<T0>(T0 stopwatch, char keyA, char keyB) where T0 : System.Diagnostics.Stopwatch
        {
            if ((keyA ^ keyB) - 123 == 0)
            {
                stopwatch.Stop();
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyNumericLock<T0>(T0 input, bool value, char keyA, short keyB) where T0 : DevComponents.Editors.NumericInputBase
        {
            if ((keyA ^ keyB) - 123 == 0) input.LockUpdateChecked = value;
        }

        [SecuritySafeCritical]
        internal static DevComponents.Editors.DateTimeAdv.MonthCalendarItem GetMonthCalendarItem<T0>(T0 input, short keyA, char keyB) where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            if ((keyA ^ keyB) - 101 == 0)
            {
                return input.MonthCalendar;
            }
            return default(DevComponents.Editors.DateTimeAdv.MonthCalendarItem);
        }

        [SecuritySafeCritical]
        internal static void ApplyMonthCalendarFlags<T0>(T0 calendar, bool visible, int keyA, char keyB) where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
        {
            if ((keyB ^ keyA) - 26 == 0)
            {
                calendar.ClearButtonVisible = visible;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyElementBackColor<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, int keyA, short keyB) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            if ((keyB ^ keyA) - 99 == 0)
            {
                style.BackColor2SchemePart = part;
            }
        }

        [SecuritySafeCritical]
        internal static string FormatString<T0, T1>(T0 format, T1 argument, int keyA, char keyB) where T0 : class
        {
            if ((keyB ^ keyA) - 39 == 0)
            {
                return string.Format(format as string, (object)argument);
            }
            return default(string);
        }

        [SecuritySafeCritical]
        internal static double ConvertToDoubleValue<T0>(T0 value, short keyA, char keyB)
        {
            if ((keyA ^ keyB) - 114 == 0)
            {
                return ((object)value).ConvertToDouble();
            }
            return 0.34359932633464213;
        }

        [SecuritySafeCritical]
        internal static System.Globalization.CultureInfo GetCurrencyCulture<T0>(T0 info, char keyA, short keyB) where T0 : galdaLio.Strategies.StrategyMonetaryExchangeInfo
        {
            if ((keyA ^ keyB) - 31 == 0)
            {
                return info.CurrencyCulture;
            }
            return default(System.Globalization.CultureInfo);
        }

        [SecuritySafeCritical]
        internal static void SetToolItemName<T0, T1>(T1 item, T0 name, short keyA, short keyB) where T0 : class where T1 : System.Windows.Forms.ToolStripItem
        {
            if ((keyA ^ keyB) - 92 == 0)
            {
                item.Name = name as string;
            }
        }

        [SecuritySafeCritical]
        internal static double RoundToTick(double value, double tick, short keyA, int keyB)
        {
            if ((keyB ^ keyA) - 115 == 0)
            {
                return value.RoundTick(tick);
            }
            return tick;
        }

        [SecuritySafeCritical]
        internal static int GetPanelCount<T0>(T0 panels, short keyA, int keyB) where T0 : Nevron.Chart.NPanelDeck
        {
            if ((keyB ^ keyA) - 38 == 0)
            {
                return panels.Count;
            }
            return 9;
        }

        [SecuritySafeCritical]
        internal static Nevron.Dom.INNode GetHitTestNode<T0>(T0 result, char keyA, char keyB) where T0 : Nevron.Chart.NHitTestResult
        {
            if ((keyA ^ keyB) - 58 == 0)
            {
                return result.Object as Nevron.Dom.INNode;
            }
            return default(Nevron.Dom.INNode);
        }

        [SecuritySafeCritical]
        internal static bool AreTypesEqual<T0, T1>(T0 left, T1 right, int keyA, short keyB) where T0 : System.Type where T1 : System.Type
        {
            if ((keyA ^ keyB) - 110 == 0)
            {
                return (System.Type)left != (System.Type)right;
            }
            return false;
        }

        [SecuritySafeCritical]
        internal static System.Type ResolveType<T0>(T0 typeName, char keyA, char keyB) where T0 : class
        {
            if ((keyB ^ keyA) - 55 == 0) return System.Type.GetType(typeName as string);
            return typeof(FrmExportSettings);
        }

        internal sealed class SelectionHolder {
            internal DataSelectionItem Selection;

            internal SelectionHolder() {
            }
        }
    }
}

#pragma warning restore 1591
