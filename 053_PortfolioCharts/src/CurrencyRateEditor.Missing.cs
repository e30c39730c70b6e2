using System;

namespace PortfolioCharts
{
    // The operand's source security GridPartControl.RiskAlerts sets with int keys,
    // which no file holds (as the char/short-keyed SetSourceSecurityId in CurrencyRateEditor.cs).
    sealed partial class CurrencyRateEditor
    {
        internal static void SetSourceSecurityId<T0>(T0 operand, Guid id, int key1, short key2) where T0 : IxroLio.Workflow.WorkflowOperand => operand.SourceSecurityID = id;
    }
}
