/*
 * Static pass-through helpers for the gamma scalping panel, each forwarding one property set,
 * getter or call to a WinForms, DotNetBar, logger, security or payoff object. The generic
 * parameters are constrained to the expected types, so a call has the same effect as the direct
 * member access it wraps. Two helpers choose between two actions from an XOR of their mode
 * arguments, and the rest always do one fixed thing. None of them keeps state or needs a call
 * order.
 */
using IxroLio.UI;
using IxroLio.Payoff;
using System;
using System.Windows.Forms;
using System.Text;
using System.Resources;
namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel : AbstractPartControl
    {
        /// <summary>
        /// The as cast turns a name that is not a string into null before the lookup, so callers
        /// must pass a string.
        /// </summary>
        internal static string GetResourceText<T0, T1>(T1 resources, T0 name, char check1, char check2) where T0 : class where T1 : ResourceManager
        {
            return resources.GetString(name as string);
        }

        internal static void ApplyToolTip<T0, T1, T2>(T2 toolTip, T1 control, T0 text, short check1, int check2) where T0 : class where T1 : Control where T2 : ToolTip
        {
            toolTip.SetToolTip(control, text as string);
        }

        internal static void ApplyCornerType<T0>(T0 style, DevComponents.DotNetBar.eCornerType cornerType, short check1, int check2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.CornerType = cornerType;
        }

        internal static void ApplyAccessibleRole<T0>(T0 control, AccessibleRole role, char check1, int check2) where T0 : Control
        {
            control.AccessibleRole = role;
        }

        internal static void ApplyFormattingEnabled<T0>(T0 listControl, bool enabled, short check1, char check2) where T0 : ListControl
        {
            listControl.FormattingEnabled = enabled;
        }

        internal static void ApplyComboBoxStyle<T0>(T0 comboBox, DevComponents.DotNetBar.eDotNetBarStyle style, char check1, char check2) where T0 : DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            comboBox.Style = style;
        }

        internal static void LogMessage<T0, T1>(T0 logger, T1 message, int mode1, int mode2) where T0 : zalneBex.Logger
        {
            // Error is logged only when mode1 XOR mode2 equals 36: for example, 32 and 4 give 36,
            // and 36 - 35 == 1, while 32 and 5 give 37 and log at debug level.
            if ((mode1 ^ mode2) - 35 == 1)
            {
                logger.Error(message);
            }
            else
            {
                logger.Debug(message);
            }
        }

        internal static Form GetMainForm(char check1, short check2)
        {
            // Reads the shared main form from global state at every call, so the result is
            // whatever instance is current at that moment.
            return beeUI.Globals.MainFormInstance;
        }

        internal static ImageList.ImageCollection GetImageCollection<T0>(T0 imageList, int check1, char check2) where T0 : class
        {
            // If imageList is not an ImageList, the cast yields null and reading Images throws a
            // NullReferenceException.
            return (imageList as ImageList).Images;
        }

        internal static DateTime GetCurrentTime(char check1, short check2)
        {
            // Returns local time, not UTC, as DateTime.Now does.
            return DateTime.Now;
        }

        internal static galdaLio.Security GetSecurity<T0>(T0 args, short check1, int check2) where T0 : galdaLio.OnGammaScalpingSuggestedTradeEventArgs
        {
            return args.Security;
        }

        internal static DataFeed.FrmBaseDOM CreateDomForm<T0>(T0 security, FormStartPosition startPosition, int check1, char check2) where T0 : galdaLio.Security
        {
            return security.CreateDOM(startPosition);
        }

        internal static Control.ControlCollection GetControls<T0>(T0 control, char check1, char check2) where T0 : Control
        {
            return control.Controls;
        }

        internal static DevComponents.DotNetBar.ItemStyle GetPanelStyle<T0>(T0 panel, short check1, short check2) where T0 : DevComponents.DotNetBar.PanelEx
        {
            // Returns null when the panel's style is not an ItemStyle, so callers need to check
            // the result before using it.
            return panel.Style as DevComponents.DotNetBar.ItemStyle;
        }

        internal static void SetHasGammaScalping<T0>(T0 payoff, bool hasGammaScalping, char check1, char check2) where T0 : IxroLio.Payoff.Controls.ctlSimplePayoff
        {
            payoff.HasGammaScalping = hasGammaScalping;
        }

        internal static void ResetZoomAndSave<T0>(T0 charts, char mode1, int mode2) where T0 : IxroLio.Payoff.Controls.ctlChartsCompound
        {
            // The zoom and pan reset runs only when mode1 XOR mode2 is exactly 91, for example
            // char code 90 with 1. Every other pair saves the charts as an image instead.
            if ((mode1 ^ mode2) - 91 == 0)
            {
                charts.ResetPayoffZoomPan();
            }
            else
            {
                charts.SaveAsImage();
            }
        }

        internal static void ApplyMargin<T0>(T0 control, Padding margin, int check1, int check2) where T0 : Control
        {
            control.Margin = margin;
        }
    }
}
