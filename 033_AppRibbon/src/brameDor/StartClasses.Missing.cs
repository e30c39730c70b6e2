// Resource/proxy classes the start's code calls and no file holds: the members it calls,
// nothing more. Their string tables are not in the source, so the texts and decoders return no
// text; the wrappers do what their name and arguments say (the trailing char/int arguments are
// obfuscation and are ignored).
using System;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    // A string decoder: its table is not in the source, so it returns no text.
    internal static partial class ResourceLookup
    {
        internal static string DecodeString(int key, int id, object unused, int length)
        {
            return string.Empty;
        }

        internal static string DecodeString(int id, Type owner, int length, int salt)
        {
            return string.Empty;
        }

        internal static string GetString(int id, Type owner, int length, int salt)
        {
            return string.Empty;
        }

        internal static string Ⴐ(int id, Type owner, int length, int salt)
        {
            return string.Empty;
        }
    }

    internal static partial class SettingsPanel
    {
        // Disposing: OrderConfirmationControl.cs guards its BeginInvoke with
        // TradingSettingsPanel.IsControlReady || this, where the plain ThemeSettingsControl.cs
        // guards its BeginInvoke with IsDisposed || Disposing. Every call gives key XOR salt 41.
        [SecuritySafeCritical]
        internal static bool IsControlLive<T0>(T0 control, int key, int salt) where T0 : Control
        {
            return control.Disposing;
        }

        [SecuritySafeCritical]
        internal static bool IsItemVisible<T0>(T0 item, int key, int salt) where T0 : BaseItem
        {
            return item.Visible;
        }

        // MainRibbonForm.9.Designer.cs, a plain builder, sets chartTypeCombo.DropDownWidth = 150.
        [SecuritySafeCritical]
        internal static void SetDropDownWidth<T0>(T0 combo, int width, int key, int salt) where T0 : ComboBoxItem
        {
            combo.DropDownWidth = width;
        }
    }

    internal static partial class ControlStateHelper
    {
        // Enabled: WelcomePanel.cs sets forumButton.Enabled directly beside these calls, to the
        // same permission.
        [SecuritySafeCritical]
        internal static void ႷႷ<T0>(T0 control, bool enabled, int key, int salt) where T0 : Control
        {
            control.Enabled = enabled;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    // A resource class: its string table is not in the source, so its texts are empty.
    internal static partial class RibbonOrderManager
    {
        internal static string GetLocalizedText1() { return string.Empty; }
        internal static string GetLocalizedText2() { return string.Empty; }
        internal static string GetLocalizedText3() { return string.Empty; }
        internal static string GetLocalizedText4() { return string.Empty; }
        internal static string GetLocalizedText5() { return string.Empty; }
        internal static string GetLocalizedText6() { return string.Empty; }
        internal static string GetLocalizedText7() { return string.Empty; }
        internal static string GetLocalizedText8() { return string.Empty; }
        internal static string GetLocalizedText9() { return string.Empty; }
        internal static string GetLocalizedText10() { return string.Empty; }
        internal static string GetLocalizedText11() { return string.Empty; }
        internal static string GetLocalizedText12() { return string.Empty; }
        internal static string GetLocalizedText13() { return string.Empty; }

        // Checked: MainRibbonForm.90.3.cs toggles an item with it, set to the opposite of
        // MethodExtensions.GetItemChecked, as MainRibbonForm.SkewSelection.cs's plain-named handlers toggle
        // Checked through RibbonStockScanner.ApplyButtonCheckState and IcebergStrategyPanel.IsButtonChecked.
        [SecuritySafeCritical]
        internal static void SetItemChecked<T0>(T0 item, bool isChecked, int key, int salt) where T0 : ButtonItem
        {
            item.Checked = isChecked;
        }

        // Checked: MainRibbonForm.82.3.cs sets three buttons of one group with it, one true.
        [SecuritySafeCritical]
        internal static void Ⴜ<T0>(T0 button, bool isChecked, int key, int salt) where T0 : ButtonItem
        {
            button.Checked = isChecked;
        }
    }

    // A resource class: its string table is not in the source, so its texts are empty.
    internal static partial class RibbonIcebergStrategyFinder
    {
        internal static string GetFooterText() { return string.Empty; }
        internal static string GetHeaderText() { return string.Empty; }
        internal static string GetTooltipText() { return string.Empty; }
        internal static string GetTitleText() { return string.Empty; }
        internal static string GetErrorText() { return string.Empty; }
        internal static string GetMessageText() { return string.Empty; }
        internal static string GetCaptionText() { return string.Empty; }
    }

    // A resource/proxy class: its string table is not in the source, so its texts are empty.
    internal static partial class RibbonIcebergOptionsEvaluator2D
    {
        internal static string TextSeven() { return string.Empty; }

        internal static string BarTitle
        {
            get { return string.Empty; }
        }

        [SecuritySafeCritical]
        internal static void SetItemBorder<T0>(T0 style, eBorderType border, int key, int salt) where T0 : ItemStyle
        {
            style.Border = border;
        }

        [SecuritySafeCritical]
        internal static void SetFormStartPosition<T0>(T0 form, FormStartPosition position, int key, int salt) where T0 : Form
        {
            form.StartPosition = position;
        }

        [SecuritySafeCritical]
        internal static void CloseBarDockTab<T0, T1>(T0 bar, T1 item, int key, int salt) where T0 : Bar where T1 : DockContainerItem
        {
            bar.CloseDockTab(item);
        }
    }

    internal sealed partial class RibbonIcebergStrategyVolatilityCone
    {
        // Disposing: OrderConfirmationOptions.cs, the other version of OrderConfirmationControl,
        // tests this and StreamExtensions.ReadControlFlags (IsDisposed for its keys) where
        // OrderConfirmationControl.cs tests TradingSettingsPanel.IsControlReady (IsDisposed) and
        // SettingsPanel.IsControlLive (Disposing). Every call gives key XOR salt 121.
        [SecuritySafeCritical]
        internal static bool Ⴄ<T0>(T0 control, int key, int salt) where T0 : Control
        {
            return control.Disposing;
        }
    }

    // A resource/proxy class: its string table is not in the source, so its texts are empty.
    internal static partial class RibbonWindow
    {
        internal static string DecodeString(Type owner, int id, int length) { return string.Empty; }
        internal static string GetPrimaryText() { return string.Empty; }
        internal static string GetSecondaryText() { return string.Empty; }
        internal static string GetTertiaryText() { return string.Empty; }
        internal static string GetQuaternaryText() { return string.Empty; }
        internal static string GetQuinaryText() { return string.Empty; }
        internal static string GetSenaryText() { return string.Empty; }
        internal static string GetSeptenaryText() { return string.Empty; }

        // The folder InitializeRibbon6's tab loads its icons under: the program folder.
        internal static string TabCaption
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        [SecuritySafeCritical]
        internal static AppDomain GetCurrentDomain(int key, int salt)
        {
            return AppDomain.CurrentDomain;
        }
    }

    // A resource class: its string table is not in the source, so its texts are empty.
    internal static partial class RibbonIcebergStrategyVolatilitySmile
    {
        internal static string DecodeString(int id, int length, int salt) { return string.Empty; }
        internal static string Ⴓ(int id, int length, int salt) { return string.Empty; }
        internal static string GetLocalizedString() { return string.Empty; }
        internal static string GetLocalizedMessage() { return string.Empty; }

        internal static string TabName
        {
            get { return string.Empty; }
        }

        internal static string BarName
        {
            get { return string.Empty; }
        }
    }

    // A resource/proxy class: its string table is not in the source, so its texts are empty.
    internal static partial class RibbonIcebergStrategyMontecarlo
    {
        internal static string ReadTextResource() { return string.Empty; }

        // The item's text: the same shape as RibbonIcebergPortfolio.SetText<string, BaseItem>.
        [SecuritySafeCritical]
        internal static void Ⴜ<T0, T1>(T1 item, T0 text, int key, int salt) where T0 : class where T1 : BaseItem
        {
            item.Text = text as string;
        }
    }

    internal static partial class RibbonIcebergStrategyPlanning
    {
        [SecuritySafeCritical]
        internal static bool IsEmptyText<T0>(T0 text, int key, int salt) where T0 : class
        {
            return string.IsNullOrEmpty(text as string);
        }

        [SecuritySafeCritical]
        internal static bool FileExists(string path, int key, int salt)
        {
            return System.IO.File.Exists(path);
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class chartStrategy
    {
        [SecuritySafeCritical]
        internal static string GetOrderManagerTitle<T0>(T0 manager, int key, int salt) where T0 : DataFeed.ctlBaseOrderManager
        {
            return manager.Title;
        }

        [SecuritySafeCritical]
        internal static object GetCollectionEnumerator<T0>(T0 collection, int key, int salt) where T0 : System.Collections.CollectionBase
        {
            return collection.GetEnumerator();
        }

        [SecuritySafeCritical]
        internal static void SetBarStretch<T0>(T0 bar, bool stretch, int key, int salt) where T0 : Bar
        {
            bar.Stretch = stretch;
        }

        [SecuritySafeCritical]
        internal static void AttachWatchlistTitleHandler<T0, T1>(T1 watchlist, T0 handler, int key, int salt) where T0 : class where T1 : dalmeRel.ctlWatchlist
        {
            watchlist.OnGetWatchlistTitle += handler as dalmeRel.ctlWatchlist.OnGetWatchlistTitleDelegate;
        }
    }
}
