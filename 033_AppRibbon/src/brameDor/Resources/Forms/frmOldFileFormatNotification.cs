using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using beeChart;
using zalneBex;
using velroLio;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion;
using IxroLio.Strategy.Controls;
using IxroLio.Volatility.Controls.Charts;

namespace brameDor.Resources.Forms
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class frmOldFileFormatNotification
    {
        internal frmOldFileFormatNotification()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("brameDor.Resources.Forms.frmOldFileFormatNotification", RibbonNewsReader.GetAssembly(typeof(frmOldFileFormatNotification), 607, 602));
                }
                return resourceMan;
            }
        }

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

        [SecuritySafeCritical]
        static frmOldFileFormatNotification()
        {
            frmDataLogin.HookResourceResolve();
        }

        [SecuritySafeCritical]
        internal static Color ResolveStatusColor(char key, int code)
        {
            switch ((key ^ code) - 15)
            {
                case 0:
                    return Color.White;
                case 1:
                    return Color.Silver;
                default:
                    return default(Color);
            }
        }

        [SecuritySafeCritical]
        internal static bool ReadFlagSetting(char key, short code)
        {
            switch ((code ^ key) - 65)
            {
                case 0:
                    return beeSettings.Watchlist.DisableFastTrading;
                case 1:
                    return beeSettings.Watchlist.DisableHighlight;
                case 2:
                    return Application.UseWaitCursor;
                default:
                    return true;
            }
        }

        [SecuritySafeCritical]
        internal static void SubscribeTwitterStatus<T0>(T0 value, int key, int code) where T0 : System.Delegate
        {
            if ((code ^ key) - 15 == 0)
            {
                ctlChart2.OnGetTwitterStatus += (ctlChart2.OnGetTwitterStatusDelegate)(object)value;
            }
        }

        [SecuritySafeCritical]
        internal static int GetControlWidth<T0>(T0 c, short key, int source) where T0 : Control
        {
            if ((source ^ key) - 57 == 0)
            {
                return c.Width;
            }
            return source;
        }

        [SecuritySafeCritical]
        internal static void SetControlRowSpan<T0, T1>(T1 tablePanel, T0 ctl, int rowspan, short key, short code) where T0 : Control where T1 : TableLayoutPanel
        {
            if ((key ^ code) - 84 == 0)
            {
                tablePanel.SetRowSpan(ctl, rowspan);
            }
        }

        [SecuritySafeCritical]
        internal static void SetLabelSymbol<T0, T1>(T1 label, T0 text, char key, short code) where T0 : class where T1 : LabelItem
        {
            if ((code ^ key) - 61 == 0)
            {
                label.Symbol = (string)(object)text;
            }
        }

        [SecuritySafeCritical]
        internal static int GetFrozenColumnCount<T0>(T0 grid, short key, short code) where T0 : GridPanel
        {
            if ((code ^ key) - 116 == 0)
            {
                return grid.FrozenColumnCount;
            }
            return 7;
        }

        [SecuritySafeCritical]
        internal static void ApplyMetroColorParameters<T0>(T0 styleManager, MetroColorGeneratorParameters parameters, short key, int code) where T0 : StyleManager
        {
            if ((key ^ code) - 39 == 0)
            {
                styleManager.MetroColorParameters = parameters;
            }
        }

        [SecuritySafeCritical]
        internal static void SetAutoDownload<T0>(T0 control, bool flag, int code, char key) where T0 : ctlImpliedCompare
        {
            if ((key ^ code) - 119 == 0)
            {
                control.AutoDownload = flag;
            }
        }

        [SecuritySafeCritical]
        internal static DateTime GetFileLastWriteTime<T0>(T0 path, short code, char key) where T0 : class
        {
            if ((key ^ code) - 39 == 0)
            {
                return File.GetLastWriteTime((string)(object)path);
            }
            return default(DateTime);
        }

        [SecuritySafeCritical]
        internal static Task DelayTask(int milliseconds, short key, short code)
        {
            if ((code ^ key) == 0)
            {
                return Task.Delay(milliseconds);
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void ReadSaveData<T0, T1>(T1 reader, T0 stream, int code, short key) where T0 : MemoryStream where T1 : BinaryReader
        {
            if ((key ^ code) - 19 == 0)
            {
                LoadSave.Read(reader, stream);
            }
        }

        [SecuritySafeCritical]
        internal static bool IsInvalidNumber(double value, short key, short code)
        {
            if ((code ^ key) - 123 == 0)
            {
                return double.IsNaN(value);
            }
            return false;
        }

        [SecuritySafeCritical]
        internal static Logger GetLogger(int code, char key)
        {
            if ((key ^ code) - 14 == 0)
            {
                return Logger.Iceberg;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetRealTimeTimeFrame<T0, T1>(T1 strategy, T0 period, char key, int code) where T0 : PeriodicityPair where T1 : ctlStrategy
        {
            if ((code ^ key) - 19 == 0)
            {
                strategy.VolatilityRealTimeImpliedTimeFrame = period;
            }
        }

        [SecuritySafeCritical]
        internal static bool IsItemDisposed<T0>(T0 footerItem, short key, int code) where T0 : BaseItem
        {
            if ((key ^ code) - 45 == 0)
            {
                return footerItem.IsDisposed;
            }
            return true;
        }

        [SecuritySafeCritical]
        internal static object GetSelectedItem<T0>(T0 combobox, int code, char key) where T0 : ComboBoxItem
        {
            if ((key ^ code) - 40 == 0)
            {
                return combobox.SelectedItem;
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static IntPtr ToIntPointer(int hWnd, short key, int code)
        {
            if ((key ^ code) - 51 == 0)
            {
                return new IntPtr(hWnd);
            }
            return IntPtr.Zero;
        }

        [SecuritySafeCritical]
        internal static void ClearSelectedSymbols<T0>(T0 search, char key, int code) where T0 : CtlConversionStrategySearch
        {
            if ((code ^ key) - 47 == 0)
            {
                search.RemoveSelectedUnderlyings();
            }
        }

        [SecuritySafeCritical]
        internal static void ChooseResultColumns<T0>(T0 control, int code, char key) where T0 : CtlSimpleResultsList
        {
            if ((code ^ key) - 19 == 0)
            {
                control.ChooseColumns();
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyChartZoom<T0>(T0 chart, int code, short key) where T0 : TPOChart
        {
            switch ((code ^ key) - 32)
            {
                case 0:
                    chart.AdvancedSettings();
                    break;
                case 1:
                    chart.DecrementYStep();
                    break;
                case 2:
                    chart.ZoomIn();
                    break;
            }
        }

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal sealed class WelcomeControls
        {
            internal WelcomeControls()
            {
            }

            internal ToolStripMenuItem speakMenuItem;

            internal beeTableLayoutPanel layoutTable;

            internal ButtonX settingsLabel;

            internal ButtonX optimizerLabel;

            internal ButtonX settingsItemLabel;

            internal ButtonX helpLinkLabel;

            internal ButtonX previewLabel;

            internal ButtonX dataFeedLabel;

            internal ButtonX supportLabel;

            internal ButtonX tradeLabel;

            internal ButtonX aboutLabel;

            internal ButtonX strategyListLabel;

            internal WelcomeButton refreshButton;

            internal WelcomeButton noticeButton;

            internal ButtonX setupLabel;

            internal WelcomeButton feedbackWelcomeButton;

            internal ButtonX guideLabel;

            internal ButtonX contactLabel;
        }
    }
}
