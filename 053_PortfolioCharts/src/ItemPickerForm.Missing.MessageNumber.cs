using System.Windows.Forms;

namespace PortfolioCharts
{
    // The message number its window procedure tests, which no file holds.
    internal sealed partial class ItemPickerForm
    {
        internal static int HandleMessage(ref Message message, int key1, char key2)
        {
            return message.Msg;
        }
    }
}
