/*
 * Static helpers on the control class that each perform a single member access on a DotNetBar or
 * D2DLib object: they assign a property, read a property, or call a method, and return any result
 * unchanged. Each helper takes its target as a generic parameter constrained to the control, item,
 * style or graphics type it works on, so it can be called with any subclass. The helpers share no
 * state and need no call order.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.IntegerAdv;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
namespace beeBookDX
{
    public partial class BookMarketPressure : D2DControl
    {
        internal static Form ShowTaskMessageForm<T0, T1, T2>(T1 text, T0 caption, bool option, T2 owner, int unusedFirst, char unusedSecond)
            where T0 : class
            where T1 : class
            where T2 : IWin32Window
        {
            // Casting through object lets the generic text and caption reach the dialog as
            // strings; a non-string value at run time throws InvalidCastException, while null
            // passes through as a null string.
            object result = beeUI.beeDialogs.ShowTaskMessage((string)(object)text, (string)(object)caption, option, owner);
            // The dialog's result is returned as a Form, so a result of any other type throws
            // InvalidCastException here.
            return (Form)result;
        }

        internal static Rectangle GetClientBounds<T0>(T0 control, char unusedFirst, short unusedSecond) where T0 : Control
        {
            // ClientRectangle is in client coordinates, so its location is always (0,0) and only
            // its size reflects the control.
            return control.ClientRectangle;
        }

        internal static void SetTabReorderEnabled<T0>(T0 tabControl, bool enabled, short unusedFirst, short unusedSecond) where T0 : SuperTabControl
        {
            tabControl.ReorderTabsEnabled = enabled;
        }

        internal static SubItemsCollection GetTabItems<T0>(T0 tabControl, short unusedFirst, char unusedSecond) where T0 : SuperTabControl
        {
            return tabControl.Tabs;
        }

        internal static void SetPanelColorScheme<T0>(T0 panel, eDotNetBarStyle style, int unusedFirst, short unusedSecond) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        internal static void SetAttachedControl<T0, T1>(T0 tabItem, T1 control, short unusedFirst, short unusedSecond)
            where T0 : SuperTabItem
            where T1 : Control
        {
            // Only a SuperTabControlPanel can be attached; any other control passed in throws
            // InvalidCastException at this cast.
            tabItem.AttachedControl = (SuperTabControlPanel)(Control)control;
        }

        internal static void SetGlobalItem<T0>(T0 item, bool globalItem, int unusedFirst, short unusedSecond) where T0 : BaseItem
        {
            item.GlobalItem = globalItem;
        }

        internal static void SetBorderType<T0>(T0 style, eBorderType border, char unusedFirst, short unusedSecond) where T0 : ItemStyle
        {
            style.Border = border;
        }

        internal static void SetGradientAngle<T0>(T0 style, int angle, short unusedFirst, int unusedSecond) where T0 : ItemStyle
        {
            style.GradientAngle = angle;
        }

        internal static void SetAutoCheckOnClick<T0>(T0 button, bool autoCheck, short unusedFirst, char unusedSecond) where T0 : ButtonX
        {
            button.AutoCheckOnClick = autoCheck;
        }

        internal static void SetInputHorizontalAlignment<T0>(T0 control, DevComponents.Editors.eHorizontalAlignment alignment, short unusedFirst, char unusedSecond) where T0 : VisualControlBase
        {
            control.InputHorizontalAlignment = alignment;
        }

        internal static void SetIntegerValue<T0>(T0 input, int value, int unusedFirst, char unusedSecond) where T0 : DevComponents.Editors.IntegerInput
        {
            input.Value = value;
        }

        internal static ElementStyle GetBorderStyle<T0>(T0 textBox, char unusedFirst, char unusedSecond) where T0 : TextBoxX
        {
            return textBox.Border;
        }

        internal static void SetComboBoxStyle<T0>(T0 comboBox, eDotNetBarStyle style, char unusedFirst, short unusedSecond) where T0 : ComboBoxEx
        {
            comboBox.Style = style;
        }

        internal static void DisposeObject<T0>(T0 d2dObject, short unusedFirst, char unusedSecond) where T0 : D2DObject
        {
            // Disposing releases the underlying Direct2D resource, so the object must not be drawn
            // with or disposed again afterwards by other callers.
            d2dObject.Dispose();
        }

        internal static void SetTextAntialias<T0>(T0 graphics, D2DTextAntialiasMode mode, char unusedFirst, short unusedSecond) where T0 : D2DGraphics
        {
            graphics.TextAntialias = mode;
        }

        internal static void FillRect<T0>(T0 graphics, D2DRect rect, D2DColor color, short unusedFirst, short unusedSecond) where T0 : D2DGraphics
        {
            // The rectangle is filled with the given solid color on this graphics.
            graphics.FillRectangle(rect, color);
        }

        internal static D2DDevice GetDevice<T0>(T0 control, short unusedFirst, int unusedSecond) where T0 : D2DControl
        {
            // Returns the control's Direct2D device, through which device-bound resources such as
            // brushes and bitmaps for this control are created.
            return control.Device;
        }
    }
}
