/*
 * Static helpers fetch a grid panel's tree-button style or set an item's text, acting only when a
 * char XOR short selector matches.
 */
namespace ImpliedVolatilityCharts
{
    using System.Security;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid.Style;

    internal sealed partial class ImpliedVolatilityChartPanel : IxroLio.UI.AbstractPartControl
    {
        [SecuritySafeCritical]
        internal static TreeButtonVisualStyle GetTreeButtonStyle<TStyle>(TStyle d, char m, short @as) where TStyle : GridPanelVisualStyle
        {
            object obj;
            // E.g. @as = 7, m = 5: 7 ^ 5 = 2, minus 2 gives 0, the square style; other results
            // except 1 yield null.
            switch ((@as ^ m) - 2)
            {
                case 0:
                    obj = d.SquareTreeButtonStyle;
                    break;
                case 1:
                    obj = d.TriangleTreeButtonStyle;
                    break;
                default:
                    obj = null;
                    break;
            }
            return obj as TreeButtonVisualStyle;
        }

        [SecuritySafeCritical]
        internal static void SetItemText<TItem, TText>(TItem d, TText m, char @as, short br) where TItem : BaseItem where TText : class
        {
            // A non-null m that is not a string makes the cast throw.
            if ((@as ^ br) - 8 == 0)
            {
                d.Text = (string)(object)m;
            }
        }
    }
}
