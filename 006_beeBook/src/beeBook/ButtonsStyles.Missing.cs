namespace beeBook
{
    public static partial class ButtonsStyles
    {
        public static partial class BUTTONS_STYLES
        {
            // The disabled buy and sell styles the books (039's ApiExplorerForm and BookFeedControl, the multi-leg book) show
            // for the side that would not move the position toward its target; colours as the normal styles' (empty).
            public static ButtonStyle BuyLightDisabled = new ButtonStyle();
            public static ButtonStyle SellLightDisabled = new ButtonStyle();
            public static ButtonStyle BuyDarkDisabled = new ButtonStyle();
            public static ButtonStyle SellDarkDisabled = new ButtonStyle();
        }
    }
}
