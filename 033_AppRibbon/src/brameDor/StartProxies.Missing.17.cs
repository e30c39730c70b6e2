// Call wrappers the start's code calls and no file held: each does what its name and
// arguments say (the twin line named beside it pins it where the name alone does not); the
// trailing char/int arguments are obfuscation and are ignored. Where one wrapper does different
// things by key, only the keys a call pins do something. The members no caller pins are grouped
// at the end of this file under their own comment.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        // Key-switched, by key XOR salt (the scheme StreamExtensions.ReadControlFlags shows). 70: in
        // the designers, right after the children's frmAbout.PrepareControl, where the plain twin
        // PowerSavingsPanel.Decoder.cs calls this.SuspendLayout() (the designers end with
        // this.ResumeLayout(false)); CtlSettingsMessages.cs's designer call at the same place gives
        // 771. 72: right after frmConnectDataFeed.InvalidateControl, where the plain twins
        // MainRibbonForm.15.4.cs and 63.2.cs call Update(). 71 (MainForm.Events.cs OnShown, MainForm.Closing.cs
        // ShutdownApplication): what the name says, the launcher window hides itself.
        [SecuritySafeCritical]
        internal static void HideControl<T0>(T0 control, int key, int salt) where T0 : Control
        {
            switch (key ^ salt)
            {
                case 70:
                case 771:
                    control.SuspendLayout();
                    break;
                case 71:
                    control.Hide();
                    break;
                case 72:
                    control.Update();
                    break;
            }
        }
    }

    internal partial class frmAbout
    {
        // Key-switched like MainWindowWorkspace.HideControl. 58: in the designers, where the plain
        // twin PowerSavingsPanel.Decoder.cs calls layoutPanel.SuspendLayout() before this.SuspendLayout().
        // 59 (MainForm.ChartHandlers.cs, MainRibbonForm.MenuSelections.cs, outside the designers) is pinned by nothing.
        [SecuritySafeCritical]
        internal static void PrepareControl<T0>(T0 control, int key, int salt) where T0 : Control
        {
            switch (key ^ salt)
            {
                case 58:
                    control.SuspendLayout();
                    break;
            }
        }
    }

    internal partial class frmAbout
    {
        // The domain's base folder: MainRibbonForm.VolatilitySkewTab.cs, the plain builder beside
        // MainRibbonForm.VolatilityConeTab.cs's, reads AppDomain.CurrentDomain.BaseDirectory at the same place.
        [SecuritySafeCritical]
        internal static object ႣႤ<T0>(T0 domain, int key, int salt) where T0 : class
        {
            return (domain as AppDomain).BaseDirectory;
        }
    }

    public static partial class MethodExtensions
    {
        // Checked: MainRibbonForm.90.3.cs toggles each item with RibbonOrderManager.SetItemChecked
        // set to the opposite of this.
        [SecuritySafeCritical]
        internal static bool GetItemChecked<T0>(T0 item, int key, int salt) where T0 : ButtonItem
        {
            return item.Checked;
        }

        // Checked: MainRibbonForm.82.3.cs toggles each button with RibbonOrderManager.Ⴜ (Checked)
        // set to the opposite of this.
        [SecuritySafeCritical]
        internal static bool Ⴗ<T0>(T0 button, int key, int salt) where T0 : ButtonItem
        {
            return button.Checked;
        }
    }

    public partial class frmConnectDataFeed
    {
        // MainRibbonForm.ModeButtons.cs raises the value to the input's minimum with this, then caps it at
        // the input's maximum with frmCalcoliRapidi.ႤႣ.
        [SecuritySafeCritical]
        internal static double MaxOf(double first, double second, int key, int salt)
        {
            return Math.Max(first, second);
        }
    }

    public partial class MainWindowWorkspace
    {
        [SecuritySafeCritical]
        internal static bool GetGlobalHedgeEnable<T0>(T0 settings, int key, int salt) where T0 : galdaLio.Strategies.StrategySettings
        {
            return settings.GlobalHedgeEnable;
        }
    }

    public partial class frmAccountsDetails
    {
        [SecuritySafeCritical]
        internal static bool AreSymbolSelectionsEqual<T0, T1>(T0 first, T1 second, int key, int salt) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            return first == second;
        }
    }

    internal partial class frmCalcoliRapidi
    {
        // The tab's panel: MainRibbonForm.VolatilitySkewTab.cs, the plain builder beside MainRibbonForm.VolatilityConeTab.cs's,
        // sets skewTab.Panel = skewPanel at the same place.
        [SecuritySafeCritical]
        internal static void ႤႤ<T0, T1>(T1 tab, T0 panel, int key, int salt) where T0 : RibbonPanel where T1 : RibbonTabItem
        {
            tab.Panel = panel;
        }
    }

    internal partial class frmCalcoliRapidi
    {
        // The cap at the input's maximum (see frmConnectDataFeed.MaxOf).
        [SecuritySafeCritical]
        internal static double ႤႣ(double value, double maximum, int key, int salt)
        {
            return Math.Min(value, maximum);
        }
    }

    internal partial class frmCalcoliRapidi
    {
        [SecuritySafeCritical]
        internal static void AddRowStyle<T0, T1>(T1 styles, T0 style, int key, int salt) where T0 : RowStyle where T1 : TableLayoutRowStyleCollection
        {
            styles.Add(style);
        }
    }

    public static partial class MethodExtensions
    {
        [SecuritySafeCritical]
        internal static void SetValueChangedTrigger<T0>(T0 input, DevComponents.Editors.eTriggerType trigger, int key, int salt) where T0 : DevComponents.Editors.NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }
    }
}

namespace App.Ribbon
{
    internal sealed partial class OrderConfirmationControl
    {
        [SecuritySafeCritical]
        internal static void ApplyLocalizedResource<T0, T1, T2>(T0 manager, T2 value, T1 name, int key, int salt) where T0 : ComponentResourceManager where T1 : class where T2 : class
        {
            manager.ApplyResources(value, name as string);
        }
    }

    internal sealed partial class StrategyForm
    {
        [SecuritySafeCritical]
        internal static void SetHoverImage<T0, T1>(T0 item, T1 image, int key, int salt) where T0 : ButtonItem where T1 : Image
        {
            item.HoverImage = image;
        }

        // The dock item's own id (the callers compare it with the ids they keep per panel).
        [SecuritySafeCritical]
        internal static Guid GetDockGuid<T0>(T0 item, int key, int salt) where T0 : beeUI.beeDockContainerItem
        {
            return item.GUID;
        }
    }

    internal sealed partial class LanguageSettingsPanel
    {
        [SecuritySafeCritical]
        internal static string GetResourceString<T0, T1>(T0 manager, T1 name, int key, int salt) where T0 : ResourceManager where T1 : class
        {
            return manager.GetString(name as string);
        }

        [SecuritySafeCritical]
        internal static int MinimumOf(int first, int second, int key, int salt)
        {
            return Math.Min(first, second);
        }
    }

    internal static partial class ThemeSelectorControl
    {
        [SecuritySafeCritical]
        internal static void SetCursor<T0, T1>(T0 control, T1 cursor, int key, int salt) where T0 : Control where T1 : class
        {
            control.Cursor = cursor as Cursor;
        }
    }

    internal sealed partial class ThemeSettingsControl
    {
        // MainRibbonForm.VolatilitySkewTab.cs, the plain builder beside these, sets expiryBar.ItemSpacing = 4.
        [SecuritySafeCritical]
        internal static void SetRibbonItemSpacing<T0>(T0 bar, int spacing, int key, int salt) where T0 : RibbonBar
        {
            bar.ItemSpacing = spacing;
        }
    }

    internal sealed partial class ComponentHelpers
    {
        [SecuritySafeCritical]
        internal static void SetEnabled(Control control, bool enabled)
        {
            control.Enabled = enabled;
        }

        [SecuritySafeCritical]
        internal static void SetControlEnabled<T0>(T0 control, bool enabled, int key, int salt) where T0 : Control
        {
            control.Enabled = enabled;
        }
    }

    internal static partial class ComboBoxHelper
    {
        [SecuritySafeCritical]
        internal static object GetItemsEnumerator<T0>(T0 collection, int key, int salt) where T0 : System.Collections.CollectionBase
        {
            return collection.GetEnumerator();
        }
    }

    internal static partial class ComboBoxHelper
    {
        [SecuritySafeCritical]
        internal static void SetItemAlignment<T0>(T0 item, eItemAlignment alignment, int key, int salt) where T0 : BaseItem
        {
            item.ItemAlignment = alignment;
        }

        [SecuritySafeCritical]
        internal static void SetCanvasColor<T0>(T0 panel, Color color, int key, int salt) where T0 : PanelEx
        {
            panel.CanvasColor = color;
        }
    }

    internal sealed partial class IcebergStrategyPanel
    {
        [SecuritySafeCritical]
        internal static void SetInputParameter(galdaLio.Analysis.OptionEvaluatorInput input, galdaLio.Analysis.InputParameterType parameter, int key, int salt)
        {
            input.InputParameter = parameter;
        }
    }

    internal static partial class ScanStatusControl
    {
        [SecuritySafeCritical]
        internal static void SetColorSchemePart(ColorEx color, eColorSchemePart part, int key, int salt)
        {
            color.ColorSchemePart = part;
        }
    }

    internal sealed partial class StrategyForm
    {
        [SecuritySafeCritical]
        internal static Color MakeColor(int red, int green, int blue, int key, int salt)
        {
            return Color.FromArgb(red, green, blue);
        }
    }

    internal sealed partial class LanguageSelectorControl
    {
        [SecuritySafeCritical]
        internal static bool PathExists(string path, int key, int salt)
        {
            return File.Exists(path);
        }
    }

    internal sealed partial class WelcomePanel
    {
        [SecuritySafeCritical]
        internal static galdaLio.Strategies.StrategyContext GetStrategyContext<T0>(T0 part, int key, int salt) where T0 : IxroLio.UI.AbstractPartControl
        {
            return part.Strategy;
        }
    }

    internal sealed partial class MainForm2
    {
        [SecuritySafeCritical]
        internal static bool IsCheckBoxChecked<T0>(T0 checkBox, int key, int salt) where T0 : CheckBoxX
        {
            return checkBox.Checked;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal sealed partial class FrmSettings
    {
        // The name without folder and extension: MainRibbonForm.38.4.cs's twin of the
        // MainRibbonForm.ScannerView.cs call sets data.Title = Path.GetFileNameWithoutExtension(fileName).
        [SecuritySafeCritical]
        internal static string ResolveStringValue<T0>(T0 path, int key, int salt) where T0 : class
        {
            return Path.GetFileNameWithoutExtension(path as string);
        }
    }

    internal sealed partial class frmMain
    {
        [SecuritySafeCritical]
        internal static void ApplyColorSchemePart<T0>(T0 color, eColorSchemePart part, int key, int salt) where T0 : ColorEx
        {
            color.ColorSchemePart = part;
        }

        // Key-switched, by key XOR salt: in IntervalSettingsPanel.cs's panel style block
        // (Alignment, this with PanelBackground, Border, this with PanelBorder, ForeColor,
        // GradientAngle) the two calls, 92 and 93, stand where ThemeSettingsControl.cs's plain
        // designer sets Style.BackColor1 and Style.BorderColor of its PanelEx.
        [SecuritySafeCritical]
        internal static ColorEx GetItemStyleColor<T0>(T0 style, int key, int salt) where T0 : ItemStyle
        {
            switch (key ^ salt)
            {
                case 92:
                    return style.BackColor1;
                case 93:
                    return style.BorderColor;
            }
            return null;
        }
    }

    internal sealed partial class frmDataLogin
    {
        [SecuritySafeCritical]
        internal static void ႤႷ<T0>(T0 writer, bool value, int key, int salt) where T0 : BinaryWriter
        {
            writer.Write(value);
        }
    }

    internal sealed partial class frmMain
    {
        [SecuritySafeCritical]
        internal static int GetProgressMinimum<T0>(T0 progress, int key, int salt) where T0 : ProgressBarItem
        {
            return progress.Minimum;
        }
    }

    internal sealed partial class frmAbout
    {
        [SecuritySafeCritical]
        internal static void SetPanelColorScheme<T0>(T0 panel, eDotNetBarStyle style, int key, int salt) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        [SecuritySafeCritical]
        internal static string GetItemText<T0>(T0 item, int key, int salt) where T0 : BaseItem
        {
            return item.Text;
        }

        // Key-switched like frmMain.GetItemStyleColor: SuperGridView.cs sets PanelBackground on 44
        // and PanelBorder on 45, the style's BackColor1 and BorderColor.
        [SecuritySafeCritical]
        internal static ColorEx Ⴍ<T0>(T0 style, int key, int salt) where T0 : ItemStyle
        {
            switch (key ^ salt)
            {
                case 44:
                    return style.BackColor1;
                case 45:
                    return style.BorderColor;
            }
            return null;
        }
    }

    internal sealed partial class frmDataLogin
    {
        // Checked: OrderConfirmationControl.cs, the other version of OrderConfirmationOptions,
        // reads the same boxes through MainForm2.IsCheckBoxChecked at the same places.
        [SecuritySafeCritical]
        internal static bool Ⴄ<T0>(T0 checkBox, int key, int salt) where T0 : CheckBoxX
        {
            return checkBox.Checked;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal sealed partial class RibbonIcebergVolatilityFinder_it
    {
        // The grid's panel (the callers set its headers and selection).
        [SecuritySafeCritical]
        internal static GridPanel Ⴅ<T0>(T0 grid, int key, int salt) where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }
    }

    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        [SecuritySafeCritical]
        internal static bool TryFocus<T0>(T0 control, int key, int salt) where T0 : Control
        {
            return control.Focus();
        }

        // Key-switched, by key XOR salt. 25: in IntervalSettingsPanel.cs's designer the call stands
        // last in each control's block, where the same designer sets the other controls' TabIndex
        // plainly. 26 (the ribbon builders' 120 in MainRibbonForm.ParametersTab.cs, MainRibbonForm.DataFeedStatus.cs) and
        // the calculator drop-down's call in MainRibbonForm.g.cs are pinned by nothing.
        [SecuritySafeCritical]
        internal static void ApplyControlLayout<T0>(T0 control, int value, int key, int salt) where T0 : Control
        {
            switch (key ^ salt)
            {
                case 25:
                    control.TabIndex = value;
                    break;
            }
        }
    }

    internal sealed partial class RibbonOverSpreadView
    {
        // The second of the two images MainRibbonForm.StrategyBar.cs sets on each button (after
        // chartBacktest.ႷႨ): MainRibbonForm.VolatilityConeTab.cs sets Image, then HoverImage, plainly.
        [SecuritySafeCritical]
        internal static void ႰႭ<T0, T1>(T0 button, T1 image, int key, int salt) where T0 : ButtonItem where T1 : Image
        {
            button.HoverImage = image;
        }
    }

    internal static partial class RibbonOverSpreadWatchlist
    {
        [SecuritySafeCritical]
        internal static DataFeed.Periodicity GetPeriodicity<T0>(T0 pair, int key, int salt) where T0 : DataFeed.PeriodicityPair
        {
            return pair.Periodicity;
        }
    }

    internal sealed partial class RibbonPremiumIntelligence
    {
        [SecuritySafeCritical]
        internal static void SetRecentlyUsed<T0>(T0 item, bool recentlyUsed, int key, int salt) where T0 : BaseItem
        {
            item.RecentlyUsed = recentlyUsed;
        }
    }

    internal sealed partial class RibbonIcebergStrategyComparison
    {
        [SecuritySafeCritical]
        internal static string GetPortfolioTitle<T0>(T0 portfolio, int key, int salt) where T0 : DataFeed.ctlBasePortfolio
        {
            return portfolio.Title;
        }
    }

    internal static partial class RibbonIcebergPortfolio
    {
        [SecuritySafeCritical]
        internal static bool ႳႨ<T0>(T0 reader, int key, int salt) where T0 : BinaryReader
        {
            return reader.ReadBoolean();
        }
    }

    internal static partial class RibbonNew
    {
        [SecuritySafeCritical]
        internal static double GetMaxValue<T0>(T0 input, int key, int salt) where T0 : DevComponents.Editors.DoubleInput
        {
            return input.MaxValue;
        }
    }

    internal static partial class RibbonNew
    {
        [SecuritySafeCritical]
        internal static string FormatMessage<T0, T1, T2>(T0 format, T1 first, T2 second, int key, int salt) where T0 : class where T1 : class where T2 : class
        {
            return string.Format(format as string, first, second);
        }
    }

    internal sealed partial class RibbonTools
    {
        [SecuritySafeCritical]
        internal static void ApplySize<T0>(T0 control, Size size, int key, int salt) where T0 : Control
        {
            control.Size = size;
        }

        // The cell of the event (the callers take its row and test it for null).
        [SecuritySafeCritical]
        internal static GridCell Ⴐ<T0>(T0 e, int key, int salt) where T0 : GridCellEventArgs
        {
            return e.GridCell;
        }
    }

    internal static partial class RibbonIcebergStrategyVolatilityRealTimeImplied
    {
        [SecuritySafeCritical]
        internal static void PlaceControl<T0>(T0 control, Point location, int key, int salt) where T0 : Control
        {
            control.Location = location;
        }

        [SecuritySafeCritical]
        internal static TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 table, int key, int salt) where T0 : TableLayoutPanel
        {
            return table.ColumnStyles;
        }
    }

    internal sealed partial class RibbonIcebergStrategyVolatilityIndex
    {
        [SecuritySafeCritical]
        internal static ItemStyle GetPanelStyle<T0>(T0 panel, int key, int salt) where T0 : PanelEx
        {
            return panel.Style;
        }
    }

    internal sealed partial class RibbonIcebergStrategyComparison
    {
        [SecuritySafeCritical]
        internal static void SetItemAlignment<T0>(T0 style, StringAlignment alignment, int key, int salt) where T0 : ItemStyle
        {
            style.Alignment = alignment;
        }

        [SecuritySafeCritical]
        internal static void SetDock<T0>(T0 control, DockStyle dock, int key, int salt) where T0 : Control
        {
            control.Dock = dock;
        }

        [SecuritySafeCritical]
        internal static galdaLio.Strategies.StrategySettings GetStrategySettings<T0>(T0 context, int key, int salt) where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.Settings;
        }
    }

    internal static partial class RibbonIcebergStrategyTrades
    {
        [SecuritySafeCritical]
        internal static void SetGradientAngle<T0>(T0 style, int angle, int key, int salt) where T0 : ItemStyle
        {
            style.GradientAngle = angle;
        }
    }

    internal sealed partial class RibbonPremiumIntelligence
    {
        [SecuritySafeCritical]
        internal static bool AreEqualExpirySelections<T0, T1>(T0 first, T1 second, int key, int salt) where T0 : DataFeed.OptionChainTradingClassExpirySelection where T1 : DataFeed.OptionChainTradingClassExpirySelection
        {
            return first == second;
        }
    }

    internal sealed partial class RibbonChart
    {
        // The menu item's command: the plain builders beside these (MainRibbonForm.VolatilitySkewTab.cs) attach
        // their item handlers to Click.
        [SecuritySafeCritical]
        internal static void ႳႭ<T0, T1>(T1 item, T0 handler, int key, int salt) where T0 : class where T1 : BaseItem
        {
            item.Click += handler as EventHandler;
        }
    }

    internal sealed partial class RibbonOverSpreadView
    {
        // With PanelBackground2 (SuperGridView.cs), the style's second back colour.
        [SecuritySafeCritical]
        internal static ColorEx Ⴅ<T0>(T0 style, int key, int salt) where T0 : ItemStyle
        {
            return style.BackColor2;
        }
    }

    internal sealed partial class RibbonIcebergVolatilityFinder
    {
        // The twin of RibbonIcebergStrategyVegaInOut.GetStrategyContext: MainRibbonForm.SkewSelection.cs's
        // handlers test that at the places MainRibbonForm.PeriodicityMenu.cs's test this.
        [SecuritySafeCritical]
        internal static galdaLio.Strategies.StrategyContext GetVolatilityView<T0>(T0 part, int key, int salt) where T0 : IxroLio.UI.AbstractPartControl
        {
            return part.Strategy;
        }
    }

    // A string decoder: its table is not in the source, so it returns no text.
    internal sealed partial class RibbonIcebergIVCompare
    {
        internal static string Ⴃ(int id, int salt)
        {
            return string.Empty;
        }
    }

    internal sealed partial class RibbonIcebergStrategyGridAnalysis
    {
        // Days: MainRibbonForm.83.4.cs's twin of the MainRibbonForm.EvaluatorInputs.cs checks reads
        // (date - now).TotalDays < 2.0.
        [SecuritySafeCritical]
        internal static double ConvertTimeSpanValue(ref TimeSpan span, int key, int salt)
        {
            return span.TotalDays;
        }
    }
}

namespace brameDor.Forms.Subviews
{
    public partial class CtlSettingsSpeech
    {
        [SecuritySafeCritical]
        internal static object GetSelectedIndicator<T0>(T0 search, int key, int salt) where T0 : brameDor.frmIndicatorSearch
        {
            return search.SelectedIndicator;
        }
    }
}

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWeb
    {
        // The designers read the box back through beeUI.ComboItem (SetComboItem, GetComboValue).
        [SecuritySafeCritical]
        internal static void AddComboBoxItem(ComboBoxEx combo, string text, int value, int key, int salt)
        {
            combo.Items.Add(new beeUI.ComboItem(text, value));
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class chartBacktest
    {
        // The first of the two images MainRibbonForm.StrategyBar.cs sets on each button (before
        // RibbonOverSpreadView.ႰႭ): MainRibbonForm.VolatilityConeTab.cs sets Image, then HoverImage, plainly.
        [SecuritySafeCritical]
        internal static void ႷႨ<T0, T1>(T0 button, T1 image, int key, int salt) where T0 : ButtonItem where T1 : Image
        {
            button.Image = image;
        }
    }
}
