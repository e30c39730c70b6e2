/*
 * Static helpers on the strategy panel wrap single member accesses on grid cells, controls, forms,
 * chart axes, option calculators and strategy objects behind a pair of key arguments. Each helper
 * XORs its two keys and performs the access only when the result equals that helper's fixed value.
 * Otherwise setters change nothing and getters return a fallback such as null, a default value,
 * true, false or a constant. The static constructor prepares resources once, and two instance
 * methods forward to other panel members.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Hedging.Views;
using IxroLio.Volatility.Controls;
using IxroLio.Strategy.Resources.Forms;
using IxroLio.UI;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;

namespace StrategyPanels
{
    internal sealed partial class StrategyPanel : AbstractPartControl
    {
        /// <summary>
        /// The runtime runs this once, before the first instance is created or static member is
        /// used, so resources are initialized before any helper or panel code runs.
        /// </summary>
        static StrategyPanel()
        {
            IxroLio.Strategy.Properties.Resources.InitializeResources();
        }

        private void OpenPortfolioLoader()
        {
            // Raises the loader form's event with ChangeHandler, this panel as sender and empty
            // event args; the trailing char and int arguments are passed through as given.
            frmLoadFromPortfolio.RaiseEvent_RequireFormMessage_SafeCritical<EventArgs, EventHandler, object>(ChangeHandler, this, EventArgs.Empty, '\u03E1', 1017);
        }

        private void RefreshChainView2()
        {
            RefreshChainView();
        }

        internal static void SetCellEditable<T0>(T0 cell, bool allowEdit, char key1, char key2) where T0 : GridCell
        {
            // The edit flag changes only when key1 ^ key2 is 87; any other pair leaves the cell
            // untouched.
            if ((key1 ^ key2) == 87)
            {
                cell.AllowEdit = allowEdit;
            }
        }

        internal static void ApplyControlColors<T0>(T0 control, Color color, short key1, int key2) where T0 : Control
        {
            // Subtracting 115 maps an XOR of 115 to BackColor and 116 to ForeColor; for example
            // keys 112 and 3 XOR to 115, so the back color is set. Any other result changes
            // neither color.
            switch ((key1 ^ key2) - 115)
            {
                case 0:
                    control.BackColor = color;
                    break;
                case 1:
                    control.ForeColor = color;
                    break;
            }
        }

        internal static char ReadKeyChar<T0>(T0 args, int key1, int key2) where T0 : KeyPressEventArgs
        {
            if ((key2 ^ key1) == 1)
            {
                return args.KeyChar;
            }
            // On a key mismatch the character '8' is returned, which a caller cannot tell apart
            // from a real press of the 8 key.
            return '8';
        }

        internal static GridFooter GetGridFooter<T0>(T0 panel, short key1, char key2) where T0 : GridPanel
        {
            if ((key1 ^ key2) == 23)
            {
                return panel.Footer;
            }
            // A mismatch yields null, so callers must check before using the footer.
            return null;
        }

        internal static ToolStripItemCollection GetToolStripItems<T0>(T0 toolStrip, char key1, short key2) where T0 : ToolStrip
        {
            if ((key2 ^ key1) == 125)
            {
                return toolStrip.Items;
            }
            return null;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.LabelStyle GetAxisLabelStyle<T0>(T0 axis, int key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            if ((key1 ^ key2) == 88)
            {
                return axis.LabelStyle;
            }
            return null;
        }

        internal static Form GetActiveForm(char key1, short key2)
        {
            if ((key2 ^ key1) == 55)
            {
                return Form.ActiveForm;
            }
            return null;
        }

        internal static double GetOptionGreek<T0>(T0 optionCalc, char key1, short key2) where T0 : OptionCalc
        {
            // An XOR of 77 returns Theta and 78 returns RiskFreeRate; any other result returns the
            // fixed literal below without touching the calculator.
            switch ((key1 ^ key2) - 77)
            {
                case 0:
                    return optionCalc.Theta;
                case 1:
                    return optionCalc.RiskFreeRate;
                default:
                    return 0.04575354738257431;
            }
        }

        internal static void SetFutureUnderlying<T0, T1>(T0 future, T1 underlying, int key1, int key2) where T0 : UnderlyingFuture where T1 : Underlying
        {
            if ((key2 ^ key1) == 27)
            {
                future.Underlying = underlying;
            }
        }

        internal static ProfitLossPrice GetProfitLossPriceType<T0>(T0 security, short key1, short key2) where T0 : Security
        {
            if ((key1 ^ key2) == 99)
            {
                return security.ProfitLossPriceType;
            }
            // A mismatch returns the enum's default value, not a value read from the security.
            return default(ProfitLossPrice);
        }

        internal static bool TryRemoveUnusedOptions<T0>(T0 context, short key1, short key2) where T0 : StrategyContext
        {
            if ((key2 ^ key1) == 109)
            {
                return context.RemoveUnusedOptions();
            }
            // A mismatch reports true without calling RemoveUnusedOptions, so nothing is removed.
            return true;
        }

        internal static void SetFormLocation<T0>(T0 form, Point location, short key1, int key2) where T0 : Form
        {
            if ((key2 ^ key1) == 123)
            {
                form.Location = location;
            }
        }

        internal static ctlVolatility.ViewMode GetCurrentView<T0>(T0 volatilityControl, short key1, short key2) where T0 : ctlVolatility
        {
            if ((key1 ^ key2) == 36)
            {
                return volatilityControl.CurrentView;
            }
            // A mismatch returns the default ViewMode rather than the control's actual view.
            return default(ctlVolatility.ViewMode);
        }

        internal static bool HasCrosshairEnabled<T0>(T0 hedgingView, int key1, int key2) where T0 : ctlViewHedging
        {
            if ((key1 ^ key2) == 58)
            {
                return hedgingView.HasCrosshair;
            }
            return false;
        }

        internal static bool CheckUserPermission(UserPermissions permission, int key1, short key2)
        {
            if ((key1 ^ key2) == 104)
            {
                return UserInfo.HasPermission(permission);
            }
            // When the keys do not XOR to 104, true is returned without consulting UserInfo.
            return true;
        }

        internal static Size GetFormSize<T0>(T0 form, char key1, char key2) where T0 : Form
        {
            // An XOR of 51 returns the outer Size, which includes borders and title bar, 52
            // returns ClientSize, and anything else returns an empty Size.
            switch ((key2 ^ key1) - 51)
            {
                case 0:
                    return form.Size;
                case 1:
                    return form.ClientSize;
                default:
                    return default(Size);
            }
        }
    }
}
