/*
 * Creates quick alerts for the option positions in the current strategy whose reference value sits
 * on the far side of the underlying's last price. HandleAlertRequest is an event handler that
 * first checks for a strategy context, its options, its underlying and a workflow extension with a
 * quick-alert store, and returns quietly if any of these is missing. For each qualifying call or
 * put it fills a workflow item from ResolveWorkflowItem with a condition comparing the
 * underlying's last price to the option's strike, and stores it in the shared QuickAlerts
 * collection. Grid rows are reloaded once at the end, and only if something was stored.
 */
using System;
using galdaLio;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using galdaLio.Options;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : IxroLio.UI.AbstractPartControl
    {
        #region class AlertGridPanel

        internal sealed partial class AlertGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            public void HandleAlertRequest(object m, EventArgs n)
            {
                if (strategyContext == null) return;
                if (strategyContext.Options == null) return;

                var mUnderlying = CastHelper.GetUnderlying(strategyContext, 691, 666);
                if (mUnderlying == null) return;

                var mWorkflowExtension =
                    RenameDialog2.FindStrategyExtension(strategyContext, typeof(WorkflowExtension), 205, '\u00F5') as WorkflowExtension;

                if (mWorkflowExtension == null) return;

                if (mWorkflowExtension.Manager == null) return;

                if (mWorkflowExtension.Manager.QuickAlerts == null) return;

                bool mSaveQuickAlert = false;

                foreach (Option mOption in strategyContext.Options)
                {
                    // Because foreach already casts each element to Option, this test only filters
                    // out null entries.
                    if (!(mOption is Option)) continue;

                    // Positions with a quantity below one, including zero, are ignored.
                    if (StrategyHedgeForm.GetQuantity(mOption, 706, 643) < 1.0) continue;

                    // A call qualifies when its GetOptionValue result is above the underlying's
                    // last price, e.g. 105 against a last of 100.
                    if (SecurityImporterBase.GetOptionSeries(mOption, 182, 179) == OptionSeries.CALL &&
                        PortfolioSettingsControl3.GetOptionValue(mOption, 458, 386) > IxroLio.Portfolio.Resources.Import.GetLastPrice(mUnderlying, 858, 876))
                    {
                        WorkflowCondition mWorkflowCondition;
                        ExecWorkflowTextAndSound mQuickAlert;
                        // Each qualifying option gets its own item; if either out value comes back
                        // null, that option is skipped and the loop goes on.
                        var mWorkflowItem = ResolveWorkflowItem(out mWorkflowCondition, out mQuickAlert);

                        if (mWorkflowCondition == null) continue;
                        if (mQuickAlert == null) continue;

                        mWorkflowCondition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                        mWorkflowCondition.Operand1.SourceSecurityID = mUnderlying.ID;

                        // The alert fires once the underlying's last price rises to or above the
                        // option's strike.
                        mWorkflowCondition.Operator = WorkflowOperator.GreaterEqual;
                        mWorkflowCondition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                        mWorkflowCondition.Operand2.SourceSecurityID = mOption.ID;

                        // Newlines become spaces and doubled spaces are collapsed in a single
                        // pass, so "A" + NewLine + " B" yields "A B".
                        mQuickAlert.Text = (mWorkflowCondition).ToString().Replace(Environment.NewLine, " ").Replace("  ", " ").Trim();

                        mQuickAlert.SendEmail = true;
                        mWorkflowItem.Active = true;

                        // Keyed by item ID, so an item whose ID is already present replaces the
                        // stored one.
                        mWorkflowExtension.Manager.QuickAlerts.AddOrUpdate(mWorkflowItem.ID, mWorkflowItem, (f, o) => mWorkflowItem);

                        mSaveQuickAlert = true;
                    }
                    else if (SecurityImporterBase.GetOptionSeries(mOption, 418, 423) == OptionSeries.PUT &&
                        PortfolioSettingsControl3.GetOptionValue(mOption, 402, 474) < IxroLio.Portfolio.Resources.Import.GetLastPrice(mUnderlying, 540, 554))
                    {
                        WorkflowCondition mWorkflowCondition;
                        ExecWorkflowTextAndSound mQuickAlert;
                        var mWorkflowItem = ResolveWorkflowItem(out mWorkflowCondition, out mQuickAlert);

                        if (mWorkflowCondition == null) continue;
                        if (mQuickAlert == null) continue;

                        mWorkflowCondition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                        mWorkflowCondition.Operand1.SourceSecurityID = mUnderlying.ID;

                        // LessEqual mirrors the call case: the alert fires when the last price
                        // falls to or below the strike.
                        mWorkflowCondition.Operator = WorkflowOperator.LessEqual;
                        mWorkflowCondition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                        mWorkflowCondition.Operand2.SourceSecurityID = mOption.ID;

                        mQuickAlert.Text = (mWorkflowCondition).ToString().Replace(Environment.NewLine, " ").Replace("  ", " ").Trim();

                        mQuickAlert.SendEmail = true;
                        mWorkflowItem.Active = true;

                        mWorkflowExtension.Manager.QuickAlerts.AddOrUpdate(mWorkflowItem.ID, mWorkflowItem, (f, o) => mWorkflowItem);

                        mSaveQuickAlert = true;
                    }
                }

                // Rows are refreshed only when at least one alert was added or replaced, so a
                // request that matches nothing leaves the grid as it was.
                if (mSaveQuickAlert) LoadWorkflowRows();
            }
        }

        #endregion
    }
}
