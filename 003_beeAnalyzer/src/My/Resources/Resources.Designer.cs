using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using fenviLin;
using fenviLin.TradingObjects;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer.My.Resources;

[StandardModule]
[HideModuleName]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
internal sealed class Resources
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager Ⴄ
    {
        get
        {
            if (FORM_AggregateChart_CHARTS_Settings.ႭႣ<object, object>(resourceMan, null, 883, 825))
            {
                resourceMan = new ResourceManager(ႷႷ.ႼႠ.Ⴀ(1376382897, 7, typeof(IDynamicHelpViewer)), MySuperGrid.GetAssembly<Type>(typeof(Resources), 27, '\u007F'));
            }

            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Ⴈ
    {
        get => resourceCulture;
        set => resourceCulture = value;
    }

    [SecuritySafeCritical]
    internal static Bars Ⴍ<T0>(T0 manager, short key1, short key2) where T0 : DotNetBarManager
    {
        return ((DotNetBarManager)manager).Bars;
    }

    [SecuritySafeCritical]
    internal static Control Ⴓ<T0>(T0 container, char key1, char key2) where T0 : ContainerControl
    {
        return container.ActiveControl;
    }

    [SecuritySafeCritical]
    internal static Color Ⴃ(ref MetroColorGeneratorParameters parameters, char key1, short key2)
    {
        return parameters.CanvasColor;
    }

    [SecuritySafeCritical]
    internal static Stream Ⴅ<T0>(T0 entry, short key1, short key2) where T0 : ZipArchiveEntry
    {
        return entry.Open();
    }

    [SecuritySafeCritical]
    internal static void Ⴜ<T0, T1>(T1 item, T0 text, short key1, int key2) where T0 : class where T1 : SuperTabItem
    {
        ((SuperTabItem)item).Text = (string)(object)text;
    }

    [SecuritySafeCritical]
    internal static double ႨႨ<T0>(T0 analysis, char key1, short key2) where T0 : DailyAnalysisMarketToMarket
    {
        return analysis.PercProfitable;
    }

    [SecuritySafeCritical]
    internal static double ႨႤ<T0>(T0 analysis, char key1, int key2) where T0 : WeeklyAnalysisMarketToMarket
    {
        switch ((key1 ^ key2) - 38)
        {
            case 0:
                return analysis.PercGain;
            case 1:
                return analysis.NetProfit;
            default:
                return 0.10131154745529898;
        }
    }

    [SecuritySafeCritical]
    internal static DateTime ႨႭ<T0>(T0 results, char key1, int key2) where T0 : BackTestResults
    {
        return results.Get_End_Date();
    }

    [SecuritySafeCritical]
    internal static Control ႨႰ<T0>(T0 control, char key1, short key2) where T0 : Control
    {
        return ((Control)control).Parent;
    }

    [SecuritySafeCritical]
    internal static Size ႨႣ<T0>(T0 form, int key1, int key2) where T0 : Form
    {
        return ((Form)form).ClientSize;
    }

    [SecuritySafeCritical]
    static Resources()
    {
        BackTestReport_Annual.Ⴀ();
    }

    internal sealed class ႨႳ
    {
        internal beeUI.beeTableLayoutPanel Ⴈ;
        internal ButtonX Ⴀ;
        internal ButtonX Ⴓ;
        internal ButtonX Ⴄ;
        internal Label Ⴐ;
        internal Label Ⴃ;
        internal Label Ⴅ;
        internal Label Ⴗ;
        internal ButtonX Ⴍ;
        internal ColorPickerButton Ⴜ;

        internal ႨႳ()
        {
        }
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ႨႠ
    {
        internal MyNRichTextLabel Ⴅ;
        internal ReflectionLabel Ⴐ;
        internal SuperTabControl Ⴗ;
        internal SuperTabControlPanel Ⴀ;
        internal ProgressBarX Ⴈ;
        internal SuperTabItem Ⴓ;
        internal System.Windows.Forms.Timer Ⴃ;
        internal bool Ⴍ;
    }
}
