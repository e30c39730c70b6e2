namespace lorriTix.Resources.Controls
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Security;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using DevComponents.DotNetBar.SuperGrid;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class Common
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Common()
        {
        }

        [SecuritySafeCritical]
        static Common()
        {
            ctlCointegrationMonitor.InitializeResolver();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("lorriTix.Resources.Controls.Common", typeof(Common).Assembly);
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

        [DebuggerNonUserCode]
        internal static string GetText()
        {
            return ResourceManager.GetString(lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415770, 2), resourceCulture);
        }

        [DebuggerNonUserCode]
        internal static Bitmap GetIcon()
        {
            return (Bitmap) ResourceManager.GetObject(ctlSpreadViewComplete.DecodeString(null, 8, null, 542937178), resourceCulture);
        }

        [DebuggerNonUserCode]
        internal static string GetCaption()
        {
            return ResourceManager.GetString(lorriTix.Resources.Classes.Filters.DecodeString(8, '«', 1780460903, 2), resourceCulture);
        }

        [DebuggerNonUserCode]
        internal static string GetLabel()
        {
            return ResourceManager.GetString(lorriTix.ctlSpreadViewTechnical.DecodeString(13, 0, 1381633483, null), resourceCulture);
        }

        [DebuggerNonUserCode]
        internal static string GetSymbolsText()
        {
            return ResourceManager.GetString(lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(App.Charting.CointegrationResultForm.StatusTextClosure), 54064452, null, 0), resourceCulture);
        }

        [DebuggerNonUserCode]
        internal static string GetDescription()
        {
            return ResourceManager.GetString(lorriTix.Resources.Classes.Filters.DecodeCachedString(1, 6, null, 1323793194), resourceCulture);
        }

        [DebuggerNonUserCode]
        internal static string GetHint()
        {
            return ResourceManager.GetString(lorriTix.Resources.Classes.Filters.DecodeString(6, '÷', 1780460898, 15), resourceCulture);
        }

        [DebuggerNonUserCode]
        internal static string GetName()
        {
            return ResourceManager.GetString(lorriTix.ctlSpreadViewTechnical.DecodeString(10, 6, 1381633472, null), resourceCulture);
        }

        [SecuritySafeCritical]
        internal static GridCell GetGridCell<T0>(T0 args, char key1, short key2) where T0 : GridEditEventArgs
        {
            return args.GridCell;
        }

        [SecuritySafeCritical]
        internal static Color CreateColor(int alpha, int red, int green, int blue, char key1, char key2)
        {
            return Color.FromArgb(alpha, red, green, blue);
        }

        [SecuritySafeCritical]
        internal static int GetLuminance(Color color, char key1, short key2)
        {
            return calneVo.Extensions.Luminance(color);
        }

        [SecuritySafeCritical]
        internal static DataFeed.IDataFeed GetDataFeed<T0>(T0 name, char key1, short key2) where T0 : class
        {
            return DataFeed.DataManager.SelectDataFeed((string) (object) name);
        }

        [SecuritySafeCritical]
        internal static void SetLegendAlignment<T0>(T0 legend, StringAlignment alignment, int key1, int key2) where T0 : Legend
        {
            legend.Alignment = alignment;
        }

        [SecuritySafeCritical]
        internal static System.Windows.Forms.Cursor GetHandCursor(int key1, short key2)
        {
            return Cursors.Hand;
        }
    }
}
