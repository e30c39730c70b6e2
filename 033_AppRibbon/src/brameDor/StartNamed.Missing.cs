// Call wrappers the start's code calls and no file held: each does what its name says on the member of its argument's
// type that the name gives (named beside it); the trailing int arguments are obfuscation and are ignored.

namespace App.Ribbon
{
    internal partial class ComboBoxHelper
    {
        // galdaLio.Portfolio.PortfolioData.GroupingPeriod
        [System.Security.SecuritySafeCritical]
        internal static global::galdaLio.Portfolio.PortfolioGroupByPeriod GetGroupingPeriod<T0>(T0 target, int key, int salt) where T0 : global::galdaLio.Portfolio.PortfolioData
        {
            return target.GroupingPeriod;
        }

    }
}

namespace App.Ribbon
{
    internal partial class MainForm2
    {
        // IxroLio.Chain.Controls.WhatIfSettings.AnalysisDate
        [System.Security.SecuritySafeCritical]
        internal static void SetAnalysisDate<T0>(T0 target, global::System.DateTime value, int key, int salt) where T0 : global::IxroLio.Chain.Controls.WhatIfSettings
        {
            target.AnalysisDate = value;
        }

    }
}

namespace App.Ribbon
{
    internal partial class OrderConfirmationControl
    {
        // DevComponents.DotNetBar.TextBoxItem.WatermarkColor
        [System.Security.SecuritySafeCritical]
        internal static void SetWatermarkColor<T0>(T0 target, global::System.Drawing.Color value, int key, int salt) where T0 : global::DevComponents.DotNetBar.TextBoxItem
        {
            target.WatermarkColor = value;
        }

    }
}

namespace App.Ribbon
{
    internal partial class StrategyForm
    {
        // IxroLio.Chain.Controls.WhatIfSettings.PriceDecimalDigits
        [System.Security.SecuritySafeCritical]
        internal static void SetPriceDecimalDigits<T0>(T0 target, global::System.Int32 value, int key, int salt) where T0 : global::IxroLio.Chain.Controls.WhatIfSettings
        {
            target.PriceDecimalDigits = value;
        }

    }
}

namespace App.Ribbon
{
    internal partial class SuperGridView
    {
        // galdaLio.Strategies.StrategyContext.PayoffTemplate
        [System.Security.SecuritySafeCritical]
        internal static global::galdaLio.Strategies.PayoffChartTemplate GetPayoffTemplate<T0>(T0 target, int key, int salt) where T0 : global::galdaLio.Strategies.StrategyContext
        {
            return target.PayoffTemplate;
        }

    }
}

namespace brameDor
{
    public partial class FormGlobalLayout
    {
        // beeUI.WelcomeButton.NewFeature
        [System.Security.SecuritySafeCritical]
        internal static void SetNewFeature<T0>(T0 target, global::System.Boolean value, int key, int salt) where T0 : global::beeUI.WelcomeButton
        {
            target.NewFeature = value;
        }

        // System.Windows.Forms.ContainerControl.AutoScaleDimensions
        [System.Security.SecuritySafeCritical]
        internal static void SetAutoScaleDimensions<T0>(T0 target, global::System.Drawing.SizeF value, int key, int salt) where T0 : global::System.Windows.Forms.ContainerControl
        {
            target.AutoScaleDimensions = value;
        }

    }
}

namespace brameDor
{
    public partial class MainWindowWorkspace
    {
        // DataFeed.ctlBaseOrderManager.StatusFilterCancelled
        [System.Security.SecuritySafeCritical]
        internal static global::System.Boolean GetStatusFilterCancelled<T0>(T0 target, int key, int salt) where T0 : global::DataFeed.ctlBaseOrderManager
        {
            return target.StatusFilterCancelled;
        }

    }
}

namespace brameDor
{
    public partial class frmConnectDataFeed
    {
        // DataFeed.OptionChainTradingClassExpirySelection.Expiry
        [System.Security.SecuritySafeCritical]
        internal static global::System.DateTime GetExpiry<T0>(T0 target, int key, int salt) where T0 : global::DataFeed.OptionChainTradingClassExpirySelection
        {
            return target.Expiry;
        }

    }
}

namespace brameDor.Forms.Subviews
{
    public partial class CtlSettingsSpeech
    {
        // DevComponents.DotNetBar.ButtonItem.ImagePaddingVertical
        [System.Security.SecuritySafeCritical]
        internal static void SetImagePaddingVertical<T0>(T0 target, global::System.Int32 value, int key, int salt) where T0 : global::DevComponents.DotNetBar.ButtonItem
        {
            target.ImagePaddingVertical = value;
        }

        // DevComponents.DotNetBar.TextBoxItem.TextBoxWidth
        [System.Security.SecuritySafeCritical]
        internal static void SetTextBoxWidth<T0>(T0 target, global::System.Int32 value, int key, int salt) where T0 : global::DevComponents.DotNetBar.TextBoxItem
        {
            target.TextBoxWidth = value;
        }

    }
}

namespace brameDor.Resources.Forms
{
    internal partial class FrmSettings
    {
        // DevComponents.DotNetBar.ItemContainer.TitlePosition
        [System.Security.SecuritySafeCritical]
        internal static void SetTitlePosition<T0>(T0 target, global::DevComponents.DotNetBar.eTitlePosition value, int key, int salt) where T0 : global::DevComponents.DotNetBar.ItemContainer
        {
            target.TitlePosition = value;
        }

    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmAbout
    {
        // DevComponents.DotNetBar.ItemContainer.TitleMouseOverStyle
        [System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.ElementStyle GetTitleMouseOverStyle<T0>(T0 target, int key, int salt) where T0 : global::DevComponents.DotNetBar.ItemContainer
        {
            return target.TitleMouseOverStyle;
        }

    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmMainImages
    {
        // DevComponents.DotNetBar.BaseItem.Expanded
        [System.Security.SecuritySafeCritical]
        internal static global::System.Boolean GetExpanded<T0>(T0 target, int key, int salt) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
            return target.Expanded;
        }

        // Nevron.UI.WinForm.Controls.NCommandProperties.ShowArrowStyle
        [System.Security.SecuritySafeCritical]
        internal static void SetShowArrowStyle<T0>(T0 target, global::Nevron.UI.WinForm.Controls.ShowArrowStyle value, int key, int salt) where T0 : global::Nevron.UI.WinForm.Controls.NCommandProperties
        {
            target.ShowArrowStyle = value;
        }

    }
}

namespace brameDor.Resources.Forms
{
    internal partial class frmUIPreview
    {
        // Nevron.UI.WinForm.Controls.NStrokeInfo.PenWidth
        [System.Security.SecuritySafeCritical]
        internal static void SetPenWidth<T0>(T0 target, global::System.Int32 value, int key, int salt) where T0 : global::Nevron.UI.WinForm.Controls.NStrokeInfo
        {
            target.PenWidth = value;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonApps
    {
        // beeUI.beeDockContainerItem.ImageIndex
        [System.Security.SecuritySafeCritical]
        internal static global::System.Int32 GetImageIndex<T0>(T0 target, int key, int salt) where T0 : global::beeUI.beeDockContainerItem
        {
            return target.ImageIndex;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyCharts
    {
        // galdaLio.OptionEvaluatorInput.Step
        [System.Security.SecuritySafeCritical]
        internal static void SetStep<T0>(T0 target, global::System.Double value, int key, int salt) where T0 : global::galdaLio.OptionEvaluatorInput
        {
            target.Step = value;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyGridAnalysis
    {
        // velroLio.TPOChart.Title
        [System.Security.SecuritySafeCritical]
        internal static global::System.String GetTitle<T0>(T0 target, int key, int salt) where T0 : global::velroLio.TPOChart
        {
            return target.Title;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        // IxroLio.Chain.Controls.WhatIfSettings.PriceIncrement
        [System.Security.SecuritySafeCritical]
        internal static global::System.Double GetPriceIncrement<T0>(T0 target, int key, int salt) where T0 : global::IxroLio.Chain.Controls.WhatIfSettings
        {
            return target.PriceIncrement;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyTrades
    {
        // velroLio.TPOOptions.ValueAreaVolumeColor
        [System.Security.SecuritySafeCritical]
        internal static global::System.Drawing.Color GetValueAreaVolumeColor<T0>(T0 target, int key, int salt) where T0 : global::velroLio.TPOOptions
        {
            return target.ValueAreaVolumeColor;
        }

        // galdaLio.Strategies.PayoffChartTemplate.FixedAnalysisDate
        [System.Security.SecuritySafeCritical]
        internal static global::System.DateTime GetFixedAnalysisDate<T0>(T0 target, int key, int salt) where T0 : global::galdaLio.Strategies.PayoffChartTemplate
        {
            return target.FixedAnalysisDate;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyVolatilityIndex
    {
        // DevComponents.DotNetBar.ItemContainer.TitleStyle
        [System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.ElementStyle GetTitleStyle<T0>(T0 target, int key, int salt) where T0 : global::DevComponents.DotNetBar.ItemContainer
        {
            return target.TitleStyle;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonIcebergStrategyVolatilityRealTimeImplied
    {
        // DevComponents.DotNetBar.Bar.CanDockTop
        [System.Security.SecuritySafeCritical]
        internal static void SetCanDockTop<T0>(T0 target, global::System.Boolean value, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar
        {
            target.CanDockTop = value;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonOverSpreadWatchlist
    {
        // DevComponents.DotNetBar.ProgressBarItem.TextVisible
        [System.Security.SecuritySafeCritical]
        internal static void SetTextVisible<T0>(T0 target, global::System.Boolean value, int key, int salt) where T0 : global::DevComponents.DotNetBar.ProgressBarItem
        {
            target.TextVisible = value;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonTools
    {
        // IxroLio.Chain.Controls.WhatIfSettings.VolatilityChange
        [System.Security.SecuritySafeCritical]
        internal static global::System.Double GetVolatilityChange<T0>(T0 target, int key, int salt) where T0 : global::IxroLio.Chain.Controls.WhatIfSettings
        {
            return target.VolatilityChange;
        }

        // DevComponents.DotNetBar.RibbonControl.CaptionVisible
        [System.Security.SecuritySafeCritical]
        internal static void SetCaptionVisible<T0>(T0 target, global::System.Boolean value, int key, int salt) where T0 : global::DevComponents.DotNetBar.RibbonControl
        {
            target.CaptionVisible = value;
        }

    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal partial class RibbonWatchlist
    {
        // IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.Title
        [System.Security.SecuritySafeCritical]
        internal static global::System.String GetTitle<T0>(T0 target, int key, int salt) where T0 : global::IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison
        {
            return target.Title;
        }

    }
}

namespace brameDor.Resources.UserControls
{
    internal partial class ctlWelcome
    {
        // DevComponents.DotNetBar.Bar.GrabHandleStyle
        [System.Security.SecuritySafeCritical]
        internal static void SetGrabHandleStyle<T0>(T0 target, global::DevComponents.DotNetBar.eGrabHandleStyle value, int key, int salt) where T0 : global::DevComponents.DotNetBar.Bar
        {
            target.GrabHandleStyle = value;
        }

        // DevComponents.DotNetBar.LabelItem.SymbolSize
        [System.Security.SecuritySafeCritical]
        internal static void SetSymbolSize<T0>(T0 target, global::System.Single value, int key, int salt) where T0 : global::DevComponents.DotNetBar.LabelItem
        {
            target.SymbolSize = value;
        }

    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class chartBacktest
    {
        // DevComponents.DotNetBar.RibbonControl.TabGroupHeight
        [System.Security.SecuritySafeCritical]
        internal static void SetTabGroupHeight<T0>(T0 target, global::System.Int32 value, int key, int salt) where T0 : global::DevComponents.DotNetBar.RibbonControl
        {
            target.TabGroupHeight = value;
        }

    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal partial class frmStrategySettings
    {
        // PrinoTec.EasyScript.AlertIdentification.ScriptName
        [System.Security.SecuritySafeCritical]
        internal static global::System.String GetScriptName<T0>(T0 target, int key, int salt) where T0 : global::PrinoTec.EasyScript.AlertIdentification
        {
            return target.ScriptName;
        }

        // IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.IgnoreMarketSessions
        [System.Security.SecuritySafeCritical]
        internal static global::System.Boolean GetIgnoreMarketSessions<T0>(T0 target, int key, int salt) where T0 : global::IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison
        {
            return target.IgnoreMarketSessions;
        }

    }
}
