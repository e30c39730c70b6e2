/*
 * Tests whether a point falls inside a four-vertex polygon built from the location and size of z.
 * It computes two midpoint coordinates, places the polygon's corners from them, and asks a
 * GraphicsPath whether the point lies inside.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using IxroLio.Workflow.Diagram;

namespace App.Labels
{
    internal sealed class DecisionElement : DiagramElement, ControllerSource, IDisposable
    {
        public DecisionElement(BaseElement b) : base(b)
        {
        }

        /// <summary>
        /// Result stays false unless IsVisible runs, and both using blocks dispose the path and
        /// matrix before returning.
        /// </summary>
        public override bool HitTest(Point b)
        {
            int num;
            int num2;
            Point[] array;
            bool result = false;
            using (GraphicsPath graphicsPath = new GraphicsPath())
            {
                using (Matrix matrix = new Matrix())
                {
                    Point location = z.Location;
                    int num3 = LabelResolver.GetPointCoordinate(ref location, 908, 950);
                    Size size = z.Size;
                    // num is a location coordinate plus half a size dimension, rounded by
                    // RoundOrAbs; if those yield 10 and 40, num is 10 + 20 = 30.
                    num = num3 + (int)GeometryHelpers.RuntimeUtilities.RoundOrAbs(LabelResolver.GetSizeDimension(ref size, 466, 463) / 2.0, 587, 562);
                    Point location2 = z.Location;
                    int num4 = LabelResolver.GetPointCoordinate(ref location2, 526, 565);
                    Size size2 = z.Size;
                    // num2 is built the same way; the second and fourth vertices share it, as the
                    // first and third share num.
                    num2 = num4 + (int)GeometryHelpers.RuntimeUtilities.RoundOrAbs(LabelResolver.GetSizeDimension(ref size2, 142, 144) / 2.0, 640, 761);
                    Point location3 = z.Location;
                    Point location4 = z.Location;
                    Size size3 = z.Size;
                    Point location5 = z.Location;
                    Size size4 = z.Size;
                    // Consecutive points become polygon edges, so this vertex order sets the
                    // outline's shape.
                    array = new Point[4]
                    {
                        new Point(num, LabelResolver.GetPointCoordinate(ref location3, 209, 234)),
                        new Point(LabelResolver.GetPointCoordinate(ref location4, 820, 782) + LabelResolver.GetSizeDimension(ref size3, 677, 696), num2),
                        new Point(num, LabelResolver.GetPointCoordinate(ref location5, 132, 191) + LabelResolver.GetSizeDimension(ref size4, 810, 820)),
                        new Point(z.Location.X, num2)
                    };
                    graphicsPath.AddPolygon(array);
                    graphicsPath.Transform(matrix);
                    // IsVisible checks b against the filled interior of the polygon.
                    result = graphicsPath.IsVisible(b);
                }
            }
            return result;
        }

        public override void Draw(Graphics b)
        {
        }
    }
}
