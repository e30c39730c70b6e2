/*
 * Holds, as public fields, the ribbon controls of one action panel group on the main form: a chart
 * tab, period and view-mode combo boxes, numeric and date inputs, container items and three chart
 * buttons. The group has no logic of its own. Each field is a reference type, so it stays null
 * until assigned, and any code that reads one needs it set first.
 */
using DevComponents.DotNetBar;
using beeUI;

namespace App.Ribbon
{
    partial class MainRibbonForm
    {
        internal sealed partial class ActionPanelGroup
        {
            public RibbonTabItem ChartTab;
            public ComboBoxItem FirstPeriodCombo;
            public ComboBoxItem SecondPeriodCombo;

            public ComboBoxItem ViewModeCombo;
            /// <summary>
            /// Numeric inputs share the beeDoubleInput type; capInput and floorInput are lowercase,
            /// so search for them exactly as spelled.
            /// </summary>
            public beeDoubleInput ThresholdInput;
            public beeDoubleInput SpreadInput;
            public beeDoubleInput LowerBoundInput;
            public beeDoubleInput UpperBoundInput;
            public beeDoubleInput capInput;
            public beeDoubleInput floorInput;
            /// <summary>
            /// Date pickers come from the DotNetBar editors namespace, written out in full here;
            /// toDateInput and lastDateInput are lowercase as well.
            /// </summary>
            public DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;
            public DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;
            public DevComponents.Editors.DateTimeAdv.DateTimeInput ExpiryDateInput;
            public DevComponents.Editors.DateTimeAdv.DateTimeInput MaxDateInput;
            public DevComponents.Editors.DateTimeAdv.DateTimeInput toDateInput;
            public DevComponents.Editors.DateTimeAdv.DateTimeInput lastDateInput;
            /// <summary>
            /// A ControlContainerItem hosts an ordinary control inside the ribbon, so setting its
            /// Visible shows or hides that whole block at once.
            /// </summary>
            public ControlContainerItem OrderPanel;
            public ControlContainerItem TradePanel;
            public ControlContainerItem SignalPanel;
            public ControlContainerItem SpreadPanel;
            public ControlContainerItem StrikePanel;
            public ControlContainerItem ExpiryPanel;
            public ControlContainerItem OptionsPanel;
            public ControlContainerItem PricePanel;
            public ControlContainerItem ChartPanel;

            public ControlContainerItem ChartPanel2;
            public ControlContainerItem ReversePanel;
            public ControlContainerItem ColumnPanel;
            public ButtonItem FirstChartButton;
            public ButtonItem SecondChartButton;
            public ButtonItem ThirdChartButton;
        }
    }
}
