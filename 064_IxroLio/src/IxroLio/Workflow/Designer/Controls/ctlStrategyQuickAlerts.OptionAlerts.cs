/*
 * Turns a strategy's options into email alerts that compare the underlying's last price with each
 * option's strike. Both handlers follow one path. They check the strategy, its user-defined main
 * underlying and the workflow extension's quick-alert store. Then, for each qualifying option,
 * they build a workflow item through CreateWorkflowItem, set its condition to "underlying Last
 * <operator> option Strike", take the email text from that condition and store the item under its
 * ID. Every stored alert also sets m_fullRedrawRequired.
 */
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using IxroLio.UI;
using IxroLio.Workflow.Designer.Resources;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.Workflow.Designer.Controls
{
    public partial class ctlStrategyQuickAlerts : AbstractPartControl
    {
        #region Private Sub CreateSingleOptionAlerts(sender As Object, e As System.EventArgs)

        /// <summary>
        /// Handles every valid option and picks the operator so the alert fires when the underlying
        /// reaches the strike from the side it is on now.
        /// </summary>
        private void CreateSingleOptionAlerts(object sender, System.EventArgs e)
        {
            if ((strategy == null) || (strategy.Options == null)) return;

            object Underlying = strategy.UserDefinedMainUnderlying;

            if (Underlying == null) return;

            WorkflowExtension extn0 = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;

            // Alerts are stored in extn0.Manager.QuickAlerts, so if the extension, its manager or
            // that store is missing, nothing is created.
            if ((extn0 == null) || (extn0.Manager == null) || (extn0.Manager.QuickAlerts == null)) return;

            foreach (object z in strategy.Options)
            {
                WorkflowCondition rule;
                Executors.ExecWorkflowTextAndSound emailAction;
                object option = z;

                if (!(option is Option)) continue;

                if ((option as Option).IsDisposed) continue;

                // Options with a last price of zero are skipped.
                if ((option as Option).Last == 0) continue;

                double strike = (option as Option).Strike;

                // Strikes that are NaN, infinite or effectively zero cannot be compared, so those
                // options are skipped.
                if (double.IsNaN(strike) || double.IsInfinity(strike) || (Math.Abs(strike) < double.Epsilon)) continue;

                // With the underlying at 100, a strike of 110 gives GreaterEqual, which fires once
                // the underlying rises to 110. A strike of 90 keeps LessEqual, which fires once it
                // falls to 90. A strike equal to the last price also keeps LessEqual.
                WorkflowOperator opr = WorkflowOperator.LessEqual;

                if (strike > (Underlying as Security).Last)
                {
                    opr = WorkflowOperator.GreaterEqual;
                }

                WorkflowItem alert = CreateWorkflowItem(out rule, out emailAction);

                // If CreateWorkflowItem does not supply both the condition and the text-and-sound
                // executor, this option gets no alert.
                if ((rule == null) || (emailAction == null)) continue;

                rule.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                rule.Operand1.SourceSecurityID = (Underlying as Security).ID;

                rule.Operator = opr;
                rule.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                rule.Operand2.SourceSecurityID = (option as Option).ID;

                // The condition's own text, flattened to one line: both the platform newline and a
                // literal CRLF are replaced by the string-table entry, and the result is trimmed.
                emailAction.Text = rule.ToString().Replace(Environment.NewLine, StringTable.ReferencesNowAppearLikeThis).Replace("\r\n", StringTable.ReferencesNowAppearLikeThis).Trim();
                emailAction.SendEmail = true;
                alert.Active = true;
                // The update delegate returns the new alert, so an entry already stored under the
                // same ID is replaced.
                extn0.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (x, o) => alert);

                m_fullRedrawRequired = true;
            }
        }

        #endregion

        #region Private Sub CreateConditionalAlerts(sender As Object, e As System.EventArgs)

        /// <summary>
        /// Only creates alerts for calls whose strike is below the underlying's last price and puts
        /// whose strike is above it.
        /// </summary>
        private void CreateConditionalAlerts(object sender, System.EventArgs e)
        {
            if ((strategy == null) || (strategy.Options == null)) return;

            object Underlying = strategy.UserDefinedMainUnderlying;

            if (Underlying == null) return;

            WorkflowExtension extn0 = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;

            if ((extn0 == null) || (extn0.Manager == null) || (extn0.Manager.QuickAlerts == null)) return;

            foreach (object z in strategy.Options)
            {
                object option = z;

                if (option == null) continue;

                // Options whose last price is below 1, zero included, are skipped.
                if ((option as Option).Last < 1) continue;

                // With the underlying at 100, a call with a strike of 95 gets a Less alert, which
                // fires when the underlying drops below 95.
                if (((option as Option).Series == DataFeed.OptionSeries.CALL) && ((option as Option).Strike < (Underlying as Security).Last))
                {
                    WorkflowCondition rule;
                    Executors.ExecWorkflowTextAndSound emailAction;

                    WorkflowItem alert = CreateWorkflowItem(out rule, out emailAction);

                    // This continue moves on to the next option, so the put check below is skipped
                    // too.
                    if ((rule == null) || (emailAction == null)) continue;

                    rule.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                    rule.Operand1.SourceSecurityID = (Underlying as Security).ID;

                    rule.Operator = WorkflowOperator.Less;
                    rule.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                    rule.Operand2.SourceSecurityID = (option as Option).ID;

                    emailAction.Text = rule.ToString().Replace(Environment.NewLine, StringTable.ReferencesNowAppearLikeThis).Replace("\r\n", StringTable.ReferencesNowAppearLikeThis).Trim();
                    emailAction.SendEmail = true;
                    alert.Active = true;
                    extn0.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (x, o) => alert);

                    m_fullRedrawRequired = true;
                }

                // With the underlying at 100, a put with a strike of 105 gets a Greater alert,
                // which fires above 105. A strike equal to the last price matches neither branch.
                if (((option as Option).Series == DataFeed.OptionSeries.PUT) && ((option as Option).Strike > (Underlying as Security).Last))
                {
                    WorkflowCondition rule;
                    Executors.ExecWorkflowTextAndSound emailAction;

                    WorkflowItem alert = CreateWorkflowItem(out rule, out emailAction);

                    if ((rule == null) || (emailAction == null)) continue;

                    rule.Operand1.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Last));
                    rule.Operand1.SourceSecurityID = (Underlying as Security).ID;

                    rule.Operator = WorkflowOperator.Greater;
                    rule.Operand2.SetFromProperty(new WorkflowOperandProperty(Security.Properties.Strike));
                    rule.Operand2.SourceSecurityID = (option as Option).ID;

                    emailAction.Text = rule.ToString().Replace(Environment.NewLine, StringTable.ReferencesNowAppearLikeThis).Replace("\r\n", StringTable.ReferencesNowAppearLikeThis).Trim();
                    emailAction.SendEmail = true;
                    alert.Active = true;
                    extn0.Manager.QuickAlerts.AddOrUpdate(alert.ID, alert, (x, o) => alert);

                    m_fullRedrawRequired = true;
                }
            }
        }

        #endregion
    }
}
