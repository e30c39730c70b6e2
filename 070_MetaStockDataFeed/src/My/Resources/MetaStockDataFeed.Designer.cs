using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;

namespace MetaStockDataFeed.My.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class MetaStockDataFeed
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal MetaStockDataFeed()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("MetaStockDataFeed.MetaStockDataFeed", typeof(MetaStockDataFeed).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string MetastockDataFeed
        {
            get { return ResourceManager.GetString("MetastockDataFeed", resourceCulture); }
        }

        internal static string Metastock
        {
            get { return ResourceManager.GetString("Metastock", resourceCulture); }
        }

        internal static string Offline
        {
            get { return ResourceManager.GetString("Offline", resourceCulture); }
        }

        internal static string FunctionalityNotSupported
        {
            get { return ResourceManager.GetString("FunctionalityNotSupported", resourceCulture); }
        }

        internal static string LocalizedString01()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550767883, 1, null, null), resourceCulture);
        }

        internal static string LocalizedString02()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550767878, 2, null, null), resourceCulture);
        }

        internal static string LocalizedString03()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550768102, 8, null, null), resourceCulture);
        }

        internal static string LocalizedString04()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550768116, 6, null, null), resourceCulture);
        }

        internal static string LocalizedString05()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550768069, 3, null, null), resourceCulture);
        }

        internal static string LocalizedString06()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550768046, 1, null, null), resourceCulture);
        }

        internal static string LocalizedString07()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550768012, 0, null, null), resourceCulture);
        }

        internal static string LocalizedString08()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550768027, 2, null, null), resourceCulture);
        }

        internal static string LocalizedString09()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550767210, 5, null, null), resourceCulture);
        }

        internal static string LocalizedString10()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550767218, 8, null, null), resourceCulture);
        }

        internal static string LocalizedString11()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550767180, 6, null, null), resourceCulture);
        }

        internal static string LocalizedString12()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550767192, 2, null, null), resourceCulture);
        }

        internal static string LocalizedString13()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550767147, 6, null, null), resourceCulture);
        }

        internal static string LocalizedString14()
        {
            return ResourceManager.GetString(global::App.Rendering.UiHelpers.DecryptString(1550767157, 5, null, null), resourceCulture);
        }

        internal static void SetShowUpDown<T0>(T0 input, bool value, short keyA, short keyB) where T0 : DevComponents.Editors.NumericInputBase
        {
            input.ShowUpDown = value;
        }

        internal static void SetButtonText<T0, T1>(T1 button, T0 text, int keyA, int keyB) where T0 : class where T1 : DevComponents.DotNetBar.ButtonX
        {
            button.Text = (string)(object)text;
        }

        internal static string FormatDate<T0>(ref DateTime date, T0 format, short keyA, char keyB) where T0 : class
        {
            return date.ToString((string)(object)format);
        }

        internal static DevComponents.AdvTree.Node GetSelectedNode<T0>(T0 tree, char keyA, short keyB) where T0 : DevComponents.AdvTree.AdvTree
        {
            return tree.SelectedNode;
        }

        internal static void LogError<T0, T1>(T0 logger, T1 exception, int keyA, short keyB) where T0 : zalneBex.Logger where T1 : Exception
        {
            logger.Error(exception);
        }

        internal static bool TestEnumFlag<T0, T1>(T0 value, T1 flag, int keyA, char keyB) where T0 : Enum where T1 : Enum
        {
            return value.HasFlag(flag);
        }

        internal static void InvokeMultiLegCompleted<T0, T1>(T1 callback, T0 symbol, global::DataFeed.SubscriptionConnectionResult result, char keyA, char keyB) where T0 : global::DataFeed.MultiLegSymbol where T1 : class
        {
            ((global::DataFeed.OnMultiLegSubscriptionCompletedDelegate)(object)callback).Invoke(symbol, result);
        }

        internal static int GetDatePart(ref DateTime date, int part, short key)
        {
            switch ((part ^ key) - 32)
            {
                case 0:
                    return date.Year;
                case 1:
                    return date.Month;
                case 2:
                    return date.Day;
                default:
                    return 8;
            }
        }

        internal static object GetChartElementTag<T0>(T0 element, char keyA, short keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartElement
        {
            return element.Tag;
        }

        internal static void SetMarkerProperties<T0>(T0 properties, int value, short keyA, char keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            switch ((keyA ^ keyB) - 47)
            {
                case 0:
                    properties.MarkerSize = value;
                    break;
                case 1:
                    properties.MarkerBorderWidth = value;
                    break;
            }
        }

        internal static void BeginChartInit<T0>(T0 chart, int keyA, char keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            chart.BeginInit();
        }

        internal static void SetLightStyle<T0>(T0 style, System.Windows.Forms.DataVisualization.Charting.LightStyle value, short keyA, short keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea3DStyle
        {
            style.LightStyle = value;
        }

        internal static void SetChartType<T0>(T0 series, System.Windows.Forms.DataVisualization.Charting.SeriesChartType value, int keyA, char keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            series.ChartType = value;
        }

        internal static void SetLineDashStyle<T0>(T0 grid, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle value, int keyA, char keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.Grid
        {
            grid.LineDashStyle = value;
        }

        internal static int ReadStream<T0>(T0 stream, byte[] buffer, int offset, int count, short keyA, int keyB) where T0 : System.IO.Stream
        {
            return stream.Read(buffer, offset, count);
        }

        internal static System.Configuration.SettingsBase GetSynchronizedSettings<T0>(T0 settings, short keyA, char keyB) where T0 : System.Configuration.SettingsBase
        {
            return System.Configuration.SettingsBase.Synchronized(settings);
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct FormControls
        {
            internal IContainer Components;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
            internal DevComponents.DotNetBar.ButtonX SecondActionButton;
            internal System.Windows.Forms.Label LabelFirst;
            internal System.Windows.Forms.Label LabelSecond;
            internal System.Windows.Forms.Label LabelThird;
            internal beeUI.beeTableLayoutPanel TableLayoutMain;
            internal beeUI.beeTableLayoutPanel TableLayoutDetail;
            internal beeUI.beeTableLayoutPanel TableLayoutFooter;
            internal beeUI.beeTableLayoutPanel TableLayoutHeader;
            internal DevComponents.DotNetBar.ButtonX ExtraButtonOne;
            internal DevComponents.DotNetBar.ButtonX ExtraButtonTwo;
            internal DevComponents.DotNetBar.PanelEx MainPanel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBoxPrimary;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBoxSecondary;
            internal DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;
            internal DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;
            internal DevComponents.AdvTree.NodeConnector TreeNodeConnector;
            internal DevComponents.DotNetBar.ElementStyle CellStyle;
            internal DevComponents.AdvTree.ColumnHeader ColumnHeaderName;
            internal DevComponents.AdvTree.ColumnHeader ColumnHeaderValue;
            internal DevComponents.AdvTree.ColumnHeader ColumnHeaderDate;
            internal DevComponents.AdvTree.ColumnHeader ColumnHeaderPrice;
            internal DevComponents.AdvTree.ColumnHeader ColumnHeaderVolume;
            internal global::DataFeed.IDataFeed FeedSource;
            internal string SymbolText;
            internal torraNix.PortfolioGroup Portfolio;
            internal bool IsMultiLeg;
            internal bool IsChartVisible;
        }
    }
}
