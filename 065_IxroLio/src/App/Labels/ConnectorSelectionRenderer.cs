/*
 * Draws a selection outline around a connector element: Paint grows the element's bounds by one
 * pixel on every side and strokes that rectangle with a two-pixel, partly transparent pen.
 */
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Workflow.Diagram;

namespace App.Labels
{
    internal sealed partial class ConnectorSelectionRenderer : DiagramElement
    {
        #region Public methods

        public ConnectorSelectionRenderer(ConnectorElement refObj) : base(refObj)
        {
        }

        public override void Paint(Graphics g)
        {
            const int offsetX = 1;
            const int offsetY = 1;
            const int penW = 2;

            Point loc = this.element.Location;
            Size size = this.element.Size;

            // For an element at (10, 20) sized 30×40, the outline rectangle is (9, 19) sized
            // 32×42.
            var rect = BaseElement.GetUnsignedRectangle(new Rectangle(
                                                             loc.X - offsetX,
                                                             loc.Y - offsetY,
                                                             size.Width + offsetX*2,
                                                             size.Height + offsetY*2));

            // Alpha 150 of 255 lets the diagram show through; the brush and pen are disposed after
            // each paint.
            using (Brush exCircleBr = new SolidBrush(Color.FromArgb(150, Designer.GetNamedColor(714, 706))))
            {
                using (Pen exCirclePn = new Pen(exCircleBr, penW))
                {
                    g.DrawRectangle(exCirclePn, rect);
                }
            }
        }

        #endregion
    }
}
