/*
 * Grid control that differs from the base SuperGrid only by turning on double buffering when
 * constructed.
 */
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
namespace beeOptimizer
{
    public class MySuperGrid : DevComponents.DotNetBar.SuperGrid.SuperGridControl
    {
        public MySuperGrid() : base()

        {
            DoubleBuffered = true;
        }
    }

}
