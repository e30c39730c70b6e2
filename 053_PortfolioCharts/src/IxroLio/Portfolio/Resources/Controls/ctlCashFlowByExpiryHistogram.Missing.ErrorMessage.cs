using System.Windows.Forms;
using beeUI;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The error message BloombergStrategyImporter shows when it rejects a code, as its twin ChartSettingsHelper.ShowErrorForm.
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static Form ShowMessage<T0, T1, T2>(T0 owner, T1 message, bool modal, T2 caption, char key1, int key2) where T0 : IWin32Window where T1 : class where T2 : class
        {
            return beeDialogs.ShowTaskError((string)(object)message, (string)(object)caption, modal, owner);
        }
    }
}
