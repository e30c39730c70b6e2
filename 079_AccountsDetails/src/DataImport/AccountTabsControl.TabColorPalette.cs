/*
 * Maps a tab index to one of eight fixed tab colors, cycling so consecutive indexes get different
 * colors and the ninth repeats the first.
 */
namespace DataImport
{
    using DataFeed;
    using DevComponents.DotNetBar;

    internal sealed partial class AccountTabsControl : AccountsDetailsControl
    {
        private static class TabColorPalette
        {
            private static eTabItemColor[] colorPalette = new eTabItemColor[8]
            {
                (eTabItemColor)16, (eTabItemColor)17, (eTabItemColor)18, (eTabItemColor)19,
                (eTabItemColor)20, (eTabItemColor)21, (eTabItemColor)22, (eTabItemColor)23
            };

            public static eTabItemColor PickColor(int index)
            {
                // Index 10 gives slot 2; a negative index gives a negative remainder, which falls
                // outside the array and throws.
                int slot = index % colorPalette.Length;
                return colorPalette[slot];
            }
        }
    }
}
