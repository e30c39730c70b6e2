/*
 * Gives the rest of LegEditorControl3 gated access to single properties of WinForms, DotNetBar,
 * SuperGrid and search engine objects. Each method XORs its two key arguments and subtracts a
 * fixed constant. A zero result lets the read, write or call through; in the switch-based methods
 * a result of 0 or 1 picks which property is used. On a failed key, readers return null, the
 * passed fallback or true, and writers do nothing. The static constructor calls
 * HookResourceResolve on ExpiryOptionsPanel before any of these members is first used.
 */
using System.Security;
using IxroLio.Search.Engine;

namespace SearchPanels
{
    internal sealed partial class LegEditorControl3 : System.Windows.Forms.UserControl
    {
        [SecuritySafeCritical]
        static LegEditorControl3()
        {
            // The runtime runs this once, before the first access to any static member or the
            // first instance, so the hook is installed before any accessor below executes.
            ExpiryOptionsPanel.HookResourceResolve();
        }

        [SecuritySafeCritical]
        internal static string GetControlText<TControl>(TControl control, int code, char check) where TControl : System.Windows.Forms.Control
        {
            // Example: code 0 and check 105 give 105 - 105 = 0, so the text is returned; any other
            // pair yields null.
            if (((check ^ code) - 105) != 0)
            {
                return null;
            }
            return control.Text;
        }

        [SecuritySafeCritical]
        internal static void ApplyBorderStyle<TStyle>(TStyle style, DevComponents.DotNetBar.eStyleBorderType border, char code, char check) where TStyle : DevComponents.DotNetBar.ElementStyle
        {
            // A difference of 0 sets the right border and 1 sets the top border; any other value,
            // negatives included, leaves the style unchanged. Example: code 0 with check 80 gives
            // 80 - 79 = 1, so BorderTop is set.
            switch ((check ^ code) - 79)
            {
                case 0:
                    style.BorderRight = border;
                    break;
                case 1:
                    style.BorderTop = border;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyBorderWidth<TStyle>(TStyle style, int width, char code, int check) where TStyle : DevComponents.DotNetBar.ElementStyle
        {
            // Only the right border width can be written here, and only when the XOR is exactly
            // 46.
            if (((check ^ code) - 46) == 0)
            {
                style.BorderRightWidth = width;
            }
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetMouseOverStyle<TPanel>(TPanel panel, short code, short check) where TPanel : DevComponents.DotNetBar.PanelControl
        {
            if (((code ^ check) - 118) != 0)
            {
                return null;
            }
            return panel.StyleMouseOver;
        }

        [SecuritySafeCritical]
        internal static object InvokeOnControl<TControl, TDelegate>(TControl control, TDelegate method, short code, short check) where TControl : System.Windows.Forms.Control where TDelegate : System.Delegate
        {
            if (((check ^ code) - 59) != 0)
            {
                return null;
            }
            // Control.Invoke runs the delegate on the thread that owns the control's handle,
            // blocks until it finishes and passes back its return value; a rejected key returns
            // null without invoking anything.
            return control.Invoke(method);
        }

        [SecuritySafeCritical]
        internal static void SetGridTag<TElement, TValue>(TElement element, TValue value, short code, char check) where TElement : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            if (((check ^ code) - 57) == 0)
            {
                element.Tag = value;
            }
        }

        [SecuritySafeCritical]
        internal static void SetHotBackColor<TSplitter>(TSplitter splitter, System.Drawing.Color color, char code, short check) where TSplitter : DevComponents.DotNetBar.ExpandableSplitter
        {
            if (((code ^ check) - 17) == 0)
            {
                splitter.HotBackColor2 = color;
            }
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<TCell>(TCell cell, short code, char check) where TCell : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            if (((check ^ code) - 72) != 0)
            {
                return null;
            }
            return cell.GridColumn;
        }

        [SecuritySafeCritical]
        internal static object GetCellValue<TCell>(TCell cell, short code, int check) where TCell : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            if (((check ^ code) - 94) != 0)
            {
                return null;
            }
            return cell.Value;
        }

        [SecuritySafeCritical]
        internal static void SetGridPanelTexts<TText, TPanel>(TPanel panel, TText text, int code, short check) where TText : class where TPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            // A difference of 0 sets NoRowsText, 1 sets NullString, and anything else changes
            // nothing.
            switch ((check ^ code) - 50)
            {
                case 0:
                    // The double cast through object turns the generic TText into string; a
                    // non-null value of another type throws InvalidCastException, while null is
                    // stored as null.
                    panel.NoRowsText = (string)(object)text;
                    break;
                case 1:
                    panel.NullString = (string)(object)text;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static string GetUnderlyingName<TEngine>(TEngine engine, char code, short check) where TEngine : SearchEngine
        {
            if (((code ^ check) - 62) != 0)
            {
                return null;
            }
            return engine.CurrentUnderlyingName;
        }

        [SecuritySafeCritical]
        internal static int GetImageWidth<TImage>(TImage image, int fallback, char check) where TImage : System.Drawing.Image
        {
            // The fallback doubles as part of the key. With fallback 0 and check 91 the difference
            // is 0 and the real width is returned. A mismatched key returns the fallback value
            // itself rather than null.
            if (((check ^ fallback) - 91) != 0)
            {
                return fallback;
            }
            return image.Width;
        }

        [SecuritySafeCritical]
        internal static void SetAutoAddToPortfolio<TParameters>(TParameters parameters, bool value, int code, char check) where TParameters : SearchStrategyAdminParameters
        {
            if (((check ^ code) - 90) == 0)
            {
                parameters.AutoAddToPortfolio = value;
            }
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetEditorCell<TGrid>(TGrid grid, int code, char check) where TGrid : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            // EditorCell is read only when the XOR equals 4, for example code 0 and check 4.
            if (((code ^ check) - 4) != 0)
            {
                return null;
            }
            return grid.EditorCell;
        }

        [SecuritySafeCritical]
        internal static bool ReadStrategyFlag<TParameters>(TParameters parameters, short code, int check) where TParameters : SearchStrategyAdminParameters
        {
            // A difference of 0 reads AutoOpenBestResults and 1 reads IgnoreSessions. Any other
            // key yields true, so a rejected key cannot be told apart from a flag that is set.
            switch ((check ^ code) - 45)
            {
                case 0:
                    return parameters.AutoOpenBestResults;
                case 1:
                    return parameters.IgnoreSessions;
                default:
                    return true;
            }
        }
    }
}
