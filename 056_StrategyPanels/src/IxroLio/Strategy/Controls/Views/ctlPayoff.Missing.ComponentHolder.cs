using System.ComponentModel;

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlPayoff
    {
        // The holder of the components ctlStrategyOpenPositions owns (it creates one and disposes OwnedComponents in
        // Dispose); no file declares it, its one field is the one those uses name.
        internal sealed class ComponentHolder
        {
            internal IContainer OwnedComponents;
        }
    }
}
