using IxroLio.Workflow.Diagram;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Diagram.Highlighting
{
    /// <summary>
    /// Класс проверяет попадание точки в ромбовидную область элемента
    /// </summary>
    sealed class ElementHitTester : ElementPainter, ElementController, IDisposable
    {
        #region Constructor(s)

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="owner">Элемент-владелец вспомогательного элемента</param>
        public ElementHitTester(BaseElement owner) : base(owner)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Проверяет, попадает ли точка в ромб, вписанный в границы элемента
        /// </summary>
        /// <param name="point">Проверяемая точка</param>
        /// <returns>true, если точка внутри ромба</returns>
        public override bool HitTest(Point point)
        {
            // Both GDI+ objects are disposed after every call, so repeated hit tests leave no
            // native handles behind.
            using (GraphicsPath path = new GraphicsPath())
            using (Matrix matrix = new Matrix())
            {
                // Math.Round rounds halves to even, so a width of 5 gives an offset of 2 and a
                // width of 7 gives 4. Odd sizes may put the centre one pixel off the true middle.
                int centerX = Bounds.Location.X + (int)Math.Round(Bounds.Size.Width / 2d);
                int centerY = Bounds.Location.Y + (int)Math.Round(Bounds.Size.Height / 2d);

                // Vertices run top, right, bottom, left, so each corner touches the middle of one
                // side of Bounds and the polygon closes into a diamond.
                Point[] points = new Point[4];
                points[0] = new Point(centerX, Bounds.Location.Y);
                points[1] = new Point(Bounds.Location.X + Bounds.Size.Width, centerY);
                points[2] = new Point(centerX, Bounds.Location.Y + Bounds.Size.Height);
                points[3] = new Point(Bounds.Location.X, centerY);

                path.AddPolygon(points);
                path.Transform(matrix);
                return path.IsVisible(point);
            }
        }

        /// <summary>
        /// Отрисовка не выполняется
        /// </summary>
        /// <param name="graphics">Поверхность рисования</param>
        public override void Paint(Graphics graphics)
        {
        }

        #endregion
    }
}
