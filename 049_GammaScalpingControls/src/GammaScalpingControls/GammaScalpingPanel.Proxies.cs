// Not in the source: the obfuscator's proxy wrappers that the gamma scalping panel's pieces call and that no
// file holds, each doing what its name, arguments and callers say; the trailing char/int arguments are obfuscation.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Underlyings;
using IxroLio.UI;

namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel : AbstractPartControl
    {
        internal static bool ChangeTimer<T0>(T0 timer, int dueTime, int period, int key, char check) where T0 : class
        {
            return ((System.Threading.Timer)(object)timer).Change(dueTime, period);
        }

        internal static void AddValueChangedHandler<T0, T1>(T0 input, T1 handler, int key, int check)
            where T0 : DevComponents.Editors.NumericInputBase
            where T1 : Delegate
        {
            input.ValueChanged += (EventHandler)(object)handler;
        }

        internal static void AddSelectedIndexChangedHandler<T0, T1>(T1 comboBox, T0 handler, int key, int check)
            where T0 : Delegate
            where T1 : ComboBox
        {
            comboBox.SelectedIndexChanged += (EventHandler)(object)handler;
        }

        internal sealed partial class Calculations
        {
            internal static string CombineStrings(string first, string second, int key, int check)
            {
                return string.Concat(first, second);
            }

            // The file chooser of beeUI that takes a title, a start folder and a filter; "" when the user cancels.
            internal static object OpenDialogPath(string title, string initialDirectory, string filter, int key, int check)
            {
                return beeUI.beeDialogs.ShowOpenFileDialog(title, initialDirectory, filter);
            }

            // Key-switched (keys XOR check): 43 reads HighlightStatus (pinned by the strategy setter, which clears that
            // flag when it reads it set) and 46 too (the refresh tick blinks the labels while it is set); 45 reads
            // Started (pinned by the start/stop button, which stops a strategy that reads it set). Other keys read false.
            internal static bool ReadStrategyFlag<T0>(T0 gammaScalping, char key, int check) where T0 : galdaLio.GammaScalping
            {
                switch (key ^ check)
                {
                    case 43:
                    case 46:
                        return gammaScalping.HighlightStatus;
                    case 45:
                        return gammaScalping.Started;
                    default:
                        return false;
                }
            }

            internal static Form ShowTaskDialog(string title, string message, bool flag, IWin32Window owner, int key, int check)
            {
                return ShowTaskDialog(title, message, flag, owner);
            }

            internal static int GetLuminanceValue(Color color, int key, int check)
            {
                return calneVo.Extensions.Luminance(color);
            }

            // As 048's GetCanvasColor, called the same way on the style manager's parameters.
            internal static Color GetMetroColor(ref MetroColorGeneratorParameters parameters, char key, char check)
            {
                return parameters.CanvasColor;
            }

            internal static Color MakeColorFromArgb(int red, int green, int blue, int key, int check)
            {
                return Color.FromArgb(red, green, blue);
            }

            internal static GridColumn GetGridColumn(beeUI.GenericColumnTag tag, int key, char check)
            {
                return GetGridColumn(tag);
            }

            internal sealed partial class ControlHelpers
            {
                // Key-switched named colours: their key table is not in the source, so each gives no colour.
                internal static Color GetColor(int key, char check)
                {
                    return Color.Empty;
                }

                internal static void AssignUnderlying<T0, T1>(T0 gammaScalping, T1 underlying, int key, int check)
                    where T0 : galdaLio.GammaScalping
                    where T1 : Underlying
                {
                    gammaScalping.TradeUnderlying = underlying;
                }

                internal static double GetQuantity<T0>(T0 security, char key, int check) where T0 : Security
                {
                    return security.Quantity;
                }

                internal static bool AreEqualGuids(Guid first, Guid second, int key, int check)
                {
                    return first == second;
                }

                internal static Guid GetSecurityId<T0>(T0 security, int key, char check) where T0 : Security
                {
                    return security.ID;
                }

                internal static Size GetClientSize<T0>(T0 control, char key, int check) where T0 : Control
                {
                    return control.ClientSize;
                }

                internal static int GetWidth(ref Size size, int key, int check)
                {
                    return size.Width;
                }

                internal static void RefreshControl<T0>(T0 control, int key, int check) where T0 : Control
                {
                    control.Refresh();
                }

                // These bodies are not pinned by any caller (which colour property of the control is set is in no
                // file): they do nothing.
                internal static void ApplyColor<T0>(T0 control, Color color, int key, int check) where T0 : Control
                {
                }
            }
        }

        internal sealed partial class AssemblyResolver
        {
            // The embedded resource resolver's body is not in the source: it resolves nothing.
            internal static object ResolveAssembly(char key, ResolveEventArgs args, int salt, string id, object state, int check)
            {
                return null;
            }
        }
    }
}
