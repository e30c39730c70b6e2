// Call wrappers the start's code calls and no file held: each is written as its twin, the wrapper of the same name and
// shape in another class (named beside it); the trailing int arguments are obfuscation and are ignored.
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.Strategy.Controls;
using IxroLio.Tools;
using IxroLio.Volatility.Controls.Comparison;
using IxroLio.WhatIf.Forms;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Speech.Synthesis;
using System.Threading;
using System.Windows.Forms;
using beeExpertGenerator.Forms;
using beeUI;
using brameDor.Forms;
using brameDor.Forms.Subviews;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using calneVo;
using dalmeRel;
using galdaLio;
using galdaLio.Analysis;
using galdaLio.Strategies;
using lorreRia;
using lorriTix;
using miraFen;
using zalneBex;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;

namespace App.Ribbon
{
    internal partial class OrderConfirmationControl
    {
        // as its twin ctlSidebarExpert.SetChart3DZInput (src/brameDor/Resources/UserControls/Sidebar/ctlSidebarExpert.cs)
        internal static void SetChart3DZInput<T0, T1>(T1 evaluator, T0 input, int key1, int key2) where T0 : OptionEvaluatorInput where T1 : ctlOptionEvaluator
        {
            evaluator.Chart3D_ZInput = input;
        }

    }
}

namespace App.Ribbon
{
    internal partial class OrderConfirmationOptions
    {
        // as its twin frmAbout.GetBaseDirectory (src/brameDor/frmAbout.cs)
        [SecuritySafeCritical]
        internal static string GetBaseDirectory<T>(T domain, int key, int salt) where T : class
        {
            return (domain as System.AppDomain).BaseDirectory;
        }

    }
}

namespace App.Ribbon
{
    internal partial class SettingsPanel
    {
        // as its twin UiStrings.GetTotalMargin (src/UiStrings.cs)
        internal static double GetTotalMargin<T0>(T0 frmPortfolioSettings, int keyA, int keyB) where T0 : IxroLio.Portfolio.Forms.FrmPortfolioSettings {
            return frmPortfolioSettings.TotalMargin;
        }

        // as its twin ctlSidebarStrategy.GetChartSelection (src/brameDor/Resources/UserControls/Sidebar/ctlSidebarStrategy.Designer.cs)
        [System.Security.SecuritySafeCritical]
        internal static DataFeed.ChartSelection GetChartSelection<T0>(T0 chart, int key1, int key2) where T0 : miraFen.ctlChart
        {
            return chart.ChartSelection;
        }

        // as its twin RibbonIcebergStrategyVolatilitySkew.GetSymbolSelection (src/brameDor/Resources/Forms/Ribbon/RibbonIcebergStrategyVolatilitySkew.Designer.cs)
        [SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 chart, int seed1, int seed2) where T0 : IxroLio.Volatility.Controls.Charts.ctlImpliedCompare {
            return chart.Symbol1;
        }

    }
}

namespace App.Ribbon
{
    internal partial class StrategyForm
    {
        // as its twin RibbonIcebergStrategyWhatIf.SetAnalyzerDialogManager (src/brameDor/Resources/Forms/Ribbon/RibbonIcebergStrategyWhatIf.cs),
        // on the chart its only caller (MainForm.Constructor.cs) passes the manager of: miraFen's
        internal static void SetAnalyzerDialogManager<T0>(T0 manager, int tagA, int tagB)
            where T0 : global::miraFen.beeAnalyzerDialogManager {
            miraFen.ctlChart.AnalyzerDialogManager = manager;
        }

        // as its twin RibbonTPO.GetUnderlyingPrice (src/brameDor/Resources/Forms/Ribbon/RibbonTPO.cs)
        [SecuritySafeCritical]
        internal static double GetUnderlyingPrice<T0>(T0 calc, int key, int check)where T0 : global::elbeRen.OptionCalc
        {
            return calc.UnderlyingPrice;
        }

        // as its twin RibbonIcebergSearchSpecificStrategyConversion.GetBackgroundStyle (src/brameDor/Resources/Forms/Ribbon/RibbonIcebergSearchSpecificStrategyConversion.Designer.cs), on the type its only caller (MainRibbonForm.g.cs) passes
        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, int first, int second) where T0 : DevComponents.DotNetBar.ItemContainer {
            return control.BackgroundStyle;
        }

    }
}

namespace App.Ribbon
{
    internal partial class SuperGridView
    {
        // as its twin SettingsView.SetSelectedColor (src/SettingsView.cs)
        internal static void SetSelectedColor<T0>(T0 button, Color color, int by, int df) where T0 : ColorPickerButton
        {
        	button.SelectedColor = color;
        }

        // as its twin MainTabbedForm.AddChartIndicator (src/MainTabbedForm.cs)
        internal static void AddChartIndicator<T0, T1>(T0 chart, T1 indicator, int parameter, int key, int selector) where T0 : miraFen.ctlChart where T1 : class
        {
            chart.AddIndicator(indicator as string, parameter);
        }

    }
}

namespace App.Ribbon
{
    internal partial class ThemeSelectorControl
    {
        // as its twin MainTabbedForm.SetPriceChange (src/MainTabbedForm.cs)
        internal static void SetPriceChange<T0>(T0 settings, double value, int key, int selector) where T0 : WhatIfSettings
        {
            settings.PriceChange = value;
        }

        // as its twin MainTabbedForm.IsComparisonEmpty (src/MainTabbedForm.cs)
        internal static bool IsComparisonEmpty<T0>(T0 comparison, int key, int selector) where T0 : CtlHistoricalImpliedComparison
        {
            return comparison.IsEmpty();
        }

        // as its twin RibbonFile.LoadPremiumData (src/brameDor/Resources/Forms/Ribbon/RibbonFile.Designer.cs)
        internal static bool LoadPremiumData<TControl>(TControl control, int keyA, int keyB) where TControl : global::IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence {
            return control.LoadFromFile();
        }

        // as its twin RibbonIcebergStrategyVolatilitySkew.GetSymbolSelection (src/brameDor/Resources/Forms/Ribbon/RibbonIcebergStrategyVolatilitySkew.Designer.cs)
        [SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 chart, int seed1, int seed2) where T0 : IxroLio.Volatility.Controls.Charts.ctlImpliedCompare {
            return chart.Symbol1;
        }

    }
}

namespace App.Ribbon
{
    internal partial class ThemeSettingsControl
    {
        // as its twin RibbonIcebergStrategyComparison.GetStrategySettings (src/brameDor/StartProxies.Missing.17.cs)
        [SecuritySafeCritical]
        internal static galdaLio.Strategies.StrategySettings GetStrategySettings<T0>(T0 context, int key, int salt) where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.Settings;
        }

    }
}

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        // as its twin WelcomeControl.SetCheckedState (src/WelcomeControl.3.cs)
        internal static void SetCheckedState<T0>(T0 checkBox, bool isChecked, int keyA, int keyB) where T0 : CheckBoxX
        {
            ((CheckBoxX)checkBox).Checked = isChecked;
        }

        // as its twin PanelControls.GetChartTitle (src/PowerSavingsPanel.cs)
        [System.Security.SecuritySafeCritical]
        static internal string GetChartTitle<T0>(T0 chart, int key, int seed) where T0 : beeChart.ctlChart2
        {
            return (string)(object)chart.Title;
        }

    }
}

namespace brameDor
{
    public partial class MethodExtensions
    {
        // as its twin PanelControls.GetChartTitle (src/PowerSavingsPanel.cs)
        [System.Security.SecuritySafeCritical]
        static internal string GetChartTitle<T0>(T0 chart, int key, int seed) where T0 : beeChart.ctlChart2
        {
            return (string)(object)chart.Title;
        }

    }
}

namespace brameDor
{
    public partial class frmAccountsDetails
    {
        // the selection the chart dialog built: its callers (MainRibbonForm.ActiveChart.cs, MainRibbonForm.PanelOpeners.cs, 73.2.cs) pass a FrmSelectChart
        [System.Security.SecuritySafeCritical]
        internal static DataFeed.ChartSelection GetChartSelection<T0>(T0 form, int key1, int key2) where T0 : DataFeed.FrmSelectChart
        {
            return form.Selection;
        }

    }
}

namespace brameDor.Resources.Forms
{
    internal partial class FrmSettings
    {
        // as its twin SettingsView.GetResourceObject (src/SettingsView.cs)
        internal static object GetResourceObject<T0, T1>(T0 manager, T1 name, int by, int df) where T0 : ResourceManager where T1 : class
        {
        	return manager.GetObject(name as string);
        }

        // as its twin RibbonIcebergVolatilityFinder.SetCanCustomize (src/brameDor/Resources/Forms/Ribbon/RibbonIcebergVolatilityFinder.Designer.cs), on the type its only caller (MainRibbonForm.g.cs) passes
        internal static void SetCanCustomize<T0>(T0 bar, bool value, int key1, int key2) where T0 : global::DevComponents.DotNetBar.BaseItem {
            bar.CanCustomize = value;
        }

    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmDataLogin
    {
        // as its twin RibbonNewsReader.AddClickHandler (src/brameDor/StartProxies.cs); its type parameters in the order its one
        // caller gives them (handler, item); that caller, MainRibbonForm.g.cs, passes a Control
        [SecuritySafeCritical]
        internal static void AddClickHandler<T0, T1>(T1 item, T0 handler, int key, int salt) where T1 : System.Windows.Forms.Control where T0 : class
        {
            item.Click += (EventHandler)(object)handler;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonApps
    {
        // as its twin ctlWeb.SetItemStyle (src/brameDor/StartProxies.Missing.18.cs); its one caller (CtlSettingsMessages.cs) passes a
        // BaseItemControl
        [SecuritySafeCritical]
        internal static void SetItemStyle<T0>(T0 item, eDotNetBarStyle style, int key, int salt) where T0 : BaseItemControl
        {
            item.Style = style;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonChart
    {
        // as its twin Aphorisms.SetItemText (src/brameDor/Resources/Forms/Aphorisms.cs)
        [SecuritySafeCritical]
        internal static void SetItemText<T0, T1>(T0 item, T1 text, int key, int salt) where T0 : Nevron.UI.NImageAndTextItem where T1 : class
        {
            item.Text = text as string;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonHelp
    {
        // as its twin frmAbout.SetControlText (src/brameDor/StartProxies.cs)
        [SecuritySafeCritical]
        internal static void SetControlText<T0, T1>(T0 control, T1 text, int key, int salt) where T0 : Control where T1 : class
        {
            control.Text = text as string;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergPortfolio
    {
        // as its twin SuperGridPanel.SetDateValue (src/SuperGridPanel.cs)
        internal static void SetDateValue<TInput>(TInput input, DateTime value, int check1, int check2) where TInput : DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
          input.Value = value;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyComparison
    {
        // as its twin Aphorisms.GetSubItems (src/brameDor/Resources/Forms/Aphorisms.cs)
        [SecuritySafeCritical]
        internal static SubItemsCollection GetSubItems<T0>(T0 item, int key, int salt) where T0 : BaseItem
        {
            return item.SubItems;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyGeneral
    {
        // as its twin ProgressHostControl.GetCommandProperties (src/ProgressHostControl.cs)
        [System.Security.SecuritySafeCritical]
        internal static Nevron.UI.WinForm.Controls.NCommandProperties GetCommandProperties<T0>(T0 command, int key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NCommand
        {
        	return command.Properties;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyMontecarlo
    {
        // as its twin Aphorisms.SetItemText (src/brameDor/Resources/Forms/Aphorisms.cs)
        [SecuritySafeCritical]
        internal static void SetItemText<T0, T1>(T0 item, T1 text, int key, int salt) where T0 : Nevron.UI.NImageAndTextItem where T1 : class
        {
            item.Text = text as string;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyTrades
    {
        // as its twin frmDataLogin.SetFixedSize (src/brameDor/Resources/Forms/frmDataLogin.Designer.cs), on the type its only caller (MainRibbonForm.g.cs) passes
        [global::System.Security.SecuritySafeCritical()]
        internal static void SetFixedSize<T0>(T0 button, System.Drawing.Size size, int key1, int key2) where T0 : global::DevComponents.DotNetBar.ItemContainer {
            button.FixedSize = size;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonOverSpreadScanner
    {
        // as its twin RibbonIcebergSearchSpecificStrategyConversion.GetBackgroundStyle (src/brameDor/Resources/Forms/Ribbon/RibbonIcebergSearchSpecificStrategyConversion.Designer.cs), on the type its only caller (MainRibbonForm.g.cs) passes
        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, int first, int second) where T0 : DevComponents.DotNetBar.RibbonControl {
            return control.BackgroundStyle;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonPremiumIntelligence
    {
        // as its twin SuperGridPanel.WriteChartTemplate (src/SuperGridPanel.cs)
        // (its type parameters in the order its one caller, MainWindowWorkspace.cs, gives them: writer, template)
        internal static void WriteChartTemplate<TWriter, TTemplate>(TWriter writer, TTemplate template, int check1, int check2) where TTemplate : beeChart.ChartTemplate where TWriter : BinaryWriter
        {
          beeChart.SerializationSupport.Write(writer, template);
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonStockScanner
    {
        // as its twin RibbonNewsReader.AddClickHandler (src/brameDor/StartProxies.cs); its type parameters in the order its one
        // caller, MainRibbonForm.OptionChainTab.Designer.cs, gives them (handler, item)
        [SecuritySafeCritical]
        internal static void AddClickHandler<T0, T1>(T1 item, T0 handler, int key, int salt) where T1 : BaseItem where T0 : class
        {
            item.Click += (EventHandler)(object)handler;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonTPOImages
    {
        // as its twin ProgressPanel.GetOptionEvaluatorInput (src/ProgressPanel.cs)
        internal static galdaLio.Analysis.OptionEvaluatorInput GetOptionEvaluatorInput<T0>(T0 strategy, int selector, int key) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
            return strategy.StrategyAnalysisGrid_GetUnderlyingInput();
        }

    }
}
