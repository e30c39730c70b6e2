// Stand-in for DevComponents DotNetBar's MicroChart (see DotNetBar.cs): like the library's chart it takes a transparent
// background (the books' designers give it Color.Transparent).
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public partial class MicroChart
    {
        public MicroChart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
