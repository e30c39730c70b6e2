/*
 * Builds option-evaluator inputs from the latest expiry on a portfolio or strategy worksheet,
 * shows one of two groups of ribbon panels depending on a combo selection, and copies evaluator
 * bounds into the ribbon's numeric and date inputs. Both Build methods pick the latest expiry,
 * fall back to thirty days after today when that expiry is unusable, and then pass it to
 * CreateEvaluatorInput. HandlePortfolioChanged drives the flow: it loads the inputs for the
 * worksheet, builds one evaluator input per combo selection and hands each to the UI thread. The
 * small holder classes bundle an owner with an input or portfolio so a parameterless method can
 * apply them.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

using brameDor;
using brameDor.Resources.Forms.Ribbon;
using IxroLio.Portfolio;
using IxroLio.Strategy.Controls;
using galdaLio;
using beeUI;
using DataFeed;
using brameDor.Resources.Forms;
using IxroLio.UI;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class StatusPanel
        {
            /// <summary>
            /// Function to create OE for portfolios
            /// </summary>
            public static OptionEvaluatorInput BuildExpiryInput(int workModel, ctlIxroLioPortfolio worksheet)
            {
                // Returns null, not an input, when there is no worksheet or no context is attached
                // to it, and callers skip binding on null.
                if (worksheet == null || DataManagerExt.GetContext<ctlIxroLioPortfolio>(worksheet) == null)
                    return null;

                DateTime today = DateTime.Today;
                // Sorting ascending and taking the last element gives the latest expiry, and an
                // empty list yields default(DateTime), which equals DateTime.MinValue.
                DateTime loMax = DataManagerExt.GetContext<ctlIxroLioPortfolio>(worksheet).Expiries.OrderBy(x => x).LastOrDefault();

                // Missing, sentinel or already-passed expiries are replaced with a 30-day horizon,
                // so an input built today never has a horizon in the past, and an expiry equal to
                // today also counts as passed.
                if (loMax == DateTime.MinValue || loMax == DateTime.MaxValue || loMax <= today)
                    loMax = today.AddDays(30.0);

                return CreateEvaluatorInput(workModel, loMax);
            }

            public static OptionEvaluatorInput BuildStrategyExpiryInput(int workModel, ctlStrategy worksheet)
            {
                // Unlike the portfolio version, this guards a null or empty expiry list
                // explicitly, although the MinValue fallback below would also cover an empty list.
                if (worksheet == null || DataManagerExt.GetContext<AbstractPartControl>(worksheet) == null || DataManagerExt.GetContext<AbstractPartControl>(worksheet).Expiries == null || DataManagerExt.GetContext<AbstractPartControl>(worksheet).Expiries.Count < 1)
                    return null;
                DateTime today = DateTime.Today;
                // Strategy expiries are objects, so the Expiry dates are projected out before the
                // latest is taken.
                DateTime loMax = DataManagerExt.GetContext<AbstractPartControl>(worksheet).Expiries.Select(x => x.Expiry).OrderBy(x => x).LastOrDefault();

                if (loMax == DateTime.MinValue || loMax == DateTime.MaxValue || loMax <= today)
                    loMax = today.AddDays(30.0);
                return CreateEvaluatorInput(workModel, loMax);
            }

            public void ApplyCallPanelVisibility()
            {
                // All six items must exist, or nothing is toggled, which avoids a half-applied
                // layout.
                if (FirstComboItem == null || ChartContainer == null || OptionsContainer == null || FifthPanelItem == null || DateContainer == null || RibbonTab == null)
                    return;

                // Selection 1 shows the fifth panel and date container and hides the chart and
                // options containers; any other index, including -1 for no selection, shows the
                // reverse set.
                if (FirstComboItem.SelectedIndex == 1)
                {
                    FifthPanelItem.Visible = DateContainer.Visible = true;
                    ChartContainer.Visible = OptionsContainer.Visible = false;
                }
                else
                {
                    FifthPanelItem.Visible = DateContainer.Visible = false;
                    ChartContainer.Visible = OptionsContainer.Visible = true;
                }
                // Refreshing the tab makes the ribbon redraw after the visibility changes.
                RibbonTab.Refresh();
            }

            public void ApplyPutPanelVisibility()
            {
                if (ScaleCombo == null || ThirdPanelItem == null || FourthPanelItem == null || MeasureContainer == null || EighthPanelItem == null || RibbonTab == null)
                    return;

                // Same two-way switch as the call panel, keyed on the scale combo: index 1 shows
                // the measure and eighth items, and anything else shows the third and fourth.
                if (ScaleCombo.SelectedIndex == 1)
                {
                    MeasureContainer.Visible = EighthPanelItem.Visible = true;
                    ThirdPanelItem.Visible = FourthPanelItem.Visible = false;
                }
                else
                {
                    MeasureContainer.Visible = EighthPanelItem.Visible = false;
                    ThirdPanelItem.Visible = FourthPanelItem.Visible = true;
                }
                RibbonTab.Refresh();
            }

            private sealed class PortfolioRefreshClosure
            {
                public StatusPanel Owner;
                public ctlIxroLioPortfolio Portfolio;

                /// <summary>
                /// Saves the settings of the stored portfolio through its owner, and both fields
                /// must be set before this is called.
                /// </summary>
                internal void RefreshOwner()
                {
                    Owner.SavePortfolioSettings(Portfolio);
                }
            }

            private sealed class ColumnSet
            {
                public OptionEvaluatorInput Input;
                public PortfolioRefreshClosure PortfolioClosure;

                internal void ApplyDoubleBindings()
                {
                    // Minimum and Maximum are used both as plain numbers and as OLE Automation
                    // dates: days counted from that epoch, with the fractional part as the time of
                    // day.
                    PortfolioClosure.Owner.ValueInput.Value = Input.Minimum;
                    PortfolioClosure.Owner.StepInput.Value = Input.Step;
                    PortfolioClosure.Owner.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
                    PortfolioClosure.Owner.EndDateInput.Value = DateTime.FromOADate(Input.Maximum);
                }
            }

            private sealed class DateBindingClosure
            {
                public OptionEvaluatorInput Input;
                public PortfolioRefreshClosure PortfolioClosure;

                internal void ApplyDateBindings()
                {
                    // Requires Input, PortfolioClosure and its Owner to be non-null, since each is
                    // dereferenced without a check.
                    PortfolioClosure.Owner.MinimumInput.Value = Input.Minimum;
                    PortfolioClosure.Owner.MaximumInput.Value = Input.Maximum;
                    PortfolioClosure.Owner.MinimumDateInput.Value = DateTime.FromOADate(Input.Minimum);
                    PortfolioClosure.Owner.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
                }
            }
        }

        internal sealed partial class AccountMenu2
        {
            /// <summary>
            /// Owner is the form whose Invoke and BeginInvoke move binding work onto the UI thread,
            /// and the remaining fields are the ribbon items and inputs that work updates.
            /// </summary>
            public MainRibbonForm Owner;
            public RibbonTabItem OptionsTab;
            public ComboBoxItem FirstCombo;
            public ComboBoxItem SecondCombo;
            public beeDoubleInput StartInput;
            public beeDoubleInput EndInput;
            public beeDoubleInput ResultInput;
            public beeDoubleInput LimitInput;
            public beeDoubleInput MaximumInput;
            public beeDoubleInput StepInput;
            public DateTimeInput FirstDateInput;
            public DateTimeInput MinDateInput;
            public DateTimeInput ThirdDateInput;
            public DateTimeInput FourthDateInput;
            public ControlContainerItem FirstActionItem;
            public ControlContainerItem PanelBItem;
            public ControlContainerItem PanelCItem;
            public ControlContainerItem FourthActionItem;
            public ControlContainerItem FifthActionItem;
            public ControlContainerItem PanelFItem;
            public ControlContainerItem PanelGItem;
            public ControlContainerItem EighthActionItem;

            public void HandlePortfolioChanged(ctlIxroLioPortfolio worksheet)
            {
                // Stops before calling Invoke, because marshalling onto a form that is disposed or
                // being disposed throws.
                if (worksheet == null || Owner == null || Owner.IsDisposed || Owner.Disposing)
                    return;

                LoadInputs(worksheet);

                InvokeRefreshClosure first = new InvokeRefreshClosure();
                first.Owner = this;
                // The first combo's selected index is passed as the work model.
                first.Input = StatusPanel.BuildExpiryInput(FirstCombo.SelectedIndex, worksheet);
                // Invoke blocks until the UI thread has run this binding, so it finishes before
                // the second input is queued.
                if (first.Input != null)
                    Owner.Invoke(new MethodInvoker(first.Bind));

                InvokeBindClosure second = new InvokeBindClosure();
                second.Owner = this;
                second.Input = StatusPanel.BuildExpiryInput(SecondCombo.SelectedIndex, worksheet);
                // BeginInvoke only queues the second binding and returns at once, so it runs
                // later, after the current UI message completes.
                if (second.Input != null)
                    Owner.BeginInvoke(new MethodInvoker(second.Bind));
            }
        }
    }
}
