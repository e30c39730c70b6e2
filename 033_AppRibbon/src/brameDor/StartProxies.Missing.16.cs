// Call wrappers the start's code calls and no file held: each does what its name and
// arguments say; the trailing char/int arguments are obfuscation and are ignored. Where the calls
// show one wrapper doing different things by key and no call pins them, it gives the empty value.
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;

namespace brameDor.Resources.Forms.Ribbon
{
    internal sealed partial class RibbonIcebergStrategyGridAnalysis
    {
        // The twin of RibbonBroker.GetMaximum (MainRibbonForm.ToolHandlers.cs sets the minimum from
        // this and the maximum from Input.Maximum).
        [SecuritySafeCritical]
        internal static double GetMinimumValue<T0>(T0 input, int key, int salt) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            return input.Minimum;
        }
    }

    internal sealed partial class RibbonOverSpreadScanner
    {
        // The twin of StreamExtensions.ShowTaskDialog: a task message with the two texts.
        [SecuritySafeCritical]
        internal static Form ShowTaskDialog<T0, T1, T2>(T0 title, T1 message, bool modal, T2 owner, int key, int salt) where T0 : class where T1 : class where T2 : IWin32Window
        {
            return beeUI.beeDialogs.ShowTaskMessage((string)(object)title, (string)(object)message, modal, owner);
        }
    }

    internal static partial class RibbonIcebergStrategyGeneral
    {
        // MainRibbonForm.31.cs compares three price differences through it against a tolerance:
        // the size of the value.
        [SecuritySafeCritical]
        internal static double RoundOrAbsValue(double value, int key, int salt)
        {
            return Math.Abs(value);
        }
    }

    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        [SecuritySafeCritical]
        internal static void SetChecked(CheckBoxItem item, bool value, int key, int salt)
        {
            item.Checked = value;
        }
    }

    internal sealed partial class RibbonIcebergStrategyGridAnalysis
    {
        // As the other parts' GetCurrentLanguage wrappers: the language the settings hold.
        [SecuritySafeCritical]
        internal static LanguageSettings.Language GetCurrentLanguage(int key, int salt)
        {
            return LanguageSettings.CurrentLanguageID;
        }
    }

    /// <summary>Its string decoder's table is not in the source, so it returns no text.</summary>
    internal sealed partial class RibbonChart
    {
        internal static string DecodeString(int index, int id, int length)
        {
            return string.Empty;
        }
    }

    /// <summary>Its string decoder's table is not in the source, so Ⴀ returns no text.</summary>
    internal partial class RibbonIcebergStrategyHedgingCharts
    {
        internal static string Ⴀ(int index, int length, int id)
        {
            return string.Empty;
        }
    }

    /// <summary>Its string decoder's table is not in the source, so it returns no text.</summary>
    internal sealed partial class RibbonWatchlist
    {
        internal static string GetString(int id, int length, object scope)
        {
            return string.Empty;
        }
    }
}

namespace brameDor
{
    /// <summary>Its string decoder's table is not in the source, so ႣႰ returns no text.</summary>
    internal partial class frmCalcoliRapidi
    {
        internal static string ႣႰ(int index, int id, int length)
        {
            return string.Empty;
        }

        internal static string GetTabKey(int index, int id, int length)
        {
            return string.Empty;
        }
    }

    public partial class MainWindowWorkspace
    {
        // The cursor set back after frmStrategySettings.GetWaitCursor's (the two SetCursor calls pair).
        [SecuritySafeCritical]
        internal static Cursor GetCursor(int key, int salt)
        {
            return Cursors.Default;
        }
    }

    public partial class frmConnectDataFeed
    {
        [SecuritySafeCritical]
        internal static Screen GetPrimaryScreen(int key, int salt)
        {
            return Screen.PrimaryScreen;
        }
    }

    internal static partial class frmCalcoliRapidiCommissioni
    {
        [SecuritySafeCritical]
        internal static void SetMinimum<T0>(T0 input, double value, int key, int salt) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            input.Minimum = value;
        }
    }

    public partial class frmAccountsDetails
    {
        [SecuritySafeCritical]
        internal static void WriteFlag(BinaryWriter writer, bool value, int key, int salt)
        {
            writer.Write(value);
        }

        [SecuritySafeCritical]
        internal static RibbonLocalization GetSystemLocalization<T0>(T0 ribbon, int key, int salt) where T0 : RibbonControl
        {
            return ribbon.SystemText;
        }
    }
}

namespace brameDor.Resources.UserControls
{
    /// <summary>Its string decoder's table is not in the source, so Ⴗ returns no text.</summary>
    internal static partial class ctlWelcome
    {
        internal static string Ⴗ(int id, object scope, int index, int length)
        {
            return string.Empty;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class frmStrategySettings
    {
        [SecuritySafeCritical]
        internal static Cursor GetWaitCursor(int key, int salt)
        {
            return Cursors.WaitCursor;
        }
    }
}

namespace App.Ribbon
{
    internal sealed partial class ComponentHelpers
    {
        [SecuritySafeCritical]
        internal static void SetMaximum<T0>(T0 input, double value, int key, int salt) where T0 : galdaLio.Analysis.OptionEvaluatorInput
        {
            input.Maximum = value;
        }
    }

    internal sealed partial class TradingSettingsPanel
    {
        // Key-switched: the calls check different states of one control under different keys
        // (MainRibbonForm.PendingActions.cs asks twice in a row of the same control). By key XOR salt (the
        // scheme StreamExtensions.ReadControlFlags shows), 26 is pinned: OrderConfirmationControl.cs
        // guards its BeginInvoke with this || SettingsPanel.IsControlLive, where the plain
        // ThemeSettingsControl.cs guards its BeginInvoke with IsDisposed || Disposing. The other
        // keys (27, 28, 29) are pinned by nothing and give the empty value.
        [SecuritySafeCritical]
        internal static bool IsControlReady<T0>(T0 control, int key, int salt) where T0 : Control
        {
            switch (key ^ salt)
            {
                case 26:
                    return control.IsDisposed;
            }
            return false;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal sealed partial class frmAbout
    {
        // Visible: MainRibbonForm.RibbonState.cs sets Visible directly in the branch beside its calls, to
        // the same end. The main window's designer calls it under another key for its application
        // button, between the button's Name and its sub-items: ShowSubItems, as designers write it.
        [SecuritySafeCritical]
        internal static void ApplyItemDisplayFlags<T0>(T0 item, bool visible, int key, int salt) where T0 : BaseItem
        {
            if ((key ^ salt) == 121) { item.ShowSubItems = visible; return; }
            item.Visible = visible;
        }
    }

    internal static partial class frmUIPreview
    {
        [SecuritySafeCritical]
        internal static int GetProgressMaximum(ProgressBarItem progressBar, int key, int salt)
        {
            return progressBar.Maximum;
        }
    }
}

namespace brameDor
{
    internal partial class frmAbout
    {
        [SecuritySafeCritical]
        internal static void SetControlText<T0, T1>(T0 control, T1 text, int key, int salt) where T0 : Control where T1 : class
        {
            control.Text = (string)(object)text;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyCharts
    {
        [SecuritySafeCritical]
        internal static void ApplyAccessibleRole<T0>(T0 control, AccessibleRole role, int key, int salt) where T0 : Control
        {
            control.AccessibleRole = role;
        }
    }

    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        // The reading twin of frmAccountsDetails.WriteFlag.
        [SecuritySafeCritical]
        internal static bool ReadBool(BinaryReader reader, int key, int salt)
        {
            return reader.ReadBoolean();
        }
    }

    internal static partial class RibbonIcebergStrategyGeneral
    {
        [SecuritySafeCritical]
        internal static void SetInputAlignment<T0>(T0 input, DevComponents.Editors.eHorizontalAlignment alignment, int key, int salt) where T0 : DevComponents.Editors.VisualControlBase
        {
            input.InputHorizontalAlignment = alignment;
        }
    }

    internal static partial class RibbonIcebergStrategyVolatilityRealTimeImplied
    {
        // The saving twin of RibbonIcebergStrategyVolatilitySkew.ShowOpenDialog.
        [SecuritySafeCritical]
        internal static string ShowSaveDialog<T0, T1, T2>(T0 filter, T1 directory, T2 fileName, int key, int salt) where T0 : class where T1 : class where T2 : class
        {
            return beeUI.Globals.SaveDialog(filter as string, directory as string, fileName as string);
        }
    }

    internal sealed partial class RibbonOverSpreadScanner
    {
        [SecuritySafeCritical]
        internal static void SetItemTooltip(BaseItem item, string tooltip, int key, int salt)
        {
            item.Tooltip = tooltip;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class frmStrategySettings
    {
        [SecuritySafeCritical]
        internal static void SetFormat<T0>(T0 input, DevComponents.Editors.eDateTimePickerFormat format, int key, int salt) where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            input.Format = format;
        }
    }

    internal sealed partial class ctlSidebarBacktest
    {
        [SecuritySafeCritical]
        internal static void AddSelectedIndexChanged<T0, T1>(T0 item, T1 handler, int key, int salt) where T0 : ComboBoxItem where T1 : class
        {
            item.SelectedIndexChanged += (EventHandler)(object)handler;
        }
    }
}

namespace brameDor
{
    internal partial class frmCalcoliRapidi
    {
        [SecuritySafeCritical]
        internal static void SetTabPanel<T0, T1>(T1 tab, T0 panel, int key, int salt) where T0 : RibbonPanel where T1 : RibbonTabItem
        {
            tab.Panel = panel;
        }
    }
}

namespace App.Ribbon
{
    internal sealed partial class MainForm2
    {
        [SecuritySafeCritical]
        internal static DateTime AddDaysToDate(ref DateTime date, double days, int key, int salt)
        {
            return date.AddDays(days);
        }
    }

    internal sealed partial class WelcomeView
    {
        [SecuritySafeCritical]
        internal static object GetTag<T0>(T0 item, int key, int salt) where T0 : BaseItem
        {
            return item.Tag;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal sealed partial class RibbonHelp
    {
        // The items' collection MainWindowWorkspace.Ⴜ adds to.
        [SecuritySafeCritical]
        internal static SubItemsCollection Ⴗ<T0>(T0 item, int key, int salt) where T0 : BaseItem
        {
            return item.SubItems;
        }
    }

    internal sealed partial class RibbonIcebergStrategy3DAnalysis
    {
        // Three path parts (an images folder and two names) made one path.
        [SecuritySafeCritical]
        internal static string Ⴓ<T0, T1, T2>(T0 first, T1 second, T2 third, int key, int salt) where T0 : class where T1 : class where T2 : class
        {
            return Path.Combine(first as string, second as string, third as string);
        }
    }

    internal sealed partial class RibbonIcebergStrategyVolatilityIndex
    {
        [SecuritySafeCritical]
        internal static TableLayoutControlCollection GetControls<T0>(T0 panel, int key, int salt) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }
    }
}

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        [SecuritySafeCritical]
        internal static void Ⴜ<T0, T1>(T1 items, T0 item, int key, int salt) where T0 : BaseItem where T1 : SubItemsCollection
        {
            items.Add(item);
        }
    }

    internal partial class frmAbout
    {
        // The image in a file, its embedded colour management as the flag says.
        [SecuritySafeCritical]
        internal static System.Drawing.Image ႠႨ<T0>(T0 fileName, bool useEmbeddedColorManagement, int key, int salt) where T0 : class
        {
            return global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile(fileName, useEmbeddedColorManagement, 'g', 0);
        }
    }
}

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWelcome
    {
        [SecuritySafeCritical]
        internal static Nevron.UI.WinForm.Controls.NListBoxProperties GetListProperties<T0>(T0 combo, int key, int salt) where T0 : Nevron.UI.WinForm.Controls.NComboBoxCommand
        {
            return combo.ListProperties;
        }
    }
}

namespace brameDor
{
    internal static partial class frmCalcoliRapidiCommissioni
    {
        [SecuritySafeCritical]
        internal static void ApplyDock<T0>(T0 control, DockStyle dock, int key, int salt) where T0 : Control
        {
            control.Dock = dock;
        }
    }

    public static partial class MethodExtensions
    {
        // As RibbonNew.SetImagePosition.
        [SecuritySafeCritical]
        internal static void ႥႥ<T0>(T0 button, eImagePosition position, int key, int salt) where T0 : ButtonItem
        {
            button.ImagePosition = position;
        }
    }

    public partial class FormGlobalLayout
    {
        [SecuritySafeCritical]
        internal static IxroLio.Workflow.WorkflowManager GetManager<T0>(T0 extension, int key, int salt) where T0 : IxroLio.Workflow.WorkflowExtension
        {
            return extension.Manager;
        }
    }
}

namespace brameDor.Properties
{
    internal static partial class Resources
    {
        [SecuritySafeCritical]
        internal static void SetButtonStyle<T0>(T0 item, eButtonStyle style, int key, int salt) where T0 : BaseItem
        {
            item.ButtonStyle = style;
        }

        [SecuritySafeCritical]
        internal static bool AreDateTimesEqual(DateTime first, DateTime second, int key, int salt)
        {
            return first == second;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal sealed partial class FrmSettings
    {
        [SecuritySafeCritical]
        internal static DateTime GetDateTimeValue<T0>(T0 input, int key, int salt) where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            return input.Value;
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class frmStrategySettings
    {
        [SecuritySafeCritical]
        internal static double GetMinValue<T0>(T0 input, int key, int salt) where T0 : DevComponents.Editors.DoubleInput
        {
            return input.MinValue;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal sealed partial class RibbonOverSpreadScanner
    {
        // The twin of LanguageSettingsPanel.MinimumOf (MainRibbonForm.DataFeedStatus.cs bounds a count by both).
        [SecuritySafeCritical]
        internal static int ComputeMaximum(int first, int second, int key, int salt)
        {
            return Math.Max(first, second);
        }
    }

    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        [SecuritySafeCritical]
        internal static void AddItems<T0>(T0 items, BaseItem[] newItems, int key, int salt) where T0 : SubItemsCollection
        {
            items.AddRange(newItems);
        }
    }

    internal sealed partial class RibbonIcebergStrategyFinderResults
    {
        // The containers' spacing, as MainForm2.SetItemSpacing sets it on the containers beside.
        [SecuritySafeCritical]
        internal static void ႥႤ<T0>(T0 container, int spacing, int key, int salt) where T0 : ItemContainer
        {
            container.ItemSpacing = spacing;
        }
    }
}
