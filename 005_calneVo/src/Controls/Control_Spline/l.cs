using System.Drawing;
using System.IO;

namespace calneVo.Controls.Control_Spline
{
    /// <summary>
    /// Call wrappers that the shared helpers name; where one name stands for several calls, the
    /// trailing numbers pick the call as (key ^ salt) minus a constant.
    /// </summary>
    internal static class l
    {
        internal static int ႷႨ(ref Color color, int salt, char key)
        {
            // Selector 0 gives green, 1 blue, 2 alpha.
            switch ((key ^ salt) - 121)
            {
            case 0:
                return color.G;
            case 1:
                return color.B;
            case 2:
                return color.A;
            default:
                return 0;
            }
        }

        internal static int GetA(ref Color color, int salt, int key)
        {
            return color.A;
        }

        internal static bool ႷႥ(decimal first, decimal second, char salt, int key)
        {
            // Selector 0 tests equality, 2 tests first greater than second.
            switch ((key ^ salt) - 66)
            {
            case 0:
                return first == second;
            case 2:
                return first > second;
            default:
                return false;
            }
        }

        internal static bool ႷႭ(decimal first, decimal second, int salt, int key)
        {
            return first < second;
        }

        internal static string Substring<T>(T text, int start, char salt, char key) where T : class
        {
            return (text as string).Substring(start);
        }

        internal static bool ReadBoolean<T>(T reader, int salt, int key) where T : BinaryReader
        {
            return reader.ReadBoolean();
        }
    }

    internal static class Spline
    {
        internal static Color FromArgb(int red, int green, int blue, int salt, int key)
        {
            return Color.FromArgb(red, green, blue);
        }
    }
}
