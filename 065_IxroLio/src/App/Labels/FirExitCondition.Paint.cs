/*
 * Gives diagram elements an elliptical hit-test and an elliptical outline. HitTest builds a path
 * from the element's Location and Size through the resolver helpers, transforms it and tests the
 * point against it. Paint turns the same kind of values into a rectangle widened by the pen width
 * and strokes an ellipse into it. The static constructor registers the resource resolver before
 * any instance member runs.
 */
namespace App.Labels
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using IxroLio.Workflow.Diagram;

    internal sealed partial class ElementRenderer : DiagramElement, ControllerSource, IDisposable
    {
        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="baseElement">Родительский элемент.</param>
        public ElementRenderer(BaseElement baseElement) : base(baseElement)
        {
        }

        /// <summary>
        /// Проверка попадания точки в элемент.
        /// </summary>
        /// <param name="point">Точка.</param>
        public override bool HitTest(Point point)
        {
            // Always overwritten by the IsVisible result before returning.
            var result = true;
            // The path and matrix are disposed at the end of each call, so no drawing state is
            // kept between hit tests.
            using (System.Drawing.Drawing2D.GraphicsPath path = new GraphicsPath())
            {
                using (System.Drawing.Drawing2D.Matrix matrix = new Matrix())
                {
                    System.Drawing.Point location = element.Location;
                    var x = LabelResolver.GetPointCoordinate(ref location, 803, 793);
                    // Location was passed by ref, so the local is refreshed from element before
                    // the next helper call.
                    location = element.Location;
                    var y = LabelResolver.GetPointCoordinate(ref location, 171, 144);
                    System.Drawing.Size size = element.Size;
                    var width = LabelResolver.GetSizeDimension(ref size, 516, 537);
                    size = element.Size;
                    RightAngleLinkLabelController.AddShape<GraphicsPath>(path, new System.Drawing.Rectangle(x, y, width, LabelResolver.GetSizeDimension(ref size, 207, 209)), 489, 445);
                    RoundedShapeElement.TransformPath<Matrix, GraphicsPath>(path, matrix, 206, 242);
                    // True only when the point lies inside the transformed path, not just inside
                    // the unrotated bounds.
                    result = path.IsVisible(point);
                }
            }
            return result;
        }

        /// <summary>
        /// Рисование элемента.
        /// </summary>
        /// <param name="graphics">Объект для рисования.</param>
        public override void Paint(Graphics graphics)
        {
            RoundedShapeElement.PickColor('\u026B', 519);
            int penWidth;
            System.Drawing.Rectangle bounds = default(System.Drawing.Rectangle);
            {
                // Half of a 3-pixel pen falls outside the stroke line, so the bounds grow by the
                // pen width on every side.
                penWidth = 3;
                System.Drawing.Point location = element.Location;
                // If the coordinate helper returns 10 and the size helper 40, the rectangle starts
                // at 7 and spans 46.
                var left = LabelResolver.GetPointCoordinate(ref location, 234, 208) - penWidth;
                location = element.Location;
                var top = LabelResolver.GetPointCoordinate(ref location, 673, 666) - penWidth;
                System.Drawing.Size size = element.Size;
                var width = LabelResolver.GetSizeDimension(ref size, 937, 948) + penWidth * 2;
                size = element.Size;
                bounds = BaseElement.GetUnsignedRectangle(new Rectangle(left, top, width, LabelResolver.GetSizeDimension(ref size, 918, 904) + penWidth * 2));
            }
            // The pen strokes with the two-colour checkerboard brush, so the ellipse outline
            // itself is patterned.
            using (System.Drawing.Brush brush = new HatchBrush(HatchStyle.SmallCheckerBoard, RightAngleLinkLabelController.GetColor(611, '\u0208'), RightAngleLinkLabelController.GetColor(700, '\u02D0')))
            using (System.Drawing.Pen pen = new Pen(brush, penWidth))
                graphics.DrawEllipse(pen, bounds);
        }

        /// <summary>
        /// Runs once per application domain, before the first instance is created or a static
        /// member is used.
        /// </summary>
        static ElementRenderer()
        {
            RoundedShapeElement.RegisterResourceResolver();
        }
    }
}
