using System;
using System.Drawing.Drawing2D;

using IxroLio.Workflow.Diagram;
using System.Drawing;

namespace App.Routing
{
    internal sealed class RoundedElementShape : ResizeHandleController, IElementBounds, IDisposable
    {
        #region Constructor

        public RoundedElementShape(BaseElement owner) : base(owner) { }
        #endregion Constructor
        #region Public Methods

        /// <summary>
        /// Hit-tests against a pill outline built from the owner's current location and size, so a
        /// click in the square corners outside the rounded ends returns false.
        /// </summary>
        public override bool ContainsPoint(Point point)
        {
            bool result = false;
            GraphicsPath gPath = null;
            using (gPath = new GraphicsPath())
            {
                using (Matrix matrix = new Matrix())
                {
                    Rectangle rect = new Rectangle(this.OwnerElement.Location.X, this.OwnerElement.Location.Y, this.OwnerElement.Size.Width, this.OwnerElement.Size.Height);
                    // Integer division truncates: a height of 41 gives a radius of 20, while the
                    // arcs below still use the full height as their diameter.
                    int Radius = (int)(this.OwnerElement.Size.Height / 2);

                    // Left end cap: a half-circle swept 180 degrees from the bottom (90) through
                    // the left side to the top.
                    gPath.AddArc(rect.Left, rect.Top, rect.Height, rect.Height, 90, 180);
                    gPath.AddLine(rect.Left + Radius, rect.Top, rect.Right - Radius, rect.Top);

                    // Right end cap: a half-circle swept from the top (270) through the right side
                    // back to the bottom.
                    gPath.AddArc(rect.Right - rect.Height, rect.Top, rect.Height, rect.Height, 270, 180);
                    gPath.AddLine(rect.Right - Radius, rect.Bottom, rect.Left + Radius, rect.Bottom);

                    gPath.CloseAllFigures();
                    gPath.Transform(matrix);

                    // Returns whether the point falls inside the closed outline.
                    result = gPath.IsVisible(point);
                }
            }

            return result;
        }

        public override void Draw(Graphics graphics)
        {
        }

        #endregion Public Methods
    }
}
