using System.Windows.Forms;
using zalneBex;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataInfoPanel : UserControl
    {
        internal static Logger GetLogger(int key1, int key2)
        {
            return Logger.Iceberg;
        }
    }
}
