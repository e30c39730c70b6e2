/// <summary>
/// Thin generic wrappers that each do one property read, property write, parse or collection call
/// on a Windows Forms or DotNetBar object. Every method takes extra numeric or char arguments, and
/// ApplyElementStyleLayout is the only one whose behaviour depends on them: it combines two of them
/// to pick which ElementStyle property gets the value. The methods keep no state and do not call
/// one another, so they can be used in any order, each acting on the object passed in. TryParseText
/// and SetBaseItemName cast their generic argument through object to string, so it must be a string
/// or null at run time.
/// </summary>
static class PreviewHelpers
{
    [System.Security.SecuritySafeCritical]
    internal static bool TryParseText<T>(T text,
        ref int value,
        char key,
        short salt) where T : class
    {
        // The double cast throws InvalidCastException if T is not string at run time. A null text
        // reaches int.TryParse as null, which returns false and leaves value at 0; "42" gives true
        // and 42.
        return int.TryParse((string)(object)text, out value);
    }

    [System.Security.SecuritySafeCritical]
    internal static bool AreAssembliesDifferent<T0, T1>(T1 first, T0 second, short key, short salt) where
        T0 : System.Reflection.Assembly where T1 : System.Reflection.Assembly
    {
        // Returns true when the two assemblies compare not equal.
        return first != second;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetAutoSize<T>(T control, bool autoSize,
        short key,
        int salt) where T : System.Windows.Forms.Control
    {
        control.AutoSize = autoSize;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetDock<T>(T control, System.Windows.Forms.DockStyle dock,
        int key, char salt) where T : System.Windows.Forms.Control
    {
        control.Dock = dock;
    }

    [System.Security.SecuritySafeCritical]
    internal static void ApplyAmbientSettings<T0, T1>(T0 manager, T1 control,
        DevComponents.DotNetBar.eAmbientSettings settings,
        int key,
        char salt) where T0 : DevComponents.DotNetBar.StyleManagerAmbient where T1 : System.Windows.Forms.Control
    {
        // The settings flags are recorded by the style manager for this control.
        manager.SetEnableAmbientSettings(control,
            settings);
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetCornerType<T>(T style, DevComponents.DotNetBar
            .eCornerType cornerType,
        char key,
        int salt) where T : DevComponents.DotNetBar.ElementStyle
    {
        style.CornerType = cornerType;
    }

    [System.Security.SecuritySafeCritical]
    internal static System.Windows.Forms.ListView.ListViewItemCollection GetListViewItems<T>(T listView,
        short key,
        int salt) where T : System.Windows.Forms.ListView
    {
        // The collection returned belongs to the list view, so adding to or removing from it
        // changes the items shown.
        return listView.Items;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetListViewView<T>(T listView, System.Windows.Forms.View view,
        int key, char salt) where T : System.Windows.Forms.ListView
    {
        listView.View = view;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetMetroColorParameters<T0>(T0 manager,
        DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters,
        int key,
        short salt) where T0 : DevComponents.DotNetBar.StyleManager
    {
        manager.MetroColorParameters = parameters;
    }

    [System.Security.SecuritySafeCritical]
    internal static System.Windows.Forms.Control.ControlCollection GetControlCollection<T>(T control,
        short key,
        int salt) where T : System.Windows.Forms.Control
    {
        // The child collection is the control's own, so callers that add controls here parent them
        // to this control.
        return control.Controls;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetItemGradientAngle<T>(T style, int angle,
        short key,
        char salt) where T : DevComponents.DotNetBar.ItemStyle
    {
        ((DevComponents.DotNetBar.ItemStyle)style).GradientAngle = angle;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetBaseItemName<T0, T1>(T1 item, T0 name,
        int key,
        char salt) where T0 : class where T1 : DevComponents.DotNetBar.BaseItem
    {
        ((DevComponents.DotNetBar.BaseItem)item).Name = (string)(object)name;
    }

    [System.Security.SecuritySafeCritical]
    internal static DevComponents.DotNetBar.SuperTabMenuBox GetSuperTabMenuBox<T>(T controlBox, short key,
        char salt) where T : DevComponents.DotNetBar.SuperTabControlBox
    {
        return controlBox.MenuBox;
    }

    [System.Security.SecuritySafeCritical]
    internal static DevComponents.DotNetBar.SubItemsCollection GetTabSubItems<T>(T tabControl,
        char key,
        char salt) where T : DevComponents.DotNetBar.SuperTabControl
    {
        // The tabs are returned as the control's SubItemsCollection, so changes to it change the
        // tab strip.
        return ((DevComponents
            .DotNetBar.SuperTabControl)tabControl).Tabs;
    }

    [System.Security.SecuritySafeCritical]
    internal static void SetAutoScroll<T>(T control, bool autoScroll,
        short key,
        short salt) where T : System.Windows.Forms.ScrollableControl
    {
        control.AutoScroll = autoScroll;
    }

    [System.Security.SecuritySafeCritical]
    internal static void ApplyElementStyleLayout<T>(T style, int value,
        short key,
        int selector) where T : DevComponents.DotNetBar.ElementStyle
    {
        // The target property comes from (selector ^ key) - 43. For example, key 0 and selector 44
        // give 1, so value becomes BorderBottomWidth. Key 1 and selector 42 give 43 ^ 0... rather
        // 42 ^ 1 = 43, which gives 0 and sets BackColorGradientAngle. Any result outside 0 to 5
        // matches no case, and the style is left unchanged.
        switch ((selector ^ key) - 43)
        {
            case 0:
                ((DevComponents.DotNetBar.ElementStyle)style).
                BackColorGradientAngle = value;
                break;

            case 1:
                ((DevComponents
                    .DotNetBar.ElementStyle)style).BorderBottomWidth = value;
                break;

            case 2:
                ((DevComponents
                    .DotNetBar.ElementStyle)style).BorderLeftWidth = value;
                break;

            case 3:
                ((DevComponents
                    .DotNetBar.ElementStyle)style).BorderRightWidth = value;
                break;

            case 4:
                ((DevComponents.DotNetBar.ElementStyle)style).
                BorderTopWidth = value;
                break;

            // Case 5 sets the rounded-corner diameter rather than a border width.
            case 5:
                ((DevComponents
                    .DotNetBar.ElementStyle)style).CornerDiameter = value;
                break;
        }
    }

    [System.Security.SecuritySafeCritical]
    internal static int AddRowStyle<T0, T1>(T0 rowStyles, T1 rowStyle,
        char key,
        short salt) where T0 :
        System.Windows.Forms.TableLayoutRowStyleCollection where T1 :
        System.Windows.Forms.RowStyle
    {
        // TableLayoutRowStyleCollection.Add returns the index at which the style was added, and
        // that index is passed on to the caller.
        return 
            rowStyles.Add(
                rowStyle);
    }
}
