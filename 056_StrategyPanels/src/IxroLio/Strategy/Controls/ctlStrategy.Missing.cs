// The handler ctlStrategy.ViewBuilding attaches to the evaluator view's view changes
// (ctlStrategyEvaluatorCompound.OnViewChanged) and no file holds. A view switch in the evaluator changes the evaluator
// settings the portfolio form keeps, so it tells listeners the settings changed, as the handlers of the other hosted
// views' tab changes (ctlStrategy.TabHandlers) and the control's own tab handler OnSelectedTabChanged do.
using System;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy
    {
        private void Evaluator_FinalizeRealMarketRequest(object sender, EventArgs e)
        {
            var e0 = SettingsChanged;
            e0?.Invoke(this, EventArgs.Empty);
        }
    }
}
