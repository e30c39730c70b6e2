/*
 * Both handlers push a property-changed notification for a non-null strategy to the horizontal
 * snapshot control, then raise OnSecurityEdited.
 */
#region Using directives

using galdaLio;
using System;
using galdaLio.Strategies;

#endregion


namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        private void OnStrategyChanged(object sender, EventArgs e)
        {
            if (strategy != null)
                CtlStrategyPropertiesHorizontalSnapshot.FirePropertyChanged<StrategyContext>(strategy, true, 771, 776);

            // This runs even when strategy is null; the null-conditional call skips it only when
            // no handler is attached.
            OnSecurityEdited?.Invoke(this, EventArgs.Empty);
        }
        private void OnStrategyUpdated(object sender, EventArgs e)
        {
            if (strategy != null)
                CtlStrategyPropertiesHorizontalSnapshot.FirePropertyChanged<StrategyContext>(strategy, true, 863, 852);

            OnSecurityEdited?.Invoke(this, EventArgs.Empty);
        }
    }
}
