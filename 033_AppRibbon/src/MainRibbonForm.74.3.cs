/*
 * Drives input controls on the main ribbon form. ControlEnabler turns a group of numeric inputs,
 * their labels and two date inputs on or off together, and moves keyboard focus among them.
 * HedgingChartControls holds ribbon items for a strategy tab and passes a strategy control on to
 * PopulateHedgingCharts. Every control reference is null-checked before use, so each method still
 * works when some of these controls are absent.
 */
using System.Windows.Forms;
using IxroLio;
using IxroLio.Workflow.Core.Objects;
using Nevron.Chart;
using calneVo;
using DataFeed;
using beeUI;
using brameDor.Resources.UserControls;
using TradingRoom;
using miraFen;
using brameDor.Properties;
using IxroLio.Search.Engine;
using fioFinancialData;
using lorreRia;
using lorreRia.Interface;
using IBApi;
using TradingPlatform.Windows.Utility;
using IxroLio.Portfolio.Objects;
using StockChartX;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class ControlEnabler
        {
            /// <summary>
            /// Sets Enabled to p on the three numeric inputs, their three labels and both date
            /// inputs, one by one. A control that is null is skipped, so the call works when only
            /// some of these controls exist.
            /// </summary>
            public void SetEnabledState(bool p)
            {
                if (FirstDoubleInput != null)
                {
                    FirstDoubleInput.Enabled = p;
                }
                if (MaximumInput != null)
                {
                    MaximumInput.Enabled = p;
                }
                if (StepInput != null)
                {
                    StepInput.Enabled = p;
                }
                if (FirstLabel != null)
                {
                    FirstLabel.Enabled = p;
                }
                if (MaximumLabel != null)
                {
                    MaximumLabel.Enabled = p;
                }
                if (StepLabel != null)
                {
                    StepLabel.Enabled = p;
                }
                if (StartDateInput != null)
                {
                    StartDateInput.Enabled = p;
                }
                if (EndDateInput != null)
                {
                    EndDateInput.Enabled = p;
                }
            }

            /// <summary>
            /// Focuses FirstDoubleInput and then StartDateInput, each only when it is not null. The
            /// date input's Focus call comes second.
            /// </summary>
            public void FocusStartDate()
            {
                beeDoubleInput num = FirstDoubleInput;
                if (num != null)
                {
                    num.Focus();
                }
                DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput = StartDateInput;
                if (dateTimeInput != null)
                {
                    ((Control)dateTimeInput).Focus();
                }
            }

            /// <summary>
            /// Moves focus to StepInput when it exists. No other control is touched.
            /// </summary>
            public void ProcessThirdInput()
            {
                beeDoubleInput num = StepInput;
                if (num != null)
                {
                    num.Focus();
                }
            }
        }

        internal sealed partial class HedgingChartControls
        {
            /// <summary>
            /// The strategy tab, the order button and five combo boxes are exposed as public
            /// fields; one combo box is named for options.
            /// </summary>
            public DevComponents.DotNetBar.RibbonTabItem StrategyTab;
            public DevComponents.DotNetBar.ButtonItem OrderButton;
            public DevComponents.DotNetBar.ComboBoxItem FirstStrategyCombo;
            public DevComponents.DotNetBar.ComboBoxItem SecondStrategyCombo;
            public DevComponents.DotNetBar.ComboBoxItem OptionCombo;
            public DevComponents.DotNetBar.ComboBoxItem FourthStrategyCombo;
            public DevComponents.DotNetBar.ComboBoxItem FifthStrategyCombo;

            /// <summary>
            /// A null strategy control is ignored. Any other is handed to PopulateHedgingCharts.
            /// </summary>
            public void ApplyStrategyControl(IxroLio.Strategy.Controls.ctlStrategy p)
            {
                if (p != null)
                {
                    PopulateHedgingCharts(p);
                }
            }
        }
    }
}
