using System.Drawing;

namespace beeBook
{
    /// <summary>
    /// Holds one button's colours; both stay Color.Empty until assigned (the book controls and
    /// 039/060 read it as beeBook.ButtonColorsPair).
    /// </summary>
    public partial class ButtonColorsPair
    {
        public Color BackGround = Color.Empty;
        public Color ForeGround = Color.Empty;
    }
}
