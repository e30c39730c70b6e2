using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using System.Windows.Forms;

namespace beeBookDX
{
    public partial class BookMarketPressure : D2DControl
    {
    }
}
