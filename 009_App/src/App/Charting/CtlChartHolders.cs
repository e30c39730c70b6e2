// Control and value holders that the chart dialogs name as nested classes of other classes (the
// obfuscator moved them there; no file held them). Written from the fields their users read and
// set, nothing more.

namespace App.Charting
{
    // App.ChartSettings' OptimizeParameterForm names it through a using alias (010 holds an App.ChartSettings.SelectChartGroupForm).
    internal sealed partial class SelectChartGroupForm
    {
        /// <summary>The controls OptimizeParameterForm lays out.</summary>
        internal sealed class ControlHolder
        {
            internal System.Windows.Forms.Label symbolLabel;

            internal System.Windows.Forms.Label labelCaption;

            internal DevComponents.DotNetBar.ButtonX okButton;

            internal beeUI.beeTableLayoutPanel tablePanel;

            internal DevComponents.DotNetBar.RibbonControl ribbon;
        }
    }
}

namespace miraFen.Forms
{
    public partial class FormOpenPositionSettings
    {
        /// <summary>The price style list of ChartSettingsPanel2.</summary>
        internal sealed class ComboSelectionControls
        {
            internal DevComponents.DotNetBar.Controls.ComboBoxEx comboBox;

            internal System.ComponentModel.IContainer components;
        }
    }
}

namespace miraFen.Resources
{
    internal static partial class CtlPriceStyleCandlesFootprint
    {
        /// <summary>The controls of FootprintSettingsPanel.</summary>
        internal sealed class ControlSet
        {
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboList;

            internal DevComponents.DotNetBar.Controls.CheckBoxX ApplyCheckBox;

            internal DevComponents.DotNetBar.Controls.CheckBoxX ShowCheckBox;

            internal beeUI.beeTableLayoutPanel LayoutPanel;
        }

        /// <summary>The edited parameters and controls of TpoReferenceLinesForm.</summary>
        internal sealed class TpoControls
        {
            internal StockChartDX.TPOParameters TpoParameters;

            internal DevComponents.DotNetBar.Controls.CheckBoxX ToggleBox;

            internal System.Windows.Forms.Label HeaderLabel;
        }
    }

    internal static partial class frmOptimizeParameter
    {
        /// <summary>The option controls of OptimizeParameterForm2.</summary>
        internal sealed class OptionControls
        {
            internal DevComponents.Editors.IntegerInput NumberInput;

            internal DevComponents.DotNetBar.Controls.CheckBoxX FirstCheckBox;

            internal DevComponents.DotNetBar.Controls.CheckBoxX SecondCheckBox;

            internal DevComponents.DotNetBar.ColorPickerButton FirstColorButton;

            internal DevComponents.DotNetBar.ColorPickerButton SecondColorButton;

            internal beeUI.beeTableLayoutPanel LayoutPanel;

            internal System.Windows.Forms.Label LabelFirst;

            internal System.Windows.Forms.Label LabelSecond;

            internal System.Windows.Forms.Label LabelThird;

            internal System.Windows.Forms.Label LabelFourth;

            internal DevComponents.Editors.ComboItem ValueCombo;
        }
    }
}

namespace App.Charting
{
    internal sealed partial class ChartSettingsControl2
    {
        /// <summary>The tab strip of PriceStyleForm, its TPO editor and the TPO parameters shown.</summary>
        internal sealed class SettingsTabs
        {
            internal TpoPriceStyleEditor Ⴓ;

            internal DevComponents.DotNetBar.SuperTabControlPanel Ⴈ;

            internal DevComponents.DotNetBar.SuperTabControl Ⴃ;

            internal StockChartDX.TPOParameters Ⴐ;

            internal DevComponents.DotNetBar.SuperTabItem Ⴍ;

            internal DevComponents.DotNetBar.SuperTabItem Ⴀ;
        }
    }

    internal sealed partial class HeikinAshiStyleEditor
    {
        /// <summary>The text a TextWrapper carries.</summary>
        internal sealed class TextHolder
        {
            internal string StoredText;
        }
    }

    internal sealed partial class LastPriceLineSettingsForm
    {
        /// <summary>The overlay kind VolumeOverlayPanel reports.</summary>
        internal sealed class VolumeOverlayHolder
        {
            internal StockChartDX.VolumeOverlay Overlay;
        }
    }
}

namespace App.Charting
{
    internal partial class IntrabarsVolumeEditor
    {
        /// <summary>
        /// StrategyRunner's engine fields (StrategyRunner.cs declares its engine as this type). A
        /// struct: the runner's constructor writes its fields without creating it. The pieces of
        /// StrategyRunner name the position, the last trade and the orders' data feed under several
        /// names; they are pointed at Position, LastTrade and DataFeed.
        /// </summary>
        internal struct BacktestState
        {
            internal string symbol;

            internal string name;

            internal calneVo.ThreadSafeObject<System.DateTime> lastUpdate;

            internal calneVo.ThreadSafeObject<PrinoTec.EasyScript.SignalType> signalType;

            internal calneVo.ThreadSafeObject<string> status;

            internal calneVo.ThreadSafeDouble Position;

            internal PrinoTec.EasyScript.Trade LastTrade;

            internal System.Collections.Generic.List<PrinoTec.EasyScript.Trade> Trades;

            internal string SellScript;

            internal string ExitShortScript;

            internal DataFeed.IDataFeed DataFeed;

            internal System.EventHandler<PrinoTec.EasyScript.BacktestErrorArgs> errorHandler;
        }
    }

    /// <summary>
    /// The signal a strategy run hands on: its trade, the bar it stands on and that bar's index
    /// (StrategyRunner builds it in BuildTradeSnapshot and copies it per order; the proxy half of
    /// the class is in CtlChartProxies.cs). Active is read by PublishTradeSignal and set nowhere.
    /// </summary>
    internal partial class TradeState
    {
        internal PrinoTec.EasyScript.Trade Trade;

        internal DataFeed.BarInterface Bar;

        internal int Index;

        internal bool Active;

        internal TradeState()
        {
        }

        /// <summary>A copy whose trade can be changed without touching the original's.</summary>
        internal TradeState(TradeState other)
        {
            Trade = other.Trade == null ? null : new PrinoTec.EasyScript.Trade(other.Trade);
            Bar = other.Bar;
            Index = other.Index;
            Active = other.Active;
        }
    }
}

namespace ChartDialogs
{
    // No file holds a PointAndFigureSettingsForm of this namespace: SidebarPanel keeps its layout containers in this
    // holder, a struct (its field is never created; InitializeComponent writes the members in place).
    internal sealed partial class PointAndFigureSettingsForm
    {
        internal struct FormLayoutPanels
        {
            internal beeUI.beeTableLayoutPanel Ⴐ;
            internal DevComponents.DotNetBar.Controls.GroupPanel Ⴀ;
            internal beeUI.beeTableLayoutPanel Ⴄ;
            internal System.Windows.Forms.Label Ⴓ;
        }
    }
}

namespace App.ChartSettings
{
    // The price-style dialog's controls and state (EditDataForm, "frmEditData").
    internal sealed partial class EditDataForm
    {
        internal sealed class EditDataControls
        {
            internal System.ComponentModel.IContainer components;
            internal miraFen.ctlChart chart;
            internal App.Charting.PriceStyleEditor settingsPanel;
            internal beeUI.beeTableLayoutPanel tableLayoutPanel1;
            internal DevComponents.DotNetBar.ButtonX buttonCancel;
            internal DevComponents.DotNetBar.ButtonX buttonApply;
        }
    }
}
