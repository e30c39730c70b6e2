using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;

namespace IxroLio.Payoff.Forms
{
    public partial class frmComparisonPayoffSettings : MetroForm
    {
    }
}
