// The event field that ctlStrategy.FormHandlers's trades, payoff and pricing
// change handlers raise. No file names its event or subscribes to it, so nothing settles more than the field they read.
using System;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy
    {
        private EventHandler ႷႷ;
    }
}
