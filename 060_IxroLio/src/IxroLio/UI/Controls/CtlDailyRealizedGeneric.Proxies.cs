using System.Windows.Forms;

namespace IxroLio.UI.Controls
{
    // String decoder: the table it reads is not in the source, so it returns no text.
    public sealed partial class CtlDailyRealizedGeneric : UserControl
    {
        internal static string DecodeString(int id, object key1, object key2, int key3)
        {
            return "";
        }

        // Key types the string decoders are called with.
        internal enum RealizedColumn
        {
            Date,
            Realized,
            Commissions,
            Dividends,
            Total
        }
        internal sealed class k
        {
        }
    
        internal static DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetGridItems(DevComponents.DotNetBar.SuperGrid.GridContainer container)
        {
            return container.Rows;
        }

        // Key-switched: key1 XOR key2 picks the action. The legs grid's Strategy setter pins both: 111 stands where the
        // outgoing strategy's handlers are detached, 112 where the new strategy's are attached.
        internal static void SetZeroHandler<T0, T1>(T1 strategy, T0 handler, char key1, char key2) where T0 : System.Delegate where T1 : galdaLio.Strategies.StrategyContext
        {
            switch (key1 ^ key2)
            {
                case 111:
                    strategy.OnOptionSetZero -= handler as galdaLio.Strategies.StrategyContext.OnOptionSetZeroDelegate;
                    break;
                case 112:
                    strategy.OnOptionSetZero += handler as galdaLio.Strategies.StrategyContext.OnOptionSetZeroDelegate;
                    break;
            }
        }
}
}
