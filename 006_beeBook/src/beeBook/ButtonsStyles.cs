namespace beeBook
{
    /// <summary>
    /// The buy and sell button styles the order tickets (060's frmBuySell, 039's books) pick by
    /// canvas luminance. The class stands as beeBookDX.ButtonsStyles in 007, whose normal styles take their
    /// colours from colour proxies with keys that nothing pins; here every pair stays Color.Empty, which the
    /// tickets' ApplyButtonColors skips, so the buttons keep their own colours.
    /// </summary>
    public static partial class ButtonsStyles
    {
        public static partial class BUTTONS_STYLES
        {
            public static ButtonStyle BuyLightNormal;
            public static ButtonStyle SellLightNormal;
            public static ButtonStyle BuyDarkNormal;
            public static ButtonStyle SellDarkNormal;
        }

        public static void Initialize()
        {
            BUTTONS_STYLES.BuyLightNormal = new ButtonStyle();
            BUTTONS_STYLES.SellLightNormal = new ButtonStyle();
            BUTTONS_STYLES.BuyDarkNormal = new ButtonStyle();
            BUTTONS_STYLES.SellDarkNormal = new ButtonStyle();
        }
    }

    public partial class ButtonStyle
    {
        // A button's colours while the mouse is over it, and otherwise.
        public ButtonColorsPair MouseOver = new ButtonColorsPair();
        public ButtonColorsPair Default = new ButtonColorsPair();
    }
}
