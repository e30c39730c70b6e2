/*
 * Holds two floating-point rectangles, one for the minimum and one for the maximum Y label.
 */
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;

namespace velroLio
{
    public class TPOMouseLocationInfo
    {
        #region Public Members
        public RectangleF MinYLabelRect;
        public RectangleF MaxYLabelRect;
        #endregion
    }
}
