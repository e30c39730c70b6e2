// Call wrappers that the start's code calls and no file held (MainRibbonForm.OptionEvaluatorPanel/ChartOpening/PanelOpeners/SymbolSelection/ModeButtons.cs, PowerSavingsPanel.cs). The
// wrapper of the same name held for another argument class (a constraint the argument does not meet) stands beside each; these take
// the argument class the call passes and do what the name says on it. The trailing char/int arguments are obfuscation and are ignored.
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyCharts
    {
        // The evaluator input's price step (the analysis input; the held twin takes galdaLio.OptionEvaluatorInput).
        [SecuritySafeCritical]
        internal static void SetStep(global::galdaLio.Analysis.OptionEvaluatorInput target, double value, int key, int salt)
        {
            target.Step = value;
        }
    }

    internal partial class RibbonApps
    {
        // The check box's style (the held twin takes a BaseItem).
        [SecuritySafeCritical]
        internal static void SetItemStyle(global::DevComponents.DotNetBar.Controls.CheckBoxX item, global::DevComponents.DotNetBar.eDotNetBarStyle style, int key, int salt)
        {
            item.Style = style;
        }
    }
}

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        // The chart source's title, logged as the chart opens (the held twin reads a ctlChart2's Title).
        [SecuritySafeCritical]
        internal static string GetChartTitle<T0>(T0 source, int key, char seed) where T0 : global::DataFeed.IChartSource
        {
            return source.GetDocumentTitle();
        }
    }
}

namespace App.Ribbon
{
    internal partial class SettingsPanel
    {
        // The TPO chart's selection (the held twin reads a ctlChart's ChartSelection).
        [SecuritySafeCritical]
        internal static global::DataFeed.ChartSelection GetChartSelection<T0>(T0 chart, char key1, int key2) where T0 : global::velroLio.TPOChart
        {
            return chart.Selection;
        }

        // The underlying's symbol (the held twin reads an implied-compare chart's Symbol1).
        [SecuritySafeCritical]
        internal static global::DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 underlying, char seed1, int seed2) where T0 : global::galdaLio.Underlyings.Underlying
        {
            return underlying.Symbol;
        }
    }

    internal partial class StrategyForm
    {
        // The what-if settings' underlying price (the held twin reads an OptionCalc's UnderlyingPrice).
        [SecuritySafeCritical]
        internal static double GetUnderlyingPrice<T0>(T0 settings, char key, int check) where T0 : global::IxroLio.Chain.Controls.WhatIfSettings
        {
            return settings.UnderlyingPrice;
        }
    }
}
