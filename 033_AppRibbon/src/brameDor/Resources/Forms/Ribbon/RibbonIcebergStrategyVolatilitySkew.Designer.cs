namespace brameDor.Resources.Forms.Ribbon {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Resources;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Security;
using System.Windows.Forms;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class RibbonIcebergStrategyVolatilitySkew
    {
         
        private static System.Resources.ResourceManager resourceMan;
         
        private static System.Globalization.CultureInfo resourceCulture;

        internal RibbonIcebergStrategyVolatilitySkew() {
        }

        [SecuritySafeCritical]
        static RibbonIcebergStrategyVolatilitySkew() {
            frmDataLogin.HookResourceResolve();
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null) {
                    resourceMan = new System.Resources.ResourceManager(
                        "brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew",
                        RibbonNewsReader.GetAssembly(typeof (RibbonIcebergStrategyVolatilitySkew), 519, 514));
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

        internal static string LocalizedText01()
        {
            var key = App.Ribbon.SplashForm.DecodeString(1L, '\u00FB', 5, 727892900);
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                key,
                resourceCulture,
                0x2E8,
                0x2E9
            );
        }

        internal static string LocalizedText02() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                App.Ribbon.ThemeSelectorControl.ResolveText('\u0001', 3, 387665449, 1),
                resourceCulture,
                0x209,
                0x208
            );
        }

        internal static string LocalizedText03() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                frmUIPreview.DecodeString(27, 9, 5, 1081817615),
                resourceCulture,
                0xBD,
                0xBC
            );
        }

        internal static string LocalizedText04() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                App.Ribbon.DataFeedGridForm.DecryptString(21, 470646707, 2, '\u00E0'),
                resourceCulture,
                0x288,
                0x289
            );
        }

        internal static string LocalizedText05() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                RibbonIcebergStrategyGeneral.DecodeResourceKey(6, 10, 1925660767, 5),
                resourceCulture,
                0x321,
                0x320
            );
        }

        internal static string LocalizedText06() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                RibbonNew.DecodeString(9, null, 4, 1391151834),
                resourceCulture,
                0xF,
                0xE
            );
        }

        internal static string LocalizedText07() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                RibbonNew.DecodeString(6, null, 1, 1391151852),
                resourceCulture,
                0x4B,
                0x4A
            );
        }

        internal static string LocalizedText08() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                RibbonOverSpreadWatchlist.DecodeString(96013103, 0, null),
                resourceCulture,
                0x339,
                0x338
            );
        }

        internal static string LocalizedText09() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                RibbonNew.DecodeString(8, null, 4, 1391151825),
                resourceCulture,
                0x1A5,
                0x1A4
            );
        }

        internal static string LocalizedText10() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                App.Ribbon.ThemeSelectorControl.ResolveText('\u008B', 30, 387665442, 7),
                resourceCulture,
                0x287,
                0x286
            );
        }

        internal static string LocalizedText11() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                App.Ribbon.ThemeSelectorControl.ResolveText('\u0002', 24, 387665467, 5),
                resourceCulture,
                0x219,
                0x218
            );
        }

        internal static string LocalizedText12() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                RibbonNew.DecodeString(3, null, 0, 1391151816),
                resourceCulture,
                0x276,
                0x277
            );
        }

        internal static string LocalizedText13() {
            return RibbonStockScanner.GetResourceString<ResourceManager, CultureInfo, string>(
                ResourceManager,
                brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961362, null, '\u00D1', 2),
                resourceCulture,
                0x1C5,
                0x1C4
            );
        }

        [SecuritySafeCritical]
        internal static void ApplyGridPanelFlags<T0>(T0 panel, bool value, short seed1, char seed2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel {
            panel.AllowEdit = value;
            panel.AllowRowResize = value;
        }

        [SecuritySafeCritical]
        internal static string CombinePaths<T0, T1>(T1 firstPath, T0 secondPath, short seed1, int seed2) where T0 : class where T1 : class {
            return Path.Combine(firstPath as string, secondPath as string);
        }

        [SecuritySafeCritical]
        internal static void SetGradientAngle<T0>(T0 style, int angle, char seed1, short seed2) where T0 : DevComponents.DotNetBar.ElementStyle {
            style.BackColorGradientAngle = angle;
        }

        [SecuritySafeCritical]
        internal static int GetControlHeight<T0>(T0 control, short seed1, int seed2) where T0 : Control {
            return control.Height;
        }

        [SecuritySafeCritical]
        internal static void CollectGarbage(int generation, GCCollectionMode mode, char seed1, short seed2) {
            GC.Collect(generation, mode);
        }

        [SecuritySafeCritical]
        internal static bool DecrementAutoBriefRuns<T0>(T0 control, char seed1, char seed2) where T0 : IxroLio.Search.UI.AutoBrief.CtlAutoBriefRunning {
            return control.DecrementRunCounter();
        }

        [SecuritySafeCritical]
        internal static void PopulateRowCells<T0, T1>(T1 row, T0 panel, char seed1, char seed2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel where T1 : DevComponents.DotNetBar.SuperGrid.GridRow {
            beeUI.GenericColumnTag.CreateRowCells(row, panel);
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0, T1>(T1 cells, T0 column, short seed1, int seed2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn where T1 : DevComponents.DotNetBar.SuperGrid.GridCellCollection {
            return cells[column];
        }

        [SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 chart, short seed1, int seed2) where T0 : IxroLio.Volatility.Controls.Charts.ctlImpliedCompare {
            return chart.Symbol1 as DataFeed.SymbolSelection;
        }

        [SecuritySafeCritical]
        internal static void AssignStrategyInputs<T0, T1>(T1 strategy, T0 input, short seed1, char seed2) where T0 : galdaLio.Analysis.OptionEvaluatorInput where T1 : IxroLio.Strategy.Controls.ctlStrategy {
            strategy.StrategyAnalysis_ZInput = input;
            strategy.StrategyAnalysis_SimpleGrid_RowsInput = input;
        }

        [SecuritySafeCritical]
        internal static void ShowControl<T0>(T0 control, char seed1, int seed2) where T0 : Control {
            control.Show();
        }

        [SecuritySafeCritical]
        internal static Assembly GetCurrentAssembly(short seed1, char seed2) {
            return Assembly.GetExecutingAssembly();
        }

        [SecuritySafeCritical]
        internal static string ShowOpenDialog<T0, T1, T2>(T2 arg1, T1 arg2, T0 arg3, char seed1, char seed2) where T0 : class where T1 : class where T2 : class {
            return beeUI.Globals.OpenDialog(arg1 as string, arg2 as string, arg3 as string);
        }

        [SecuritySafeCritical]
        internal static string GetPremiumTitle<T0>(T0 control, short seed1, short seed2) where T0 : IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence {
            return control.Title;
        }

        [SecuritySafeCritical]
        internal static void SetCalculatorDisplay<T0>(T0 calculator, bool showDisplay, char seed1, int seed2) where T0 : Nevron.UI.WinForm.Controls.NCalculator {
            calculator.ShowDisplay = showDisplay;
        }

        internal sealed class ControlBundle {
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal Label HeaderLabel;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal Label DescriptionLabel;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX DisableCheckBox;
            internal DevComponents.DotNetBar.ButtonX BrowseButton;
            internal DevComponents.DotNetBar.ButtonX ApplyButton;
            internal OpenFileDialog FileDialog;
            internal Label StatusLabel;

            internal ControlBundle() {
            }
        }
    }
}
