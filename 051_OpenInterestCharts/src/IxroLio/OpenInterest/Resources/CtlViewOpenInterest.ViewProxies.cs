// Proxies that the open interest view (Views/CtlViewOpenInterest) calls and no file of the part holds: each member does
// what its name and arguments say (pinned by the view's own plain calls beside them, or by the same calls of the sibling
// gamma exposure view in 048); the trailing char/int arguments are obfuscation and are ignored, except where one proxy
// serves several calls by its key.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using galdaLio.Strategies;
using IxroLio.UI;
using OpenInterest;

namespace IxroLio.OpenInterest.Resources
{
    internal static partial class CtlViewOpenInterest
    {
        internal static void SetStrategy<T0, T1>(T0 part, T1 strategy, char key1, char key2) where T0 : AbstractPartControl where T1 : StrategyContext { part.Strategy = strategy; }

        internal static SuperTabControlBoxStateColorTable GetControlBoxColors<T0>(T0 colorTable, char key1, int key2) where T0 : SuperTabColorTable { return colorTable.ControlBoxDefault; }

        internal static bool GetBoolValue<T0>(T0 flag, int key1, int key2) where T0 : ThreadSafeBool { return flag.Value; }

        internal static string GetSecurityLabel<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security { return security.Name; }

        // Texts of the view's progress button and warning dialog: the string table is not in the source, so they give no text.
        internal static string GetTooltipText() { return string.Empty; }

        internal static string GetButtonText() { return string.Empty; }

        internal static string GetColumnTitle() { return string.Empty; }

        internal static string GetHeaderText() { return string.Empty; }

        internal static partial class ControlHelpers
        {
            internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, int key1, char key2) { return parameters.CanvasColor; }

            internal static void SetControlVisibility<T0>(T0 control, bool visible, int key1, int key2) where T0 : Control { control.Visible = visible; }

            internal static void ClearOpenInterestData<T0>(T0 database, int key1, char key2) where T0 : OpenInterestDB { database.ClearData(); }

            // Key-switched: the view's full redraw, fast redraw and auto-size (its fourth and fifth tabs make the same
            // three calls plainly, case by case).
            internal static void RedrawPart<T0>(T0 part, char key1, int key2) where T0 : AbstractPartControl
            {
                switch ((key1 ^ key2) - 9)
                {
                    case 0:
                        part.FullRedraw();
                        break;
                    case 1:
                        part.FastRedraw();
                        break;
                    case 2:
                        part.ImmediateAutoSize();
                        break;
                }
            }

            // Key-switched: the wait loop of the view's Dispose only requests cancellation (its guard skips a source
            // already cancelled); its last call cancels and disposes the source before clearing it.
            internal static void CancelAndDispose<T0>(T0 source, char key1, int key2) where T0 : CancellationTokenSource
            {
                switch ((key1 ^ key2) - 106)
                {
                    case 0:
                        source.Cancel();
                        source.Dispose();
                        break;
                    case 1:
                        source.Cancel();
                        break;
                }
            }

            // The load's completion calls it without keys and clears the source next: cancel and dispose.
            internal static void CancelAndDispose(CancellationTokenSource source)
            {
                source.Cancel();
                source.Dispose();
            }
        }
    }
}
