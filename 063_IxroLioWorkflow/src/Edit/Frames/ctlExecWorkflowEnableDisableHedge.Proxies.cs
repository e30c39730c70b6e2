using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Workflow.Edit.Frames
{
    // Proxy wrappers the workflow files call on this class.
    public partial class ctlExecWorkflowEnableDisableHedge
    {
        internal static void PostMessage(HandleRef handle, uint message, IntPtr wParam, IntPtr lParam, char a, char b)
        {
            UIExtensions.PostMessage(handle, message, wParam, lParam);
        }

        internal static bool ႨႰ(Guid x, Guid y, int a, char b)
        {
            return x == y;
        }

        internal static void CreateCells<P, R>(R row, P panel, int a, int b) where P : GridPanel where R : GridRow
        {
            row.CreateCells(panel);
        }

        internal static object GetValue<C>(C cell, char a, int b) where C : GridCell
        {
            return cell.Value;
        }

        internal static void SetSize<C>(C control, Size size, char a, char b) where C : Control
        {
            control.Size = size;
        }

        // A colour from red (at min) through yellow to green (at max) for the value.
        internal static Color ႭႥ(double value, double min, double max, int alpha, int a, char b)
        {
            double t = max > min ? Math.Max(0d, Math.Min(1d, (value - min) / (max - min))) : 0.5d;
            int red = t < 0.5d ? 255 : (int)Math.Round(255 * (1d - t) * 2d);
            int green = t > 0.5d ? 255 : (int)Math.Round(255 * t * 2d);
            return Color.FromArgb(alpha, red, green, 0);
        }

        internal static void ႭႨ<C>(C control, eDotNetBarStyle style, int a, int b) where C : PopupItemControl
        {
            control.Style = style;
        }

        internal static DateTime GetNow(int a, char b)
        {
            return DateTime.Now;
        }

        internal static Color ႭႳ(Color color, int a, int b)
        {
            return color.InverseBW();
        }
    }
}
