/*
 * Wraps single operations on Windows Forms controls, DotNetBar ribbon objects, chart objects and
 * strategy snapshots: reading a property, setting one, or calling one library method. Each helper
 * takes two integer-like arguments, XORs them, subtracts a constant, and acts only when the result
 * matches an expected value. On a mismatch, a getter returns null or true and a setter does
 * nothing. The helpers share no state, and the static constructor's call runs before any of them
 * is used.
 */
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.StrategyEvolution
{
    public partial class ctlStrategyEvolutionSegment : AbstractPartControl
    {
        /// <summary>
        /// The runtime runs a static constructor once, before the first instance is created or a
        /// static member is accessed, so frmStrategyEvolution.InitializeStaticState runs before any
        /// helper below.
        /// </summary>
        static ctlStrategyEvolutionSegment()
        {
            frmStrategyEvolution.InitializeStaticState();
        }

        /// <summary>
        /// Has an event-handler signature but ignores sender and e, and always sends the same fixed
        /// message and arguments to HWND through ChartHelper.SendMessage.
        /// </summary>
        private void RaiseWindowCommand(object sender, EventArgs e)
        {
            ChartHelper.SendMessage(HWND, 11027u, IntPtr.Zero, IntPtr.Zero, 'ʼ', 718);
        }

        /// <summary>
        /// The assembly is returned only when selector XOR key is 25, for example key 0 with
        /// selector 25, or key 1 with selector 24; any other pair gives null.
        /// </summary>
        internal static Assembly LoadAssemblyInfo(int key, short selector)
        {
            if ((selector ^ key) - 25 == 0)
            {
                return Assembly.GetExecutingAssembly();
            }
            return null;
        }

        /// <summary>
        /// Returns null unless key XOR selector is 28, so callers must handle a null array.
        /// </summary>
        internal static string[] GetResourceNames<T0>(T0 assembly, short selector, int key) where T0 : Assembly
        {
            if ((key ^ selector) - 28 == 0)
            {
                return assembly.GetManifestResourceNames();
            }
            return null;
        }

        /// <summary>
        /// XOR minus 54 picks the check: 0 reads IsHandleCreated, 1 reads Visible, and any other
        /// value returns true without reading the control. For example, selector 55 with key 0
        /// gives 1, which reads Visible.
        /// </summary>
        internal static bool IsControlShown<T0>(T0 control, int selector, int key) where T0 : System.Windows.Forms.Control
        {
            switch ((selector ^ key) - 54)
            {
                case 0:
                    return control.IsHandleCreated;
                case 1:
                    return control.Visible;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The arguments are joined in the order first, second, third, even though second is T2 and
        /// third is T1. Each is cast with as, so a non-string becomes null: string.Concat treats
        /// null as empty, while Path.Combine throws on it.
        /// </summary>
        internal static string BuildPath<T0, T1, T2>(T0 first, T2 second, T1 third, char selector, short key) where T0 : class where T1 : class where T2 : class
        {
            switch ((key ^ selector) - 23)
            {
                case 0:
                    return string.Concat(first as string, second as string, third as string);
                case 1:
                    return Path.Combine(first as string, second as string, third as string);
                default:
                    return null;
            }
        }

        /// <summary>
        /// A wrong pair leaves the button's Checked state unchanged and raises no error.
        /// </summary>
        internal static void SetButtonChecked<T0>(T0 button, bool value, int selector, int key) where T0 : ButtonItem
        {
            if ((key ^ selector) - 73 == 0)
            {
                button.Checked = value;
            }
        }

        /// <summary>
        /// Returns null unless key XOR selector is 29.
        /// </summary>
        internal static ElementStyle GetBackgroundStyle<T0>(T0 ribbon, char selector, int key) where T0 : RibbonControl
        {
            if ((key ^ selector) - 29 == 0)
            {
                return ribbon.BackgroundStyle;
            }
            return null;
        }

        /// <summary>
        /// Writes CaptionVisible only when key XOR selector is 57.
        /// </summary>
        internal static void SetCaptionVisible<T0>(T0 ribbon, bool value, short selector, char key) where T0 : RibbonControl
        {
            if ((key ^ selector) - 57 == 0)
            {
                ribbon.CaptionVisible = value;
            }
        }

        /// <summary>
        /// Writes Style only when key XOR selector is 121.
        /// </summary>
        internal static void SetRibbonStyle<T0>(T0 ribbon, eDotNetBarStyle style, char selector, short key) where T0 : RibbonControl
        {
            if ((key ^ selector) - 121 == 0)
            {
                ribbon.Style = style;
            }
        }

        /// <summary>
        /// Writes the height only when key XOR selector is 91, and passes it through without
        /// checking its range.
        /// </summary>
        internal static void SetTabGroupHeight<T0>(T0 ribbon, int height, char selector, int key) where T0 : RibbonControl
        {
            if ((key ^ selector) - 91 == 0)
            {
                ribbon.TabGroupHeight = height;
            }
        }

        /// <summary>
        /// Writes the bar's Style only when selector XOR key is 53.
        /// </summary>
        internal static void SetRibbonBarStyle<T0>(T0 ribbonBar, eDotNetBarStyle style, int selector, short key) where T0 : RibbonBar
        {
            if ((selector ^ key) - 53 == 0)
            {
                ribbonBar.Style = style;
            }
        }

        /// <summary>
        /// styleClass is cast with as, so a non-string object sets Class to null.
        /// </summary>
        internal static void SetStyleClass<T0, T1>(T0 style, T1 styleClass, short selector, short key) where T0 : ElementStyle where T1 : class
        {
            if ((selector ^ key) - 68 == 0)
            {
                style.Class = styleClass as string;
            }
        }

        /// <summary>
        /// XOR minus 42 chooses the colour: 0 sets BackColor, 1 sets TextColor, and any other value
        /// changes nothing.
        /// </summary>
        internal static void SetStyleColors<T0>(T0 style, Color color, short selector, char key) where T0 : ElementStyle
        {
            switch ((selector ^ key) - 42)
            {
                case 0:
                    style.BackColor = color;
                    break;
                case 1:
                    style.TextColor = color;
                    break;
            }
        }

        /// <summary>
        /// Assigns the snapshot only when key XOR selector is 27.
        /// </summary>
        internal static void ApplySnapshot<T0, T1>(T1 tradesControl, T0 snapshot, int selector, int key) where T0 : StrategyContextSnapshot where T1 : ctlStrategyTradesSnapshot
        {
            if ((key ^ selector) - 27 == 0)
            {
                tradesControl.Snapshot = snapshot;
            }
        }

        /// <summary>
        /// A result of 0 returns source combined with value, and 1 returns source with value
        /// removed. The result is typed only as Delegate, so callers must cast it back to the
        /// event's delegate type.
        /// </summary>
        internal static Delegate CombineDelegates<T0, T1>(T1 source, T0 value, char selector, char key) where T0 : Delegate where T1 : Delegate
        {
            switch ((selector ^ key) - 44)
            {
                case 0:
                    return Delegate.Combine(source, value);
                case 1:
                    return Delegate.Remove(source, value);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes the offset only when key XOR selector is 113.
        /// </summary>
        internal static void SetIntervalOffset<T0>(T0 stripLine, double offset, int selector, int key) where T0 : StripLine
        {
            if ((key ^ selector) - 113 == 0)
            {
                stripLine.IntervalOffset = offset;
            }
        }

        /// <summary>
        /// Returns null unless key XOR selector is 111.
        /// </summary>
        internal static DataPointCollection GetSeriesPoints<T0>(T0 series, int selector, int key) where T0 : Series
        {
            if ((key ^ selector) - 111 == 0)
            {
                return series.Points;
            }
            return null;
        }

        /// <summary>
        /// Returns null unless key XOR selector is 112.
        /// </summary>
        internal static PayoffChartTemplate GetPayoffTemplate<T0>(T0 snapshot, int selector, int key) where T0 : StrategyContextSnapshot
        {
            if ((key ^ selector) - 112 == 0)
            {
                return snapshot.PayoffTemplate;
            }
            return null;
        }
    }
}
