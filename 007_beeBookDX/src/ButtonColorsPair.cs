/*
 * Pairs a background and foreground color as two public, mutable fields.
 */
using System.Drawing;

namespace beeBookDX
{
    public partial class ButtonColorsPair
    {
        /// <summary>
        /// Both fields start as Color.Empty until assigned.
        /// </summary>
        public Color BackGround = Color.Empty;
        public Color ForeGround = Color.Empty;

    }
}
