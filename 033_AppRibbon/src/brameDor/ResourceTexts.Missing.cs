// Resource texts and images the start's code reads from these resource/proxy classes and no file
// held: their string and image tables are not in the source, so texts return no text and
// images return null.
using System.Drawing;

namespace brameDor.Resources.Forms
{
    internal sealed partial class FrmSettings
    {
        internal static string RestoreHedgingConfirm()
        {
            return string.Empty;
        }

        internal static string RestoreHedgingCancel()
        {
            return string.Empty;
        }

        internal static string RestorePlanningConfirm()
        {
            return string.Empty;
        }

        internal static string RestorePlanningCancel()
        {
            return string.Empty;
        }

        internal static string ManualConfirmTitle()
        {
            return string.Empty;
        }

        internal static string ManualConfirmText()
        {
            return string.Empty;
        }

        internal static string ManualConfirmYes()
        {
            return string.Empty;
        }

        internal static string ManualConfirmNo()
        {
            return string.Empty;
        }

        internal static string AutoConfirmTitle()
        {
            return string.Empty;
        }

        internal static string AutoConfirmText()
        {
            return string.Empty;
        }

        internal static string AutoConfirmYes()
        {
            return string.Empty;
        }

        internal static string AutoConfirmNo()
        {
            return string.Empty;
        }

        internal static string ႳႣႨ()
        {
            return string.Empty;
        }

        internal static string ႥႣ()
        {
            return string.Empty;
        }
    }

    internal static partial class Common
    {
        internal static string MessagesLevel1()
        {
            return string.Empty;
        }

        internal static string MessagesLevel2()
        {
            return string.Empty;
        }

        internal static string StrikeOrder1()
        {
            return string.Empty;
        }

        internal static string StrikeOrder2()
        {
            return string.Empty;
        }

        internal static string GetButtonText()
        {
            return string.Empty;
        }

        internal static string GetFooterText()
        {
            return string.Empty;
        }

        internal static string GetMenuText()
        {
            return string.Empty;
        }

        internal static string GetDescriptionText()
        {
            return string.Empty;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyGeneral
    {
        internal static string ႳႠႰ()
        {
            return string.Empty;
        }

        internal static string ႳႭႠ()
        {
            return string.Empty;
        }

        internal static string ႳႠႤ()
        {
            return string.Empty;
        }

        internal static string ႳႠႥ()
        {
            return string.Empty;
        }

        internal static string ႳႭႭ()
        {
            return string.Empty;
        }

        internal static string ႳႭႣ()
        {
            return string.Empty;
        }

        internal static string ႳႣႭ()
        {
            return string.Empty;
        }

        internal static string ResourceText39()
        {
            return string.Empty;
        }

        internal static string ResourceText90()
        {
            return string.Empty;
        }

        internal static string ResourceText91()
        {
            return string.Empty;
        }

        internal static string ResourceText51()
        {
            return string.Empty;
        }

        internal static string ResourceText53()
        {
            return string.Empty;
        }

        internal static string ResourceText54()
        {
            return string.Empty;
        }

        internal static string ResourceText18()
        {
            return string.Empty;
        }

        internal static string ResourceText47()
        {
            return string.Empty;
        }

        internal static string ResourceText57()
        {
            return string.Empty;
        }

        internal static string ResourceText60()
        {
            return string.Empty;
        }

        internal static string ResourceText17()
        {
            return string.Empty;
        }

        internal static string ResourceText73()
        {
            return string.Empty;
        }

        internal static string ResourceText62()
        {
            return string.Empty;
        }

        internal static string ResourceText61()
        {
            return string.Empty;
        }

        internal static string ResourceText75()
        {
            return string.Empty;
        }

        internal static string ResourceText85()
        {
            return string.Empty;
        }

        internal static string ResourceText63()
        {
            return string.Empty;
        }

        internal static string ResourceText74()
        {
            return string.Empty;
        }

        internal static string ResourceText87()
        {
            return string.Empty;
        }

        internal static string ResourceText88()
        {
            return string.Empty;
        }

        internal static string ResourceText89()
        {
            return string.Empty;
        }

        internal static string ResourceText56()
        {
            return string.Empty;
        }

        internal static string ResourceText92()
        {
            return string.Empty;
        }

        internal static string ResourceText16()
        {
            return string.Empty;
        }

        internal static string ResourceText86()
        {
            return string.Empty;
        }

        internal static string ResourceText55()
        {
            return string.Empty;
        }

        internal static string ResourceText21()
        {
            return string.Empty;
        }

        internal static string Strikes5Text()
        {
            return string.Empty;
        }

        internal static string Strikes9Text()
        {
            return string.Empty;
        }

        internal static string Strikes17Text()
        {
            return string.Empty;
        }

        internal static string Strikes25Text()
        {
            return string.Empty;
        }

        internal static string Strikes33Text()
        {
            return string.Empty;
        }

        internal static string Strikes49Text()
        {
            return string.Empty;
        }

        internal static string Strikes65Text()
        {
            return string.Empty;
        }

        internal static string AllStrikesText()
        {
            return string.Empty;
        }

        internal static string ResourceText82()
        {
            return string.Empty;
        }

        internal static string ResourceText84()
        {
            return string.Empty;
        }

        internal static string ResourceText44()
        {
            return string.Empty;
        }

        internal static string ResourceText43()
        {
            return string.Empty;
        }

        internal static string ResourceText46()
        {
            return string.Empty;
        }

        internal static string ResourceText11()
        {
            return string.Empty;
        }

        internal static string ResourceText28()
        {
            return string.Empty;
        }

        internal static string ResourceText29()
        {
            return string.Empty;
        }

        internal static string ResourceText52()
        {
            return string.Empty;
        }

        internal static string ResourceText12()
        {
            return string.Empty;
        }

        internal static string ResourceText03()
        {
            return string.Empty;
        }

        internal static string ResourceText59()
        {
            return string.Empty;
        }

        internal static string ResourceText42()
        {
            return string.Empty;
        }

        internal static string ResourceText34()
        {
            return string.Empty;
        }

        internal static string ResourceText40()
        {
            return string.Empty;
        }

        internal static string ResourceText41()
        {
            return string.Empty;
        }

        internal static string ResourceText13()
        {
            return string.Empty;
        }

        internal static string ResourceText14()
        {
            return string.Empty;
        }

        internal static string ResourceText48()
        {
            return string.Empty;
        }

        internal static string ResourceText26()
        {
            return string.Empty;
        }

        internal static string ResourceText25()
        {
            return string.Empty;
        }

        internal static string ResourceText45()
        {
            return string.Empty;
        }

        internal static string TemplatesText()
        {
            return string.Empty;
        }

        internal static string LoadTemplateText()
        {
            return string.Empty;
        }

        internal static string SaveTemplateText()
        {
            return string.Empty;
        }

        internal static string MoreTemplatesText()
        {
            return string.Empty;
        }
    }

    internal static partial class RibbonIcebergStrategyHedgingSettings
    {
        internal static string GetMessageText()
        {
            return string.Empty;
        }

        internal static string GetLabelText()
        {
            return string.Empty;
        }

        internal static string GetCaptionText()
        {
            return string.Empty;
        }

        internal static string GetHeaderText()
        {
            return string.Empty;
        }

        internal static string GetButtonText()
        {
            return string.Empty;
        }

        internal static string GetTooltipText()
        {
            return string.Empty;
        }
    }

    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        internal static string GetFooterText()
        {
            return string.Empty;
        }

        internal static string GetPromptText()
        {
            return string.Empty;
        }

        internal static string GetHeaderText()
        {
            return string.Empty;
        }

        internal static string GetButtonText()
        {
            return string.Empty;
        }

        internal static string GetHintText()
        {
            return string.Empty;
        }

        internal static string GetLabelText()
        {
            return string.Empty;
        }

        internal static string GetTooltipText()
        {
            return string.Empty;
        }

        internal static string GetMessageText()
        {
            return string.Empty;
        }

        internal static string GetCaptionText()
        {
            return string.Empty;
        }

        internal static string GetTitleText()
        {
            return string.Empty;
        }

        internal static string GetErrorText()
        {
            return string.Empty;
        }
    }

    internal static partial class RibbonIcebergStrategyVolatilityRealTimeImplied
    {
        internal static string GetDescription()
        {
            return string.Empty;
        }

        internal static string GetTitle()
        {
            return string.Empty;
        }

        internal static string GetCaption()
        {
            return string.Empty;
        }
    }

    internal sealed partial class RibbonChartImages
    {
        internal static Bitmap GetSpacerImage()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage1()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage1Hover()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage2()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage2Hover()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage3()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage3Hover()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage4()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage4Hover()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage5()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage5Hover()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage6()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage6Hover()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage7()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage7Hover()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage8()
        {
            return null;
        }

        internal static Bitmap GetNavigationImage8Hover()
        {
            return null;
        }
    }

    internal static partial class RibbonNew
    {
        internal static string GetDialogTitle()
        {
            return string.Empty;
        }

        internal static string GetWarningMessage()
        {
            return string.Empty;
        }

        internal static string GetTooltipText()
        {
            return string.Empty;
        }

        internal static string GetDateFormat()
        {
            return string.Empty;
        }

        internal static string GetGroupHeader()
        {
            return string.Empty;
        }

        internal static string GetButtonCaption()
        {
            return string.Empty;
        }

        internal static string GetMenuCaption()
        {
            return string.Empty;
        }

        internal static string GetLegendTitle()
        {
            return string.Empty;
        }

        internal static string GetStatusText()
        {
            return string.Empty;
        }

        internal static string GetPlaceholderText()
        {
            return string.Empty;
        }

        internal static string GetFormatString()
        {
            return string.Empty;
        }

        internal static string GetChartSubtitle()
        {
            return string.Empty;
        }

        internal static string GetColumnHeader()
        {
            return string.Empty;
        }

        internal static string GetNumberFormat()
        {
            return string.Empty;
        }

        internal static string GetHelpText()
        {
            return string.Empty;
        }

        internal static string GetInfoMessage()
        {
            return string.Empty;
        }

        internal static string GetErrorMessage()
        {
            return string.Empty;
        }

        internal static string GetAxisLabel()
        {
            return string.Empty;
        }

        internal static string GetTimeFormat()
        {
            return string.Empty;
        }

        internal static string GetRowHeader()
        {
            return string.Empty;
        }

        internal static string GetChartTitle()
        {
            return string.Empty;
        }

        internal static string GetCurrencySymbol()
        {
            return string.Empty;
        }

        internal static string GetFooterText()
        {
            return string.Empty;
        }
    }

    internal sealed partial class RibbonIcebergStrategyVolatilitySkew
    {
        internal static string ViewBarText()
        {
            return string.Empty;
        }

        internal static string SkewTabText()
        {
            return string.Empty;
        }

        internal static string ActionsButtonText()
        {
            return string.Empty;
        }

        internal static string PlanningButtonText()
        {
            return string.Empty;
        }

        internal static string SkewActionText()
        {
            return string.Empty;
        }

        internal static string ChartActionText()
        {
            return string.Empty;
        }

        internal static string SkewBarText()
        {
            return string.Empty;
        }

        internal static string FirstExpiryLabel()
        {
            return string.Empty;
        }

        internal static string SecondExpiryLabel()
        {
            return string.Empty;
        }

        internal static string ThirdExpiryLabel()
        {
            return string.Empty;
        }
    }

    internal static partial class RibbonOverSpreadWatchlist
    {
        internal static string LoadText08()
        {
            return string.Empty;
        }

        internal static string LoadText03()
        {
            return string.Empty;
        }

        internal static string LoadText04()
        {
            return string.Empty;
        }

        internal static string LoadText14()
        {
            return string.Empty;
        }

        internal static string LoadText02()
        {
            return string.Empty;
        }

        internal static string LoadText07()
        {
            return string.Empty;
        }

        internal static string LoadText15()
        {
            return string.Empty;
        }

        internal static string LoadText05()
        {
            return string.Empty;
        }

        internal static string LoadText18()
        {
            return string.Empty;
        }

        internal static string LoadText06()
        {
            return string.Empty;
        }

        internal static string LoadText16()
        {
            return string.Empty;
        }

        internal static string LoadText19()
        {
            return string.Empty;
        }

        internal static string LoadText01()
        {
            return string.Empty;
        }

        internal static string LoadText09()
        {
            return string.Empty;
        }

        internal static string LoadText10()
        {
            return string.Empty;
        }

        internal static string LoadText12()
        {
            return string.Empty;
        }

        internal static string LoadText11()
        {
            return string.Empty;
        }

        internal static string LoadText13()
        {
            return string.Empty;
        }

        internal static string LoadText17()
        {
            return string.Empty;
        }

        internal static string LoadText20()
        {
            return string.Empty;
        }

        internal static string LoadText22()
        {
            return string.Empty;
        }

        internal static string LoadText23()
        {
            return string.Empty;
        }

        internal static string LoadText21()
        {
            return string.Empty;
        }
    }

    internal sealed partial class RibbonStockScanner
    {
        internal static string GetGroupText()
        {
            return string.Empty;
        }
    }

}

namespace brameDor.Resources.UserControls
{
    internal static partial class ctlWelcome
    {
        internal static Bitmap GetBitmapEighth()
        {
            return null;
        }

        internal static Bitmap GetBitmapThird()
        {
            return null;
        }

        internal static Bitmap GetBitmapSeventh()
        {
            return null;
        }

        internal static Bitmap GetBitmapFourth()
        {
            return null;
        }

        internal static Bitmap GetBitmapSecond()
        {
            return null;
        }

        internal static Bitmap GetBitmapTenth()
        {
            return null;
        }

        internal static Bitmap GetBitmapNinth()
        {
            return null;
        }

        internal static Bitmap GetBitmapSixth()
        {
            return null;
        }

        internal static Bitmap GetBitmapFifth()
        {
            return null;
        }

        internal static Bitmap GetBitmapFirst()
        {
            return null;
        }

        internal static Bitmap GetBitmapTwelfth()
        {
            return null;
        }

        internal static Bitmap GetBitmapEleventh()
        {
            return null;
        }
    }
}
