using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace brameDor.Resources.Forms.Ribbon
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class RibbonStockScanner
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal RibbonStockScanner()
        {
        }

        static RibbonStockScanner()
        {
            frmDataLogin.HookResourceResolve();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonStockScanner", typeof(RibbonStockScanner).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        internal static string GetCaptionText()
        {
            return GetResourceString(Resources, frmUIPreview.DecodeString(31, 10, 5, 1081817615), resourceCulture, 454, 455);
        }

        internal static string GetTitleText()
        {
            return GetResourceString(Resources, App.Ribbon.DataFeedGridForm.DecryptString(3, 470646639, 5, 't'), resourceCulture, 174, 175);
        }

        internal static string GetMessageText()
        {
            return GetResourceString(Resources, App.Ribbon.ThemeSelectorControl.ResolveText('\u0083', 16, 387665450, 2), resourceCulture, 335, 334);
        }

        internal static string GetFooterText()
        {
            return GetResourceString(Resources, App.Ribbon.DataFeedGridForm.DecryptString(0, 470646706, 3, 'o'), resourceCulture, 479, 478);
        }

        internal static string GetTooltipText()
        {
            return GetResourceString(Resources, RibbonNew.DecodeString(9, null, 3, 1391151934), resourceCulture, 200, 201);
        }

        internal static string GetHintText()
        {
            return GetResourceString(Resources, App.Ribbon.SplashForm.DecodeString(6L, 'ã', 8, 727892905), resourceCulture, 498, 499);
        }

        internal static string GetErrorText()
        {
            return GetResourceString(Resources, RibbonIcebergStrategyGeneral.DecodeResourceKey(14, 2, 1925660766, 4), resourceCulture, 170, 171);
        }

        internal static string GetPromptText()
        {
            return GetResourceString(Resources, RibbonNew.DecodeString(8, null, 2, 1391151818), resourceCulture, 64, 65);
        }

        internal static string GetWarningText()
        {
            return GetResourceString(Resources, App.Ribbon.ThemeSelectorControl.ResolveText('Ù', 8, 387665471, 1), resourceCulture, 621, 620);
        }

        internal static string GetInfoText()
        {
            return GetResourceString(Resources, global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961360, null, '\u0002', 0), resourceCulture, 944, 945);
        }

        internal static string GetNoticeText()
        {
            return GetResourceString(Resources, frmCalcoliRapidi.DecodeString(1, 1569610290, 6), resourceCulture, 854, 855);
        }

        internal static string GetStatusText()
        {
            return GetResourceString(Resources, App.Ribbon.ThemeSelectorControl.ResolveText('2', 17, 387665425, 0), resourceCulture, 598, 599);
        }

        internal static string GetLabelText()
        {
            return GetResourceString(Resources, global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961409, null, 'T', 2), resourceCulture, 88, 89);
        }

        internal static string GetButtonText()
        {
            return GetResourceString(Resources, frmCalcoliRapidi.DecodeString(8, 1569610342, 31), resourceCulture, 375, 374);
        }

        internal static string GetMenuText()
        {
            return GetResourceString(Resources, App.Ribbon.SplashForm.DecodeString(4L, 's', 4, 727892965), resourceCulture, 912, 913);
        }

        internal static string GetHeaderText()
        {
            return GetResourceString(Resources, App.Ribbon.DataFeedGridForm.DecryptString(5, 470646726, 0, 'Î'), resourceCulture, 468, 469);
        }

        internal static string GetDialogText()
        {
            return GetResourceString(Resources, frmUIPreview.DecodeString(19, 11, 2, 1081817667), resourceCulture, 271, 270);
        }

        internal static string GetSubtitleText()
        {
            return GetResourceString(Resources, RibbonOverSpreadWatchlist.DecodeString(96013126, 4, null), resourceCulture, 611, 610);
        }

        internal static string GetAccessibleText()
        {
            return GetResourceString(Resources, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040069, 's', typeof(App.Ribbon.ImageAssetHolder), 1), resourceCulture, 131, 130);
        }

        internal static string GetFormatText()
        {
            return GetResourceString(Resources, RibbonIcebergStrategyGeneral.DecodeResourceKey(14, 11, 1925660772, 5), resourceCulture, 756, 757);
        }

        internal static string GetEmptyText()
        {
            return GetResourceString(Resources, RibbonNew.DecodeString(4, null, 6, 1391151803), resourceCulture, 958, 959);
        }

        internal static string GetCancelText()
        {
            return GetResourceString(Resources, App.Ribbon.ThemeSelectorControl.ResolveText('\n', 24, 387665641, 2), resourceCulture, 575, 574);
        }

        internal static string GetConfirmText()
        {
            return GetResourceString(Resources, global::brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961410, null, 'Y', 7), resourceCulture, 166, 167);
        }

        internal static DevComponents.DotNetBar.ColorEx ReadBackColor<T0>(T0 style, int guardA, short guardB) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            if ((guardA ^ guardB) - 79 != 0)
                return null;
            return style.BackColor2;
        }

        internal static DevComponents.DotNetBar.SuperGrid.ExpressionColors ReadFilterExpressionColors<T0>(T0 grid, int guardA, char guardB) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            if ((guardA ^ guardB) - 68 != 0)
                return null;
            return grid.FilterExprColors;
        }

        internal static string GetResourceString<T0, T1, T2>(T0 manager, T2 name, T1 culture, int guardA, int guardB) where T0 : ResourceManager where T1 : CultureInfo where T2 : class
        {
            if ((guardA ^ guardB) - 1 != 0)
                return null;
            return manager.GetString(name as string, culture);
        }

        internal static void ApplyButtonCheckState<T0>(T0 button, bool value, int guardA, char guardB) where T0 : DevComponents.DotNetBar.ButtonItem
        {
            switch ((guardA ^ guardB) - 76)
            {
                case 0:
                    button.Checked = value;
                    break;
                case 1:
                    button.AutoCheckOnClick = value;
                    break;
            }
        }

        internal static galdaLio.Strategies.StrategyContext ReadStrategyContext<T0>(T0 args, int guardA, int guardB) where T0 : galdaLio.Strategies.SymbolsChangedWithPendingOrdersEventArgs
        {
            if ((guardA ^ guardB) - 60 != 0)
                return null;
            return args.Strategy as galdaLio.Strategies.StrategyContext;
        }

        internal static void SetFormMinimizeBox<T0>(T0 form, bool value, int guardA, int guardB) where T0 : Form
        {
            if ((guardA ^ guardB) - 33 == 0)
                form.MinimizeBox = value;
        }

        internal static void SetFrozenColumnCount<T0>(T0 panel, int count, int guardA, int guardB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            if ((guardB ^ guardA) - 108 == 0)
                panel.FrozenColumnCount = count;
        }

        internal static int ReadSeconds<T0>(T0 pair, char guardA, char guardB) where T0 : DataFeed.PeriodicityPair
        {
            if ((guardA ^ guardB) - 7 != 0)
                return 1;
            return pair.Seconds;
        }

        internal static void WriteOverspreadData<T0, T1>(T1 writer, T0 data, char guardA, char guardB) where T0 : lorriTix.OverspreadScannerData where T1 : BinaryWriter
        {
            if ((guardB ^ guardA) - 76 == 0)
                lorriTix.SerializationSupport.Write(writer, data);
        }

        internal static IxroLio.Volatility.Controls.Charts.IVCompareData ReadIVCompareData<T0>(T0 reader, short guardA, char guardB) where T0 : BinaryReader
        {
            if ((guardB ^ guardA) - 64 != 0)
                return null;
            return IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.ReadIVCompareData(reader);
        }

        internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, short guardA, char guardB) where T0 : Stream
        {
            if ((guardA ^ guardB) - 90 == 0)
                stream.Write(buffer, offset, count);
        }

        internal static void AddToolStripItems<T0>(T0 collection, ToolStripItem[] items, int guardA, char guardB) where T0 : ToolStripItemCollection
        {
            if ((guardB ^ guardA) - 38 == 0)
                collection.AddRange(items);
        }

        internal static int ComputeStringHash<T0>(T0 text, char guardA, char guardB) where T0 : class
        {
            if ((guardB ^ guardA) - 126 != 0)
                return 5;
            return calneVo.Crc32.Compute(text as string);
        }

        internal static void SetOrdersSymbolSelection<T0, T1>(T1 chart, T0 selection, short guardA, int guardB) where T0 : DataFeed.SymbolSelection where T1 : miraFen.ctlChart
        {
            if ((guardB ^ guardA) - 37 == 0)
                chart.OrdersSymbolSelection = selection;
        }

        internal static string ReadUserDirectory<T0>(T0 workspace, char guardA, int guardB) where T0 : IxroLio.Classes.WorkspaceData
        {
            if ((guardA ^ guardB) - 62 != 0)
                return null;
            return workspace.UserDirectory as string;
        }

        internal static void AddWatchlistTitleHandler<T0, T1>(T0 watchlist, T1 handler, char guardA, char guardB) where T0 : dalmeRel.ctlWatchlist where T1 : System.Delegate
        {
            if ((guardA ^ guardB) - 89 == 0)
                watchlist.OnChangeWatchlistTitle += (dalmeRel.ctlWatchlist.OnChangeWatchlistTitleDelegate)(object)handler;
        }

        internal static Nevron.UI.NImageAndTextItem ReadLabelElement<T0>(T0 label, int guardA, char guardB) where T0 : Nevron.UI.WinForm.Controls.NRichTextLabel
        {
            if ((guardA ^ guardB) - 66 != 0)
                return null;
            return (object)label.Item as Nevron.UI.NImageAndTextItem;
        }

        internal static void SetImagePaddingHorizontal<T0>(T0 button, int padding, int guardA, short guardB) where T0 : DevComponents.DotNetBar.ButtonItem
        {
            if ((guardB ^ guardA) - 58 == 0)
                button.ImagePaddingHorizontal = padding;
        }

        internal static void SetBarPadding<T0>(T0 bar, int padding, char guardA, short guardB) where T0 : DevComponents.DotNetBar.Bar
        {
            switch ((guardA ^ guardB) - 7)
            {
                case 0:
                    bar.PaddingRight = padding;
                    break;
                case 1:
                    bar.PaddingTop = padding;
                    break;
            }
        }

        internal static void RestoreSpreadLayout<T0>(T0 spreadView, char guardA, int guardB) where T0 : lorriTix.ctlSpreadViewControl
        {
            switch ((guardB ^ guardA) - 72)
            {
                case 0:
                    spreadView.ShowPairDetails();
                    break;
                case 1:
                    spreadView.RestoreLayout();
                    break;
            }
        }
    }
}
