// Proxy members of IxroLio.Strategy.Forms.Settings.frmStrategySettings
// (the holder of the evaluator view's proxies beside them) that ctlStrategy.ViewBuilding and .Redraw call and no file holds:
// AddFinalizeRequestHandler attaches the handler to the evaluator view's only event of its type, OnViewChanged (as its
// namesake frmLoadFromPortfolio.AddFinalizeRequestHandler attaches to the comparison's event); GetTradeId gives a trade's
// own id, ObjectID. The trailing keys are obfuscation and are ignored.
using System;
using galdaLio.Trades;
using IxroLio.Tools;

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class frmStrategySettings
    {
        internal static void AddFinalizeRequestHandler<T0, T1>(T0 evaluator, T1 handler, int key1, int key2) where T0 : ctlStrategyEvaluatorCompound where T1 : class
        {
            evaluator.OnViewChanged += handler as EventHandler;
        }

        internal static Guid GetTradeId<T0>(T0 trade, char key1, int key2) where T0 : Trade
        {
            return trade.ObjectID;
        }
    }
}
