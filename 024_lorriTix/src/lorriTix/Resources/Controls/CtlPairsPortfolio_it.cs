namespace lorriTix.Resources.Controls
{
    using global::System;
    using global::System.CodeDom.Compiler;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Globalization;
    using global::System.IO;
    using global::System.Reflection;
    using global::System.Resources;
    using global::System.Runtime.CompilerServices;
    using global::System.Security;
    using global::System.Windows.Forms;
    using global::System.Windows.Forms.DataVisualization.Charting;
    using global::DevComponents.DotNetBar;
    using global::DevComponents.DotNetBar.SuperGrid;
    using global::System.Diagnostics;
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed partial class CtlPairsPortfolio_it
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal CtlPairsPortfolio_it()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("lorriTix.Resources.Controls.CtlPairsPortfolio.it", GetOwnerAssembly<global::System.Type>(typeof(CtlPairsPortfolio_it), '\u0214', 604));
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        [SecuritySafeCritical]
        static CtlPairsPortfolio_it()
        {
            ctlCointegrationMonitor.InitializeResolver();
        }

        [SecuritySafeCritical]
        internal static Assembly GetOwnerAssembly<T0>(T0 type, char key, short salt) where T0 : global::System.Type
        {
            return type.Assembly;
        }

        [SecuritySafeCritical]
        internal static double ReadDoubleValue<T0>(T0 reader, short key, int salt) where T0 : BinaryReader
        {
            return reader.ReadDouble();
        }

        [SecuritySafeCritical]
        internal static GridContainer GetGridContainer<T0>(T0 args, short key, short salt) where T0 : GridAfterExpandEventArgs
        {
            return args.GridContainer;
        }

        [SecuritySafeCritical]
        internal static double RoundValue(double value, short key, short salt)
        {
            return Math.Round(value);
        }

        [SecuritySafeCritical]
        internal static void SetImagePosition<T0>(T0 button, eImagePosition position, int key, short salt) where T0 : ButtonItem
        {
            button.ImagePosition = position;
        }

        [SecuritySafeCritical]
        internal static long GetWorkingSetSize<T0>(T0 process, char key, short salt) where T0 : Process
        {
            return process.WorkingSet64;
        }

        [SecuritySafeCritical]
        internal static void SetPointCoordinates(ref global::System.Drawing.PointF point, float value, int key, short salt)
        {
            int selector = (salt ^ key) - 65;
            if (selector == 0)
            {
                point.X = value;
            }
            else if (selector == 1)
            {
                point.Y = value;
            }
        }

        [SecuritySafeCritical]
        internal static int GetRectangleRight(ref global::System.Drawing.Rectangle rectangle, short key, short salt)
        {
            return rectangle.Right;
        }

        [SecuritySafeCritical]
        internal static bool GetIsZoomed<T0>(T0 view, int key, int salt) where T0 : AxisScaleView
        {
            return view.IsZoomed;
        }

        [SecuritySafeCritical]
        internal static void SetBorderStyle<T0>(T0 panel, global::System.Windows.Forms.BorderStyle style, short key, char salt) where T0 : global::System.Windows.Forms.Panel
        {
            panel.BorderStyle = style;
        }
    }
}
