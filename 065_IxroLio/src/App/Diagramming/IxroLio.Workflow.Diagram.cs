/*
 * Hit tests a diagram element as a stadium shape, a rectangle whose ends are half circles as tall
 * as the element, rebuilt from its current location and size on each call.
 */
namespace App.Diagramming
{
    sealed class RoundedElement : SelectionHandles, ElementControllerBase, System.IDisposable
    {
        public RoundedElement(IxroLio.Workflow.Diagram.BaseElement b)
            : base(b)
        {
        }
        public override bool HitTest(System.Drawing.Point b)
        {
            System.Drawing.Rectangle l;
            int p;
            bool e;
            using (var g
                = new System.Drawing.Drawing2D.GraphicsPath())
            {
                using (var i
                    = new System.Drawing.Drawing2D.Matrix())
                {
                    l = new System.Drawing.Rectangle(
                        element.Location.X,
                        element.Location.Y,
                        element.Size.Width,
                        element.Size.Height);
                    // Half the height is the cap radius; for 100x40 at the origin it is 20, so the
                    // straight edges run from x 20 to 80.
                    p = (int)System.Math.Round(element.Size.Height / 2.0);

                    // Right cap, bottom edge, left cap, top edge: each piece starts where the last
                    // one ends, tracing one outline.
                    g.AddArc(
                        l.Right - l.Height, l.Top, l.Height, l.Height, 270F, 180F);
                    g.AddLine(
                        l.Right - p, l.Bottom, l.Left + p, l.Bottom);
                    g.AddArc(
                        l.Left, l.Top, l.Height, l.Height, 90F, 180F);
                    g.AddLine(
                        l.Left + p, l.Top, l.Right - p, l.Top);
                    g.CloseAllFigures();

                    g.Transform(i);
                    // The test covers the filled interior, not just the border.
                    e = g.IsVisible(b);
                }
            }
            return e;
        }
        public override void DrawSelection(System.Drawing.Graphics b)
        {
        }
        internal sealed class ElementState
        {
            internal bool IsActive;
            internal IxroLio.Workflow.Diagram.BaseElement Owner;
        }
    }
}
