namespace brameDor.Resources.Forms.Ribbon{
    using System;

    using System.CodeDom.Compiler;

    using System.ComponentModel;

    using System.Drawing;

    using System.Globalization;

    using System.Numerics;

    using System.Reflection;

    using System.Resources;

    using System.Security;

    using System.Diagnostics;

    using System.Windows.Forms;

    using DevComponents.DotNetBar;

    using System.Runtime.CompilerServices;
    using galdaLio.Analysis;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.Rendering;
    using IxroLio.Tools;
    using IxroLio.Strategy.Controls;
    using IB;
    using miraFen;
    using App.Ribbon;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class RibbonOverSpreadView
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;
        internal RibbonOverSpreadView()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView", RibbonNewsReader.GetAssembly<Type>(typeof(RibbonOverSpreadView), 0x1e9, 0x1ec));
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

        [SpecialName] internal static string GetResourceText01() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, SplashForm.DecodeString(8L, '\u001C', 0, 727892897), resourceCulture, 21, 20);
        [SpecialName] internal static string GetResourceText02() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, DataFeedGridForm.DecryptString(2, 470646634, 0, 'ý'), resourceCulture, 32, 33);
        [SpecialName] internal static string GetResourceText03() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(17, 6, 5, 1081817615), resourceCulture, 735, 734);
        [SpecialName] internal static string GetResourceText04() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, DataFeedGridForm.DecryptString(4, 470646711, 6, '\u008F'), resourceCulture, 285, 284);
        [SpecialName] internal static string GetResourceText05() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(25, 18, 1925660766, 4), resourceCulture, 137, 136);
        [SpecialName] internal static string GetResourceText06() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(4, null, 5, 1391151835), resourceCulture, 312, 313);
        [SpecialName] internal static string GetResourceText07() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(6, null, 8, 1391151845), resourceCulture, 889, 888);
        [SpecialName] internal static string GetResourceText08() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013097, 6, null), resourceCulture, 64, 65);
        [SpecialName] internal static string GetResourceText09() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(14, null, 6, 1391151827), resourceCulture, 690, 691);
        [SpecialName] internal static string GetResourceText10() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, ThemeSelectorControl.ResolveText('È', 23, 387665447, 2), resourceCulture, 887, 886);
        [SpecialName] internal static string GetResourceText11() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(10, null, 0, 1391151893), resourceCulture, 729, 728);
        [SpecialName] internal static string GetResourceText12() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013306, 6, null), resourceCulture, 35, 34);
        [SpecialName] internal static string GetResourceText13() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(1, null, 0, 1391151816), resourceCulture, 1016, 1017);
        [SpecialName] internal static string GetResourceText14() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, ThemeSelectorControl.ResolveText('\u008C', 26, 387665469, 3), resourceCulture, 316, 317);
        [SpecialName] internal static string GetResourceText15() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961360, null, 'ã', 0), resourceCulture, 175, 174);
        [SpecialName] internal static string GetResourceText16() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(3, 1569610288, 0), resourceCulture, 11, 10);
        [SpecialName] internal static string GetResourceText17() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(31, 2, 4, 1081817681), resourceCulture, 671, 670);
        [SpecialName] internal static string GetResourceText18() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013151, 2, null), resourceCulture, 796, 797);
        [SpecialName] internal static string GetResourceText19() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(12, null, 5, 1391151798), resourceCulture, 737, 736);
        [SpecialName] internal static string GetResourceText20() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, ThemeSelectorControl.ResolveText('\u009F', 14, 387665638, 3), resourceCulture, 984, 985);
        [SpecialName] internal static string GetResourceText21() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, ThemeSelectorControl.ResolveText('1', 11, 0x52ab3a0c, 3), resourceCulture, 0x3f2, 0x3f3);
        [SpecialName] internal static string GetResourceText22() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, SplashForm.DecodeString(13L, '\u0099', 4, 727892963), resourceCulture, 542, 543);
        [SpecialName] internal static string GetResourceText23() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961423, null, ')', 0), resourceCulture, 147, 146);
        [SpecialName] internal static string GetResourceText24() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(1, 1569610345, 5), resourceCulture, 65, 64);
        [SpecialName] internal static string GetResourceText25() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(10, 9, 1925660694, 2), resourceCulture, 512, 513);
        [SpecialName] internal static string GetResourceText26() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, DataFeedGridForm.DecryptString(11, 470646759, 0, 'é'), resourceCulture, 186, 187);
        [SpecialName] internal static string GetResourceText27() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(8, 5, 4, 1081817691), resourceCulture, 37, 36);
        [SpecialName] internal static string GetResourceText28() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96013150, 5, null), resourceCulture, 909, 908);
        [SpecialName] internal static string GetResourceText29() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonNew.DecodeString(6, null, 6, 1391151791), resourceCulture, 559, 558);
        [SpecialName] internal static string GetResourceText30() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, ThemeSelectorControl.ResolveText('3', 18, 387665655, 8), resourceCulture, 990, 991);
        [SpecialName] internal static string GetResourceText31() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040118, 'ì', typeof(MainRibbonForm.ActionSet), 6), resourceCulture, 436, 437);
        [SpecialName] internal static string GetResourceText32() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, SplashForm.DecodeString(2L, '*', 4, 727892761), resourceCulture, 117, 116);
        [SpecialName] internal static string GetResourceText33() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961433, null, '(', 8), resourceCulture, 92, 93);
        [SpecialName] internal static string GetResourceText34() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, frmCalcoliRapidi.DecodeString(2, 1569610352, 11), resourceCulture, 700, 701);
        [SpecialName] internal static string GetResourceText35() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(6, 18, 1925660683, 5), resourceCulture, 921, 920);
        [SpecialName] internal static string GetResourceText36() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, DataFeedGridForm.DecryptString(25, 470646454, 2, 'r'), resourceCulture, 129, 128);
        [SpecialName] internal static string GetResourceText37() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, frmUIPreview.DecodeString(29, 11, 6, 1081817717), resourceCulture, 583, 582);
        [SpecialName] internal static string GetResourceText38() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonOverSpreadWatchlist.DecodeString(96012993, 1, null), resourceCulture, 87, 86);
        [SpecialName] internal static string GetResourceText39() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, ThemeSelectorControl.ResolveText('Ⴖ', 5, 0x52ab3a26, 2), resourceCulture, 0x3bc, 0x3bd);
        [SpecialName] internal static string GetResourceText40() => RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(ResourceManager, RibbonIcebergStrategyGeneral.DecodeResourceKey(10, 1, 1925661115, 7), resourceCulture, 906, 907);
        [SecuritySafeCritical] static RibbonOverSpreadView()
        {
            frmDataLogin.HookResourceResolve();
        }

        [SecuritySafeCritical] internal static int ComputePointCode(ref Point point, int key1, int key2)
        {
            if ((key1 ^ key2) == 125)
            {
                return point.X;
            }
            return key1;
        }

        [SecuritySafeCritical] internal static void SetDialogFileName<TValue, TDialog>(TDialog dialog, TValue fileName, short key1, short key2) where TValue: class where TDialog: FileDialog
        {
            if ((key1 ^ key2) == 79)
            {
                dialog.FileName = (string) (object) fileName;
            }
        }

        [SecuritySafeCritical] internal static Size GetFormSize<TForm>(TForm form, short key1, int key2) where TForm: Form
        {
            int key = key2 ^ key1;
            if (key == 95 || key == 96)
            {
                return form.Size;
            }
            return new Size();
        }

        [SecuritySafeCritical] internal static bool CompareCharsAccelerated(char key1, char key2)
        {
            if ((key1 ^ key2) == 23)
            {
                return Vector.IsHardwareAccelerated;
            }
            return false;
        }

        [SecuritySafeCritical] internal static void StopTimer<TStopwatch>(TStopwatch stopwatch, char key1, short key2) where TStopwatch: Stopwatch
        {
            if ((key2 ^ key1) == 68)
            {
                stopwatch.Stop();
            }
        }

        [SecuritySafeCritical] internal static SuperTabColorTable GetTabStripColorTable<TControl>(TControl control, int key1, char key2) where TControl: SuperTabControl
        {
            if ((key1 ^ key2) == 100)
            {
                return control.TabStripColor;
            }
            return null;
        }

        [SecuritySafeCritical] internal static GridCellCollection GetGridCells<TRow>(TRow row, char key1, short key2) where TRow: GridRow
        {
            if ((key2 ^ key1) == 80)
            {
                return row.Cells;
            }
            return null;
        }

        [SecuritySafeCritical] internal static OptionEvaluatorInput GetChart3DZInput<TEvaluator>(TEvaluator evaluator, char key1, short key2) where TEvaluator: ctlOptionEvaluator
        {
            if ((key1 ^ key2) == 16)
            {
                return evaluator.Chart3D_ZInput;
            }
            return null;
        }

        [SecuritySafeCritical] internal static OptionEvaluatorInput GetTimeToExpiryInput<TStrategy>(TStrategy strategy, char key1, char key2) where TStrategy: ctlStrategy
        {
            if ((key2 ^ key1) == 43)
            {
                return strategy.StrategyAnalysisGrid_GetTimeToExpiryInput();
            }
            return null;
        }

        [SecuritySafeCritical] internal static string[] ListManifestResourceNames<TAssembly>(TAssembly assembly, short key1, int key2) where TAssembly: Assembly
        {
            if ((key2 ^ key1) == 45)
            {
                return assembly.GetManifestResourceNames();
            }
            return null;
        }

        [SecuritySafeCritical] internal static void SetControlMargin<TControl>(TControl control, System.Windows.Forms.Padding margin, char key1, char key2) where TControl: Control
        {
            if ((key1 ^ key2) == 95)
            {
                control.Margin = margin;
            }
        }

        [SecuritySafeCritical] internal static void PreloadDataFeedChains<TFeed>(TFeed dataFeed, char key1, short key2) where TFeed: IBDataFeed
        {
            if ((key2 ^ key1) == 32)
            {
                dataFeed.PreloadChains();
            }
        }

        [SecuritySafeCritical] internal static int GetRectangleY(ref Rectangle rectangle, char key1, int key2)
        {
            if ((key2 ^ key1) == 24)
            {
                return rectangle.Y;
            }
            return 5;
        }

        [SecuritySafeCritical] internal static void ApplyChartSelection<TChart>(TChart chart, short key1, int key2) where TChart: ctlChart
        {
            switch ((key2 ^ key1) - 21)
            {
                case 0:
                    chart.RibbonSelectBook();
                    break;

                case 1:
                    chart.SelectBacktest();
                    break;

                case 2:
                    chart.SelectExpert();
                    break;
            }
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string SpreadViewMessageTitle()
        {
            return string.Empty;
        }

        internal static string SpreadViewMessageText()
        {
            return string.Empty;
        }

        internal static string GetTechnicalTitle()
        {
            return string.Empty;
        }

        internal static string GetStatisticalTitle()
        {
            return string.Empty;
        }

        internal static string GetCompleteTitle()
        {
            return string.Empty;
        }

        internal static string GetStrategyTitle()
        {
            return string.Empty;
        }

        internal static string GetAssetsZScoreTitle()
        {
            return string.Empty;
        }

        internal static string GetTitleFormat()
        {
            return string.Empty;
        }

        internal static string GetTechnicalCaption()
        {
            return string.Empty;
        }

        internal static string GetStatisticalCaption()
        {
            return string.Empty;
        }

        internal static string GetZScoreCaption()
        {
            return string.Empty;
        }

        internal static string GetStrategyCaption()
        {
            return string.Empty;
        }

        internal static string GetCompleteCaption()
        {
            return string.Empty;
        }
    }
}
