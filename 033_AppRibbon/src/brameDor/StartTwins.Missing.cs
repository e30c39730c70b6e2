// Call wrappers the start's code calls and no file held: each is written as its twin, the wrapper of the same name
// and shape in another part (named beside it); the trailing int arguments are obfuscation and are ignored.
using App.Charting;
using DataFeed;
using DataFeed.ChartSources;
using DataFeed.Resources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Instrumentation;
using IxroLio.Chain;
using IxroLio.Chain.Controls;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using Microsoft.Win32;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using RestSharp;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using calneVo;
using elbeRen;
using elbeRen.FX;
using fenviLin;
using galdaLio;
using galdaLio.BloombergImport;
using galdaLio.Trades;
using galdaLio.Underlyings;
using lorreRia;
using miraFen;
using unvell.D2DLib;
using zalneBex;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;

namespace App.Ribbon
{
    internal partial class ComboBoxHelper
    {
        // as its twin LoginPanel.GetEnumeratorOf (079_AccountsDetails/src/DataImport/LoginPanel.cs)
        internal static System.Collections.IEnumerator GetEnumeratorOf<T0>(T0 source, int check, int salt) where T0 : System.Collections.IEnumerable
        {
        	return source.GetEnumerator();
        }

    }
}

namespace App.Ribbon
{
    internal partial class LanguageSelectorControl
    {
        // as its twin frmSelectChart.GetGridRows (009_App/src/miraFen/Resources/frmSelectChart.cs)
        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetGridRows<T0>(T0 container, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
        	return container.Rows;
        }

    }
}

namespace App.Ribbon
{
    internal partial class MainForm2
    {
        // as its twin NewsReader.GetPeriodicityTitle (002_garraTra/src/Resources/NewsReader.cs)
        internal static string GetPeriodicityTitle(Periodicity periodicity, int interval, int key1, int key2)
        {
            // The translated titles (PeriodicityPair.GetTitle) read DataFeed.Resources.DataFeed, whose table is not in the
            // source: the untranslated title, as 069's proxy of the same form.
            return ChartSelection.GetUntranslatedPeriodicityTitle(periodicity, interval);
        }

    }
}

namespace App.Ribbon
{
    internal partial class StrategyForm
    {
        // as its twin ctlStrategySettingsBrokerCosts.GetManagedThreadId (009_App/src/App/Charting/CtlChartProxies.cs)
        internal static int GetManagedThreadId<T0>(T0 thread, int key1, int key2) where T0 : class
        {
            return ((System.Threading.Thread)(object)thread).ManagedThreadId;
        }

    }
}

namespace App.Ribbon
{
    internal partial class SuperGridView
    {
        // as its twin AssemblyResolver.BeginInvokeOnControl (006_beeBook/src/beeBook/ButtonStyle.TabItems.cs)
        internal static IAsyncResult BeginInvokeOnControl<T0, T1>(T1 control, T0 method, int dummy1, int dummy2) where T0 : Delegate where T1 : Control
        {
            // Queues the delegate on the control's UI thread and returns at once. The
            // control's handle must already exist, or BeginInvoke throws.
            return control.BeginInvoke(method);
        }

    }
}

namespace App.Ribbon
{
    internal partial class WatchlistSettingsPanel
    {
        // as its twin ValueHelpers.FormatText (080_ChartRendering/src/ChartRendering/ValueHelpers.cs)
        internal static string FormatText<T0, T1, T2, T3>(T3 format, T1 arg0, T0 arg1, T2 arg2, int key1, int key2)
            where T3 : class
        {
            // A null format throws ArgumentNullException. A placeholder above {2} throws
            // FormatException.
            return string.Format((string)(object)format, arg0, arg1, arg2);
        }

    }
}


namespace brameDor
{
    public partial class frmConnectDataFeed
    {
        // as its twin TpoPriceStyleEditor.ResolveColor (009_App/src/App/Charting/CtlChartProxies.cs)
        internal static Color ResolveColor(int key1, int key2)
        {
            return Color.Empty;
        }

    }
}

namespace brameDor.Forms
{
    public partial class FrmNotifyFeatureTriggerLevels
    {
        // as its twin ObjectStyleEditor.PrepareControl (009_App/src/App/Charting/CtlChartProxies.cs)
        internal static void PrepareControl<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.SuspendLayout();
        }

    }
}

namespace brameDor.Resources.Forms
{
    internal partial class Common
    {
        // as its twin SignalColorSettingsPanel.AssignDialogManager (009_App/src/App/Charting/CtlChartProxies.cs)
        internal static void AssignDialogManager<T0, T1>(T1 analyzerUI, T0 dialogManager, int key1, int key2) where T0 : beeAnalyzer.IDialogManager where T1 : beeAnalyzer.beeAnalyzerUI
        {
            analyzerUI.myIDialogManager = dialogManager;
        }

    }
}





namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyHedgingSettings
    {
        // as its twin SelectChartGroupForm2.GetDataFeed (009_App/src/App/Charting/CtlChartProxies.cs)
        internal static object GetDataFeed<T0>(T0 symbol, int key1, int key2) where T0 : DataFeed.SymbolSelection
        {
            return DataFeed.AvailableDataFeeds.GetBySymbolSelection(symbol);
        }

    }
}


namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergVolatilityFinder_it
    {
        // as its twin PremiumIntelligenceData.GetControlBoxColors (059_IxroLio/src/IxroLio/Tools/ctlMontecarlo.Proxies.cs)
        internal static SuperTabControlBoxStateColorTable GetControlBoxColors(SuperTabColorTable table, int key1, int key2)
        {
            return table.ControlBoxDefault;
        }

    }
}


namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonOverSpreadScanner
    {
        // as its twin ctlChart.CreateBookForm (036_dalmeRel/src/dalmeRel/Resources/WatchlistGridProxies.Grid.cs)
        internal static FrmBaseDOM CreateBookForm<T0>(T0 symbol, double price, ref bool isExisting, int keyA, int keyB) where T0 : SymbolSelection
        {
        	return beeBookDX.frmBook.CreateBook(symbol, price, out isExisting);
        }

        
    }
}


namespace brameDor.Resources.UserControls
{
    internal partial class ctlWeb
    {
        // as its twin OptimizationEstimateControl.SetLingua (008_Charting/src/Charting/ChartProxies.Missing.Lingua.cs)
        internal static void SetLingua<T0>(T0 ui, beeAnalyzer.Lingua lingua, int key1, int key2) where T0 : beeAnalyzer.beeAnalyzerUI
        {
            ui.Lingua = lingua;
        }

    }
}

namespace brameDor.Resources.UserControls
{
    internal partial class ctlWelcome
    {
        // as its twin SingleAssetChartSource.SetKeyHandled (038_DataFeed/src/AssetChartSettings/ChartSource.SingleAsset.cs)
        [SecuritySafeCritical]
        internal static void SetKeyHandled<T0>(T0 args, bool handled, int code, int check) where T0 : System.Windows.Forms.KeyEventArgs
        {
        	args.Handled = handled;
        }

    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class chartBacktest
    {
        // as its twin ChartSettingsForm.SetPopupStyle (009_App/src/App/Charting/ChartSettingsForm.cs)
        [System.Security.SecuritySafeCritical]
        internal static void SetPopupStyle<T0>(T0 control, eDotNetBarStyle style, int key1, int key2) where T0 : PopupItemControl
        {
            control.Style = style;
        }

    }
}
