// Call wrappers that the main window's designer (MainRibbonForm.g.cs) and the cointegration handlers (MainRibbonForm.PairMonitor.cs,
// MainRibbonForm.PairClicks.cs) call and no file held: each does what its name and arguments say, pinned by the member it touches and, for
// the designer's, by its twin lines in the other versions' designers (MainRibbonForm.3.2.Designer.cs and
// frmMain_.InitializeComponent.cs, same control, same order; named beside each); the trailing arguments are obfuscation
// and are ignored, except in the one key-switched wrapper (the pair picks the member by key XOR salt), which carries only
// the keys a twin line pins.
using System.Security;

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergPortfolio
    {
        // The drop-down's and the ribbon's fore colour (twin: calculatorDropDown.ForeColor = ...); the same name as the text
        // setter beside it, with a colour.
        [SecuritySafeCritical]
        internal static void SetControlText<T0>(T0 control, global::System.Drawing.Color color, char key, int salt) where T0 : global::System.Windows.Forms.Control
        {
            control.ForeColor = color;
        }

        // The pair's first asset's chart selection (CointegrationPair.AssetAChartSelection; MainRibbonForm.PairMonitor.cs, MainRibbonForm.PairClicks.cs).
        [SecuritySafeCritical]
        internal static global::DataFeed.ChartSelection GetAssetAChartSelection<T0>(T0 pair, int key, int salt) where T0 : global::lorriTix.CointegrationPair
        {
            return pair.AssetAChartSelection;
        }
    }
}

namespace brameDor.Forms.Subviews
{
    public partial class CtlSettingsSpeech
    {
        // The drop-down's palette (twin: chartStrategy.ႥႣ<NPaletteUIElementHost>, whose scheme is then set).
        [SecuritySafeCritical]
        internal static global::Nevron.UI.WinForm.Controls.NPalette GetPalette<T0>(T0 host, char key, char salt) where T0 : global::Nevron.UI.WinForm.Controls.NPaletteUIElementHost
        {
            return host.Palette;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonTools
    {
        // The drop-down's popup (twin: RibbonStockScanner.ႰႤ<NPopupDropDownControl>, whose location and padding are then set).
        [SecuritySafeCritical]
        internal static global::Nevron.UI.WinForm.Controls.NPopup GetPopup<T0>(T0 dropDown, char key, char salt) where T0 : global::Nevron.UI.WinForm.Controls.NPopupDropDownControl
        {
            return dropDown.Popup;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonHelp
    {
        // The label's fill (twin: BinaryExtensions.GetFillInfo<NDecorator>, whose colour and fill style are then set).
        [SecuritySafeCritical]
        internal static global::Nevron.UI.WinForm.Controls.NFillInfo GetFillInfo<T0>(T0 decorator, char key, int salt) where T0 : global::Nevron.UI.WinForm.Controls.NDecorator
        {
            return decorator.FillInfo;
        }

        // The symbol combo command's text (the same name as the control-text setter, command first).
        [SecuritySafeCritical]
        internal static void SetControlText<T0, T1>(T1 command, T0 text, int key, int salt) where T0 : class where T1 : global::Nevron.UI.WinForm.Controls.NControlHostCommand
        {
            command.ControlText = (string)(object)text;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonOverSpreadScanner
    {
        // The fill's style (twin: RibbonIcebergOptionsEvaluator2D.ႤႠ<NFillInfo>(..., FillStyle.Gradient)).
        [SecuritySafeCritical]
        internal static void SetFillStyle<T0>(T0 fill, global::Nevron.UI.WinForm.Controls.FillStyle style, int key, char salt) where T0 : global::Nevron.UI.WinForm.Controls.NFillInfo
        {
            fill.FillStyle = style;
        }
    }
}

namespace App.Ribbon
{
    internal partial class DataFeedGridForm
    {
        // Whether the shadow is drawn (twin: RibbonIcebergStrategyFinder.ႥႰ<NRenderInfo>(shadow, false)).
        [SecuritySafeCritical]
        internal static void ApplyDrawState<T0>(T0 renderInfo, bool draw, int key, int salt) where T0 : global::Nevron.UI.WinForm.Controls.NRenderInfo
        {
            renderInfo.Draw = draw;
        }
    }
}

namespace brameDor
{
    public partial class frmConnectDataFeed
    {
        // The label's state tracking (twins: SoundSettingsControl.ႣႰ<NControl>(titleLabel, true); frmMain_.InitializeComponent.cs
        // RichTextLabel.StateTracking = true, the line between ShadowInfo.Draw and StrokeInfo.PenWidth).
        [SecuritySafeCritical]
        internal static void SetSizeToContent<T0>(T0 control, bool value, char key, char salt) where T0 : global::Nevron.UI.WinForm.NControl
        {
            control.StateTracking = value;
        }
    }
}

namespace App.Ribbon
{
    internal partial class ComponentHelpers
    {
        // The label's stroke (twin: ComboHelper.ႭႨ<NDecorator>, whose pen width and rounding are then set).
        [SecuritySafeCritical]
        internal static global::Nevron.UI.WinForm.Controls.NStrokeInfo GetStrokeInfo<T0>(T0 decorator, int key, char salt) where T0 : global::Nevron.UI.WinForm.Controls.NDecorator
        {
            return decorator.StrokeInfo;
        }

        // The gallery group's name (twin: galleryGroupN.Name = ..., the line before its ApplyResources).
        [SecuritySafeCritical]
        internal static void SetGroupText<T0, T1>(T1 group, T0 text, int key, char salt) where T0 : class where T1 : global::DevComponents.DotNetBar.GalleryGroup
        {
            group.Name = (string)(object)text;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonNew
    {
        // The stroke's corner rounding (twin: FrmNotifyFeatureTriggerLevels.ႷႠ<NStrokeInfo>(..., 5)).
        [SecuritySafeCritical]
        internal static void SetRounding<T0>(T0 stroke, int rounding, char key, int salt) where T0 : global::Nevron.UI.WinForm.Controls.NStrokeInfo
        {
            stroke.Rounding = rounding;
        }

        // The pair's second asset's chart selection (CointegrationPair.AssetBChartSelection; MainRibbonForm.PairMonitor.cs, MainRibbonForm.PairClicks.cs).
        [SecuritySafeCritical]
        internal static global::DataFeed.ChartSelection GetAssetBChartSelection<T0>(T0 pair, char key, char salt) where T0 : global::lorriTix.CointegrationPair
        {
            return pair.AssetBChartSelection;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyVolatilityRealTimeImplied
    {
        // Key-switched by key XOR salt, pinned by the twin's SystemText lines in the same order: 13 QatAddItemText,
        // 14 QatDialogCancelButton; no other key is called.
        [SecuritySafeCritical]
        internal static void SetQatTexts<T0, T1>(T1 localization, T0 text, int key, char salt) where T0 : class where T1 : global::DevComponents.DotNetBar.RibbonLocalization
        {
            switch ((key ^ salt) - 13)
            {
                case 0:
                    localization.QatAddItemText = (string)(object)text;
                    break;
                case 1:
                    localization.QatDialogCancelButton = (string)(object)text;
                    break;
            }
        }
    }
}

namespace brameDor
{
    internal partial class frmAbout
    {
        // The twin's SystemText.QatCustomizeMenuLabel line.
        [SecuritySafeCritical]
        internal static void SetQatCustomizeLabel<T0, T1>(T1 localization, T0 text, char key, char salt) where T0 : class where T1 : global::DevComponents.DotNetBar.RibbonLocalization
        {
            localization.QatCustomizeMenuLabel = (string)(object)text;
        }
    }
}

namespace brameDor
{
    internal partial class SplashScreen
    {
        // The twin's SystemText.QatPlaceAboveRibbonText line.
        [SecuritySafeCritical]
        internal static void SetQatText<T0, T1>(T1 localization, T0 text, int key, int salt) where T0 : class where T1 : global::DevComponents.DotNetBar.RibbonLocalization
        {
            localization.QatPlaceAboveRibbonText = (string)(object)text;
        }
    }
}

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWeb
    {
        // The symbol combo command's width.
        [SecuritySafeCritical]
        internal static void SetPreferredWidth<T0>(T0 command, int width, int key, int salt) where T0 : global::Nevron.UI.WinForm.Controls.NControlHostCommand
        {
            command.PreferredWidth = width;
        }

        // The item's content alignment (twins: frmMain_it.SetContentAlign<NImageAndTextItem>; frmMain_.InitializeComponent.cs
        // calculatorDropDown.Item.ContentAlignment = ...).
        [SecuritySafeCritical]
        internal static void SetContentAlignment<T0>(T0 item, global::System.Drawing.ContentAlignment alignment, int key, int salt) where T0 : global::Nevron.UI.NImageAndTextItem
        {
            item.ContentAlignment = alignment;
        }
    }
}

namespace App.Ribbon
{
    internal partial class SuperGridView
    {
        // The element's style (twins: SettingsPanel.GetThemeStyle<NThemableElement>; frmMain_.InitializeComponent.cs
        // calculatorDropDown.Item.Style.FontInfo / TextRenderMode).
        [SecuritySafeCritical]
        internal static global::Nevron.UI.NThemeStyle GetThemeStyle<T0>(T0 element, char key, char salt) where T0 : global::Nevron.UI.NThemableElement
        {
            return element.Style;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        // The popup's size (twins: frmCalcoliRapidi.ႷႳ<NPopup>; frmMain_.InitializeComponent.cs calculatorDropDown.Popup.Size = ...).
        [SecuritySafeCritical]
        internal static void SetPopupSize<T0>(T0 popup, global::Nevron.GraphicsCore.NSize size, char key, int salt) where T0 : global::Nevron.UI.WinForm.Controls.NPopup
        {
            popup.Size = size;
        }
    }
}

namespace brameDor
{
    public static partial class MethodExtensions
    {
        // The popup's size style (twins: Resources.ႳႥ<NPopup>; frmMain_.InitializeComponent.cs calculatorDropDown.Popup.SizeStyle = ...).
        [SecuritySafeCritical]
        internal static void SetPopupSizeStyle<T0>(T0 popup, global::Nevron.UI.PopupSizeStyle style, int key, char salt) where T0 : global::Nevron.UI.WinForm.Controls.NPopup
        {
            popup.SizeStyle = style;
        }
    }
}

namespace brameDor.Properties
{
    internal static partial class Resources
    {
        // The combo command's list data member (twin: frmMain_.InitializeComponent.cs FontCommand.ListProperties.DataMember = ...,
        // the line after ControlText).
        [SecuritySafeCritical]
        internal static void SetCheckBoxDataMember<T0, T1>(T1 properties, T0 member, int key, int salt) where T0 : class where T1 : global::Nevron.UI.WinForm.Controls.NListBoxProperties
        {
            properties.DataMember = (string)(object)member;
        }
    }
}
