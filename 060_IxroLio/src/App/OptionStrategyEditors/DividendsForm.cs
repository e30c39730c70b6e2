using System.Windows.Forms;

namespace App.OptionStrategyEditors
{
    /// <summary>
    /// The realized dividends view of the dividends editor (not in the source; written from its callers
    /// in this part: frmEditDividends shows it on its realized tab, AbstractPartControl holds one).
    /// </summary>
    internal partial class DividendsForm : UserControl
    {
        // Key type the string decoders are called with.
        internal sealed class DateSelector
        {
        }
    }
}
