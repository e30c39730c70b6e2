/*
 * Holds two ButtonColorsPair fields, Default and MouseOver, each initialized non-null.
 */
using unvell.D2DLib;

namespace beeBookDX
{
    public partial class ButtonStyle
    {
        public ButtonColorsPair Default = new ButtonColorsPair();
        public ButtonColorsPair MouseOver = new ButtonColorsPair();

    }
}
