/*
 * Tests whether a point falls inside a capsule-shaped outline sized and placed from the parent
 * element's location and size.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using IxroLio.Workflow.Diagram;

namespace App.Labels
{
    internal sealed partial class RoundedShapeElement : DiagramElement, ControllerSource, IDisposable {
        public RoundedShapeElement(BaseElement parent) : base(parent) { }

        /// <summary>
        /// Builds a closed path from a left half-circle, a top line, a right half-circle and a
        /// bottom line, then asks IsVisible whether the point lies in its filled area.
        /// </summary>
        public override bool HitTest(System.Drawing.Point p) {
            Rectangle r = new Rectangle(_parent.Location.X, _parent.Location.Y, _parent.Size.Width, _parent.Size.Height);
            int r2 = _parent.Size.Width / 2;
            using (GraphicsPath graphicsPath = new GraphicsPath())
            using (Matrix matrix = new System.Drawing.Drawing2D.Matrix()) {
                // The bounding square has the rectangle's height as its side, so a height of 20
                // gives end caps of radius 10.
                graphicsPath.AddArc(r.Left, r.Top, r.Height, r.Height, 90, 180);
                graphicsPath.AddLine(r.Left + r2, r.Top, r.Right - r2, r.Top);
                graphicsPath.AddArc(r.Right - r.Height, r.Top, r.Height, r.Height, 270, 180);
                graphicsPath.AddLine(r.Right - r2, r.Bottom, r.Left + r2, r.Bottom);
                // Joins the bottom line back to the first arc's start so the fill area is closed.
                graphicsPath.CloseAllFigures();
                graphicsPath.Transform(matrix);
                return graphicsPath.IsVisible(p);
            }
        }

        public override void Draw(Graphics g) { }
    }
}
