/*
 * Static helpers on the main ribbon form each wrap a single property read, property assignment or
 * library call, taking chart, feed and UI objects through generic parameters constrained to their
 * base types. A static constructor calls a resolver initializer once, before the form type is
 * first used. A nested struct groups a layout panel, a check box, a button, two labels and a style
 * manager so they can be passed around together.
 */
namespace App.Charting
{
    using lorriTix.Resources.Controls;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

#pragma warning disable

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Other
        /// <summary>
        /// The runtime runs this once, before any static member or instance of the form is first
        /// used.
        /// </summary>
        static MainRibbonForm() => ctlCointegrationMonitor.InitializeResolver();

        /// <summary>
        /// Returns only the tick's ask price.
        /// </summary>
        internal static double ComputeSpread<T0>(T0 tick, short seed, char key) where T0 : DataFeed.Tick
        {
            return tick.AskPrice;
        }

        internal static bool IsSameSelection<T0, T1>(T1 first, T0 second, short seed, int key) where T0 : DataFeed.ChartSelection where T1 : DataFeed.ChartSelection
        {
            DataFeed.ChartSelection left = first;
            DataFeed.ChartSelection right = second;
            // Both operands are typed as the base class, so == uses that class's operator if it
            // defines one, otherwise reference equality.
            return left == right;
        }

        internal static void SetCancelButtonText<T0, T1>(T1 localization, T0 text, short seed, short key) where T0 : class where T1 : RibbonLocalization
        {
            // The as cast yields null when text is not a string, and null is then assigned.
            localization.QatDialogCancelButton = text as string;
        }

        internal static int GetWidth(ref Size size, char key, int seed)
        {
            return size.Width;
        }

        internal static bool CanUse64Bit(char key, short seed)
        {
            return Environment.Is64BitProcess;
        }

        internal static int GetMouseX<T0>(T0 args, short seed, short key) where T0 : MouseEventArgs
        {
            return args.X;
        }

        internal static double ComputeRoundedSpread(double value, double tickSize, short seed, char key)
        {
            return calneVo.Extensions.RoundTick(value, tickSize);
        }

        internal static void SetStartFromZero<T0>(T0 axis, bool startFromZero, short seed, char key) where T0 : Axis
        {
            axis.IsStartedFromZero = startFromZero;
        }

        /// <summary>
        /// Atomic, so concurrent callers each get a distinct incremented value; at int.MaxValue it
        /// wraps to int.MinValue.
        /// </summary>
        internal static int IncrementCounter(ref int counter, int seed, short key)
        {
            return Interlocked.Increment(ref counter);
        }

        /// <summary>
        /// Auto layout lets the runtime reorder fields, so this struct cannot be marshalled to
        /// native code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ControlBundle
        {
            internal beeUI.beeTableLayoutPanel Layout;
            internal CheckBoxX CheckBox;
            internal ButtonX Button;
            internal Label TitleLabel;
            internal Label MessageLabel;
            internal StyleManagerAmbient StyleManager;
        }
        #endregion Other
    }
}
