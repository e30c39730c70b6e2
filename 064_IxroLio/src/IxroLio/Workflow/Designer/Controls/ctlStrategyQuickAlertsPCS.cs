/*
 * Creates quick alerts for the options of the current strategy, one per call or put whose strike
 * lies beyond the underlying's last price. Both handlers walk the same path: check that the
 * strategy, its underlying and its workflow extension's QuickAlerts store exist, then for each
 * qualifying option have CreateWorkflowItem produce a workflow item with its condition and
 * text-and-sound action. Each condition compares the underlying's LAST with the option's STRIKE,
 * and the item is stored in QuickAlerts keyed by its ID. The two handlers differ only in the
 * option price filter and in the resource strings placed into the alert text.
 */
namespace IxroLio.Workflow.Designer.Controls
{
    using System;
    using System.Windows.Forms;
    using DataFeed;
    using IxroLio.UI;
    using IxroLio.Workflow.Executors;
    using galdaLio;
    using galdaLio.Strategies;
    using galdaLio.Options;
    using galdaLio.Underlyings;
  

    public partial class ctlStrategyQuickAlerts : AbstractPartControl
    {
        /// <summary>
        /// Has the event-handler signature, but sender and e are never read, so it can also be
        /// called directly.
        /// </summary>
        private void BuildQuickAlerts(object sender, EventArgs e)
        {

            // Any missing link in this chain (strategy, options, underlying, extension, manager,
            // store) ends the handler silently and creates no alerts.
            if (strategy == null ||
                strategy.Options == null)
                return;

            Underlying underlying = strategy.GetStrategyUnderlying<Underlying>();
            if (underlying == null)
                return;

            WorkflowExtension extension = strategy.GetStrategyExtension(typeof(WorkflowExtension)) as WorkflowExtension;
            if (extension == null)
                return;

            if (extension.Manager == null)
                return;

            if (extension.Manager.QuickAlerts == null)
                return;

            // Null entries in the option list are skipped rather than failing the loop.
            foreach (Option option in strategy.Options)
            {
                if (option == null)
                    continue;

                // Options priced below 1 are skipped; for example, an option last traded at 0.5
                // gets no alert.
                if (GetLastPrice(option) < 1d)
                    continue;

                // A call qualifies only when its strike is above the underlying price. With strike
                // 110 and underlying at 100, the alert fires once the underlying's LAST rises
                // above 110.
                if (option.GetOptionSeriesType() == OptionSeries.Call &&
                    option.Strike > GetLastPrice(underlying))
                {
                    WorkflowCondition condition;
                    ExecWorkflowTextAndSound actionTextAndSound;

                    // The condition and action come back through out parameters; if either is null
                    // the option is skipped, and the item returned here is neither activated nor
                    // stored.
                    var _qwc = CreateWorkflowItem(out condition, out actionTextAndSound);
                    if (condition == null)
                        continue;

                    if (actionTextAndSound == null)
                        continue;

                    // Operand1 reads LAST from the underlying and Operand2 reads STRIKE from the
                    // option, so the two sides come from different securities.
                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.LAST));
                    condition.Operand1.SourceSecurityID = underlying.ID;

                    condition.Operator = WorkflowOperator.Greater;
                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.STRIKE));
                    condition.Operand2.SourceSecurityID = option.ID;

                    // The alert text is the condition's own text, with line breaks and the literal
                    // "CALL" replaced by resource strings, then trimmed.
                    actionTextAndSound.Text = condition.ToString()
                        .Replace(Environment.NewLine, Resources.frmEditStrategyAlert._08)
                        .Replace("CALL", Resources.frmEditStrategyAlert._00).Trim();

                    // Every alert built here also asks for an email besides its text and sound.
                    actionTextAndSound.SendEmail = true;

                    _qwc.Active = true;

                    // The update delegate returns the new item, so an entry already stored under
                    // the same ID is overwritten rather than kept.
                    extension.Manager.QuickAlerts.AddOrUpdate(_qwc.ID, _qwc, (id, val) => _qwc);

                    // Set only after an alert has actually been stored; nothing in these handlers
                    // clears it.
                    m_fullRedrawRequired = true;
                }

                // A put qualifies only when its strike is below the underlying's Last. With strike
                // 90 and underlying at 100, the alert fires once LAST drops below 90. One option
                // can trigger at most one of the two branches, since its series type is either
                // call or put.
                if (option.GetOptionSeriesType() == OptionSeries.Put &&
                    option.Strike < underlying.Last)
                {
                    WorkflowCondition condition;
                    ExecWorkflowTextAndSound actionTextAndSound;

                    var _qwc = CreateWorkflowItem(out condition, out actionTextAndSound);
                    if (condition == null)
                        continue;

                    if (actionTextAndSound == null)
                        continue;

                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.LAST));
                    condition.Operand1.SourceSecurityID = underlying.ID;

                    condition.Operator = WorkflowOperator.Less;
                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.STRIKE));
                    condition.Operand2.SourceSecurityID = option.ID;

                    actionTextAndSound.Text = condition.ToString()
                        .Replace(Environment.NewLine, Resources.frmEditStrategyAlert._00)
                        .Replace("PUT", Resources.frmEditStrategyAlert._04).Trim();

                    actionTextAndSound.SendEmail = true;

                    _qwc.Active = true;

                    extension.Manager.QuickAlerts.AddOrUpdate(_qwc.ID, _qwc, (id, val) => _qwc);

                    m_fullRedrawRequired = true;
                }
            }
        }


        /// <summary>
        /// Follows the same steps as BuildQuickAlerts; only the price filter and the resource
        /// strings used in the alert text differ.
        /// </summary>
        private void BuildQuickAlertsFromUnderlying(object sender, EventArgs e)
        {

            if (strategy == null ||
                strategy.Options == null)
                return;

            Underlying underlying = strategy.GetStrategyUnderlying<Underlying>();
            if (underlying == null)
                return;

            WorkflowExtension extension = strategy.GetStrategyExtension(typeof(WorkflowExtension)) as WorkflowExtension;
            if (extension == null)
                return;

            if (extension.Manager == null)
                return;

            if (extension.Manager.QuickAlerts == null)
                return;

            foreach (Option option in strategy.Options)
            {
                if (option == null)
                    continue;

                // This filter skips only prices of -1 or lower, so an option last traded at 0.5,
                // which BuildQuickAlerts would skip, still gets an alert here.
                if (GetLastPrice(option) <= -1d)
                    continue;

                if (option.GetOptionSeriesType() == OptionSeries.Call &&
                    option.Strike > GetLastPrice(underlying))
                {
                    WorkflowCondition condition;
                    ExecWorkflowTextAndSound actionTextAndSound;

                    var _qwc = CreateWorkflowItem(out condition, out actionTextAndSound);
                    if (condition == null)
                        continue;

                    if (actionTextAndSound == null)
                        continue;

                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.LAST));
                    condition.Operand1.SourceSecurityID = underlying.ID;

                    condition.Operator = WorkflowOperator.Greater;
                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.STRIKE));
                    condition.Operand2.SourceSecurityID = option.ID;

                    // The call text uses different resource strings for the line breaks and the
                    // "CALL" token than BuildQuickAlerts does.
                    actionTextAndSound.Text = condition.ToString()
                        .Replace(Environment.NewLine, Resources.frmEditStrategyAlert._00)
                        .Replace("CALL", Resources.frmEditStrategyAlert._07).Trim();

                    actionTextAndSound.SendEmail = true;

                    _qwc.Active = true;

                    extension.Manager.QuickAlerts.AddOrUpdate(_qwc.ID, _qwc, (id, val) => _qwc);

                    m_fullRedrawRequired = true;
                }

                // Same put rule as above: strike below the underlying's Last, alert when LAST
                // falls below the strike.
                if (option.GetOptionSeriesType() == OptionSeries.Put &&
                    option.Strike < underlying.Last)
                {
                    WorkflowCondition condition;
                    ExecWorkflowTextAndSound actionTextAndSound;

                    var _qwc = CreateWorkflowItem(out condition, out actionTextAndSound);
                    if (condition == null)
                        continue;

                    if (actionTextAndSound == null)
                        continue;

                    condition.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.LAST));
                    condition.Operand1.SourceSecurityID = underlying.ID;

                    condition.Operator = WorkflowOperator.Less;
                    condition.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.STRIKE));
                    condition.Operand2.SourceSecurityID = option.ID;

                    // Line breaks and the literal "PUT" are swapped for this handler's own
                    // resource strings before trimming.
                    actionTextAndSound.Text = condition.ToString()
                        .Replace(Environment.NewLine, Resources.frmEditStrategyAlert._02)
                        .Replace("PUT", Resources.frmEditStrategyAlert._03).Trim();

                    actionTextAndSound.SendEmail = true;

                    _qwc.Active = true;

                    // Stored under the item's ID, overwriting any existing entry with that key, as
                    // in the call branch.
                    extension.Manager.QuickAlerts.AddOrUpdate(_qwc.ID, _qwc, (id, val) => _qwc);

                    m_fullRedrawRequired = true;
                }
            }
        }

    }
}
