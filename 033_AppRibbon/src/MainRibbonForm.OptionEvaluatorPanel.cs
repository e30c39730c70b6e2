/*
 * Creates the option evaluator panel and turns user choices into OptionEvaluatorInput values, each
 * holding one parameter type with a minimum and maximum. CreateOptionEvaluatorPanel builds the
 * control, hands it to a SelectionContext that receives its Load and selection events, and docks
 * it. HandleEvaluatorSelection passes a selection to a DataSelectionInputBuilder, and the
 * builder's BuildInputs runs later through BeginInvoke. The three Build methods map combo index 0
 * to 3 onto underlying price, analysis date, volatility and risk-free rate, and
 * UpdateEvaluatorInput does the same from the AlertView controls before it assigns Chart2D_Input.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Tools;
using elbeRen;
using galdaLio.Analysis;
using beeUI;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Without p, a parameterless evaluator is built; with p, a and b default to 2 when null.
        /// </summary>
        private void CreateOptionEvaluatorPanel(OptionCalc p = null, int? a = null, int? b = null)
        {
            SelectionContext x = new SelectionContext();
            x.Owner = this;
            x.Evaluator = null;
            if ((p != null))
            {
                ctlOptionEvaluator evaluator = new ctlOptionEvaluator(p, a.GetValueOrDefault(2), b.GetValueOrDefault(2));
                evaluator.Dock = DockStyle.Fill;
                x.Evaluator = evaluator;
            }
            else
            {
                ctlOptionEvaluator evaluator = new ctlOptionEvaluator();
                evaluator.Dock = DockStyle.Fill;
                x.Evaluator = evaluator;
            }
            
            // The handlers are attached after either branch has set x.Evaluator, so both
            // constructors get the same wiring, and x stays reachable through these delegates.
            x.Evaluator.Load += new EventHandler(x.HandleLoad);
            x.Evaluator.OnSelectionChanged += new EventHandler<DataSelectionItem>(x.HandleSelectionChanged);
            this.CreateDockContainer(x.Evaluator, RibbonIcebergOptionsEvaluator2D.TextSeven(), PanelKind.OptionEvaluator, Guid.Empty);
        }
        
        /// <summary>
        /// Exits early when there is no evaluator or the first readiness check passes; otherwise
        /// the inputs are built only if the second check fails.
        /// </summary>
        private void HandleEvaluatorSelection(IxroLio.Tools.ctlOptionEvaluator p, IxroLio.Tools.DataSelectionItem a)
        {
            DataSelectionInputBuilder x = new DataSelectionInputBuilder();
            x.Owner = this;
            x.Selection = a;
            x.Evaluator = p;
            if ((x.Evaluator == null))
            {
                return;
            }
            
            if (TradingSettingsPanel.IsControlReady<Control>(x.Evaluator, 722, 719))
            {
                return;
            }
            
            if (!TradingSettingsPanel.IsControlReady<Control>(x.Evaluator, 52, 40))
            {
                // BeginInvoke queues BuildInputs on the form's message loop, so it runs after the
                // current event handler returns and not inside it.
                this.BeginInvoke(new MethodInvoker(x.BuildInputs));
            }
        }
        
        /// <summary>
        /// Derives a default range from the evaluator's current values, keyed by p in the same 0 to
        /// 3 order as the combo boxes; any other p, or a null evaluator, yields null.
        /// </summary>
        private static OptionEvaluatorInput BuildEvaluatorInput(int p, IxroLio.Tools.ctlOptionEvaluator a)
        {
            if ((a == null))
            {
                return null;
            }
            
            galdaLio.Analysis.InputParameterType inputParameter;
            double _Minimum;
            double _Maximum;
            switch (p)
            {
                case 0:
                    inputParameter = InputParameterType.UnderlyingPrice;
                    // Spans 90% to 110% of the value read, rounded to 5 places: a price of 100
                    // gives 90 to 110.
                    _Minimum = Math.Round(brameDor.Resources.Forms.Common.ReadOptionEvaluatorValue(a, '/', 123) * 0.9d, 5);
                    _Maximum = Math.Round(brameDor.Resources.Forms.Common.ReadOptionEvaluatorValue(a, '\u0316', 834) * 1.1d, 5);
                    break;
                case 1:
                    inputParameter = InputParameterType.AnalisysDate;
                    _Minimum = ctlSidebarStrategy.GetAnalysisDate(a, '\u0234', '\u025D');
                    _Maximum = brameDor.Resources.Forms.Common.ReadOptionEvaluatorValue(a, '\u03BD', 1006);
                    break;
                case 2:
                    inputParameter = InputParameterType.Volatility;
                    // Halves and multiplies by 1.5, rounded to 2 places: a volatility of 0.2 gives
                    // 0.1 to 0.3.
                    _Minimum = Math.Round(ProgressPanel.GetVolatility(a, '\u0165', 350) * 0.5d, 2);
                    _Maximum = Math.Round(ProgressPanel.GetVolatility(a, 'A', 122) * 1.5d, 2);
                    break;
                case 3:
                    inputParameter = InputParameterType.RiskFreeRate;
                    // RiskFreeRate is cast to double before scaling: a rate of 5 gives 2.5 to 7.5.
                    _Minimum = Math.Round(((double)(a.RiskFreeRate) * 0.5d), 2);
                    _Maximum = Math.Round(((double)(a.RiskFreeRate) * 1.5d), 2);
                    break;
                default:
                    return null;
            }
            
            return new OptionEvaluatorInput() { InputParameter = inputParameter, Minimum = _Minimum, Maximum = _Maximum };
        }
        
        /// <summary>
        /// Any null control makes the method return null. Numeric bounds are read first and stay in
        /// place for every numeric parameter type.
        /// </summary>
        private static OptionEvaluatorInput BuildEvaluatorInputFromControls(DevComponents.DotNetBar.ComboBoxItem p, beeDoubleInput a, beeDoubleInput b, DevComponents.Editors.DateTimeAdv.DateTimeInput c, DevComponents.Editors.DateTimeAdv.DateTimeInput d)
        {
            if (p == null || a == null || b == null || c == null || d == null)
            {
                return null;
            }
            
            OptionEvaluatorInput x = new OptionEvaluatorInput();
            // The casts to DoubleInput require each beeDoubleInput to be a DoubleInput at runtime.
            x.Minimum = ((DoubleInput)a).Value;
            x.Maximum = ((DoubleInput)b).Value;
            switch (p.SelectedIndex)
            {
                case 0:
                    x.InputParameter = InputParameterType.UnderlyingPrice;
                    break;
                case 1:
                    x.InputParameter = InputParameterType.AnalisysDate;
                    // For the date case the numeric bounds are replaced by the date pickers'
                    // values as OLE Automation dates, and .Date drops the time, so noon on a day
                    // gives a whole number.
                    x.Minimum = c.Value.Date.ToOADate();
                    x.Maximum = d.Value.Date.ToOADate();
                    break;
                case 2:
                    x.InputParameter = InputParameterType.Volatility;
                    break;
                case 3:
                    x.InputParameter = InputParameterType.RiskFreeRate;
                    break;
                default:
                    // A SelectedIndex outside 0 to 3, including -1 when nothing is selected,
                    // discards the partly filled input.
                    return null;
            }
            
            return x;
        }
        
        /// <summary>
        /// Works like BuildEvaluatorInputFromControls, but also reads a step value from c before
        /// the parameter type is chosen.
        /// </summary>
        private static OptionEvaluatorInput BuildEvaluatorInputFromEditors(DevComponents.DotNetBar.ComboBoxItem p, beeDoubleInput a, beeDoubleInput b, beeDoubleInput c, DateTimeInput d, DateTimeInput e)
        {
            if (p == null || a == null || b == null || c == null || d == null || e == null)
            {
                return null;
            }
            
            OptionEvaluatorInput x = new OptionEvaluatorInput();
            x.Minimum = ((DoubleInput)a).Value;
            x.Maximum = ((DoubleInput)b).Value;
            // The step is set even when the later switch takes its default branch and the object
            // is thrown away.
            RibbonIcebergStrategyCharts.SetStep(x, ((DoubleInput)c).Value, 459, 407);
            switch (p.SelectedIndex)
            {
                case 0:
                    x.InputParameter = InputParameterType.UnderlyingPrice;
                    break;
                case 1:
                    x.InputParameter = InputParameterType.AnalisysDate;
                    x.Minimum = d.Value.Date.ToOADate();
                    x.Maximum = e.Value.Date.ToOADate();
                    break;
                case 2:
                    x.InputParameter = InputParameterType.Volatility;
                    break;
                case 3:
                    x.InputParameter = InputParameterType.RiskFreeRate;
                    break;
                default:
                    return null;
            }
            
            return x;
        }
        
        /// <summary>
        /// Leaves Chart2D_Input unchanged on a null control, when either readiness check passes, or
        /// when no parameter type is selected.
        /// </summary>
        private void UpdateEvaluatorInput(IxroLio.Tools.ctlOptionEvaluator p)
        {
            if ((p == null))
            {
                return;
            }
            
            if (TradingSettingsPanel.IsControlReady<Control>(p, 289, 316))
            {
                return;
            }
            
            if (TradingSettingsPanel.IsControlReady<Control>(p, 842, 854))
            {
                return;
            }
            
            OptionEvaluatorInput x = new OptionEvaluatorInput();
            switch (this.AlertView.StyleCombo.SelectedIndex)
            {
                case 0:
                    x.InputParameter = InputParameterType.UnderlyingPrice;
                    break;
                case 1:
                    x.InputParameter = InputParameterType.AnalisysDate;
                    break;
                case 2:
                    x.InputParameter = InputParameterType.Volatility;
                    break;
                case 3:
                    x.InputParameter = InputParameterType.RiskFreeRate;
                    break;
                default:
                    return;
            }
            
            // Only the date type reads the date pickers; every other type uses the two numeric
            // inputs.
            if (x.InputParameter != InputParameterType.AnalisysDate)
            {
                x.Minimum = ((DoubleInput)this.AlertView.ValueInput).Value;
                x.Maximum = ((DoubleInput)this.AlertView.MaximumInput).Value;
            }
            else
            {
                // Unlike the Build methods, this keeps the time of day as the fractional part of
                // the OLE date.
                x.Minimum = this.AlertView.MinimumDateInput.Value.ToOADate();
                x.Maximum = this.AlertView.MaximumDateInput.Value.ToOADate();
                // A value below 1, such as the 0 that DateTime.MinValue converts to, is replaced
                // by the current time, so the date range never starts at the OLE base date.
                if (x.Minimum < 1d)
                {
                    x.Minimum = DateTime.Now.ToOADate();
                }
            }
            
            // Only the minimum is corrected. The maximum is passed on as read, even if it is now
            // earlier than the minimum.
            p.Chart2D_Input = x;
        }
    }
}
