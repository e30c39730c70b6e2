using System;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace brameDor.Resources.Forms.Ribbon
{
    /// <summary>
    /// Resource texts, a string decoder and call wrappers; no file held the class. Its string
    /// table is not in the source, so the texts and the decoder return no text.
    /// </summary>
    internal static partial class RibbonIcebergPortfolio
    {
        internal static string DecodeString(int id, object owner, int salt)
        {
            return string.Empty;
        }

        internal static string GetPortfolioTitle()
        {
            return string.Empty;
        }

        internal static string GetRibbonText01()
        {
            return string.Empty;
        }

        internal static string GetRibbonText02()
        {
            return string.Empty;
        }

        internal static string GetRibbonText03()
        {
            return string.Empty;
        }

        internal static string GetRibbonText04()
        {
            return string.Empty;
        }

        internal static string GetRibbonText05()
        {
            return string.Empty;
        }

        internal static string GetRibbonText06()
        {
            return string.Empty;
        }

        internal static string GetRibbonText07()
        {
            return string.Empty;
        }

        internal static string GetRibbonText08()
        {
            return string.Empty;
        }

        internal static string GetRibbonText09()
        {
            return string.Empty;
        }

        internal static string GetRibbonText10()
        {
            return string.Empty;
        }

        internal static string GetRibbonText11()
        {
            return string.Empty;
        }

        internal static string GetRibbonText12()
        {
            return string.Empty;
        }

        internal static string GetRibbonText13()
        {
            return string.Empty;
        }

        internal static string GetRibbonText14()
        {
            return string.Empty;
        }

        internal static string GetRibbonText15()
        {
            return string.Empty;
        }

        internal static string GetRibbonText16()
        {
            return string.Empty;
        }

        internal static string GetRibbonText17()
        {
            return string.Empty;
        }

        internal static string GetRibbonText18()
        {
            return string.Empty;
        }

        internal static string GetRibbonText19()
        {
            return string.Empty;
        }

        internal static string GetRibbonText20()
        {
            return string.Empty;
        }

        internal static string GetRibbonText21()
        {
            return string.Empty;
        }

        internal static string GetRibbonText22()
        {
            return string.Empty;
        }

        internal static string GetRibbonText23()
        {
            return string.Empty;
        }

        internal static string GetRibbonText24()
        {
            return string.Empty;
        }

        internal static string GetRibbonText25()
        {
            return string.Empty;
        }

        internal static string GetRibbonText26()
        {
            return string.Empty;
        }

        internal static string GetRibbonText27()
        {
            return string.Empty;
        }

        internal static string GetRibbonText28()
        {
            return string.Empty;
        }

        internal static string GetPortfolioCaption()
        {
            return string.Empty;
        }

        internal static string GetPortfolioFileFilter()
        {
            return string.Empty;
        }

        internal static string ႭႳႳ()
        {
            return string.Empty;
        }

        [SecuritySafeCritical]
        internal static void Ⴀ<T0, T1>(T1 item, T0 text, int key, int salt) where T0 : class where T1 : BaseItem
        {
            item.Text = text as string;
        }

        [SecuritySafeCritical]
        internal static System.Drawing.Font Ⴅ(Control control, int key, int salt)
        {
            return control.Font;
        }

        [SecuritySafeCritical]
        internal static void SetItemText<T0, T1>(T1 item, T0 text, int key, int salt) where T0 : class where T1 : BaseItem
        {
            item.Text = text as string;
        }

        [SecuritySafeCritical]
        internal static void SetText<T0, T1>(T1 item, T0 text, int key, int salt) where T0 : class where T1 : BaseItem
        {
            item.Text = text as string;
        }

        [SecuritySafeCritical]
        internal static void SetControlText<T0>(T0 control, string text, char key, int salt) where T0 : Control
        {
            control.Text = text;
        }

        [SecuritySafeCritical]
        internal static void SetMaximizeBox<T0>(T0 form, bool value, int key, int salt) where T0 : Form
        {
            form.MaximizeBox = value;
        }

        [SecuritySafeCritical]
        internal static void SetDocumentDockContainer<T0, T1>(T0 site, T1 container, int key, int salt) where T0 : DockSite where T1 : DocumentDockContainer
        {
            site.DocumentDockContainer = container;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.Bars GetBars<T0>(T0 manager, int key, char salt) where T0 : DotNetBarManager
        {
            return manager.Bars;
        }

        [SecuritySafeCritical]
        internal static lorreRia.DataManagerScriptedIndicator GetIndicatorDefinition<T0>(T0 dialog, char key, int salt) where T0 : dalmeRel.frmDataManagerIndicatorParameters2
        {
            return dialog.IndicatorItem;
        }

        [SecuritySafeCritical]
        internal static void WriteTpoChartData<T0, T1>(T1 writer, T0 data, int key, int salt) where T0 : velroLio.TPOChartWorkspaceData where T1 : System.IO.BinaryWriter
        {
            velroLio.SerializationSupport.Write(writer, data);
        }

        // The start steps InitializePortfolio (Program.cs, MainForm.Constructor.cs) and ClosePortfolios (twice
        // in MainForm.Closing.cs) and PrepareSignalReload (MainForm.Events.cs) are key-switched wrappers of
        // static calls: 92 (Program.cs, after the version is logged) starts the update check that
        // MainForm.Constructor.cs waits for (UpdateChecker.IsDownloadLinkNewer); an unpinned key does nothing
        // (the shutdown's and the signal reload's steps have no plain twin line in either version).
        [SecuritySafeCritical]
        internal static void InitializePortfolio(int key, char salt)
        {
            if ((key ^ salt) == 92)
                global::App.Ribbon.UpdateChecker.StartUpdateCheck();
        }

        [SecuritySafeCritical]
        internal static void ClosePortfolios(int key, char salt)
        {
        }

        [SecuritySafeCritical]
        internal static void PrepareSignalReload(int key, char salt)
        {
        }

        // The open comparison, while it is empty, filled from a file (CtlHistoricalImpliedComparison.LoadFromFile); a comparison
        // that holds underlyings gets a new panel from OpenHistoricalImpliedComparison (its static LoadFromFile) instead.
        [SecuritySafeCritical]
        internal static void PrepareComparison(object comparison, int key, char salt)
        {
            (comparison as global::IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison)?.LoadFromFile();
        }
    }
}
