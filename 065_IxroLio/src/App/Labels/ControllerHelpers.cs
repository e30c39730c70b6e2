// Proxy helpers the diagram's files call on these controller classes: not in the source. Each does what its
// name says; the trailing char/int arguments are obfuscation and are ignored.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using calneVo;
using IxroLio.Workflow.Diagram;

namespace App.Labels
{
    /// <summary>Its colour table is not in the source: PickColor gives a neutral grey.</summary>
    internal sealed partial class RoundedShapeElement
    {
        internal static Color PickColor(char key, int salt) => Color.Gray;

        internal static void ReadItems<T0, T1>(T1 br, T0 ms, int key, int salt) where T0 : MemoryStream where T1 : BinaryReader => LoadSave.Read(br, ms);

        internal static void WriteBlock(BinaryWriter bw, byte[] data, int key, int salt) => bw.Write(data);

        internal static void TransformPath<T0, T1>(GraphicsPath path, Matrix matrix, int key, int salt) => path.Transform(matrix);

        internal static void TransformPath(GraphicsPath path, Matrix matrix, int key, int salt) => path.Transform(matrix);

        internal static int GetEdge(ref Rectangle r, int key, char salt) => r.Y;

        /// <summary>Nothing is embedded in this build, so there is no resolver to register.</summary>
        internal static void RegisterResourceResolver()
        {
        }
    }

    internal sealed partial class ElementRenderer
    {
        internal static bool AreTypesEqual<T0, T1>(T0 first, T1 second, char key, char salt) where T0 : Type where T1 : Type => first == second;

        internal static void WriteStreamTo<T0, T1>(T1 bw, T0 ms, char key, int salt) where T0 : MemoryStream where T1 : BinaryWriter => LoadSave.Write(bw, ms);

        internal static RectangleF GetPathBounds(GraphicsPath path, char key, int salt) => path.GetBounds();

        internal static int GetLuminanceKey(Color c, char key, char salt) => Extensions.Luminance(c);
    }

    internal sealed partial class LabelElementController
    {
        internal static int ReadInt<T0>(T0 br, char key, int salt) where T0 : BinaryReader => br.ReadInt32();

        internal static byte[] GuidToBytes(ref Guid g, int key, char salt) => g.ToByteArray();
    }

    internal sealed partial class LabelResolver
    {
        // here the keys pick the coordinate, as in the keyed helpers of GeometryHelpers
        internal static int GetPointCoordinate(ref Point p, int key, int salt) => (key ^ salt) - 58 == 0 ? p.X : p.Y;

        internal static int GetSizeDimension(ref Size s, int key, int salt) => (key ^ salt) - 29 == 0 ? s.Width : s.Height;
    }
}

namespace App.Labels
{
    internal sealed partial class RightAngleLinkLabelController
    {
        internal static void AddShape<T0>(GraphicsPath path, Rectangle r, int key, int salt) => path.AddEllipse(r);

        internal static void AddRectangleToPath(GraphicsPath path, Rectangle r, char key, int salt) => path.AddRectangle(r);
    }

    internal sealed partial class ConnectorSelectionRenderer
    {
        internal static void SetPointX(ref Point p, int x, char key, char salt) => p.X = x;
    }
}

namespace IxroLio.Workflow.Diagram
{
    public partial class ElementEventArgs
    {
        internal static void SetPointY(ref Point p, int y, int key, char salt) => p.Y = y;
    }

    /// <summary>
    /// Captions of the diagram's nodes: its text table is not in the source, so it returns no text.
    /// </summary>
    internal static class Texts
    {
        internal static string GetValue(string key) => string.Empty;
    }
}
