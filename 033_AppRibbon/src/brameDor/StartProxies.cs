// Call wrappers the start's code (MainRibbonForm's constructor, its ribbon builders and holders,
// MainForm, the welcome panel) calls and no file held: each does what its name and arguments say;
// the trailing char/int arguments are obfuscation and are ignored.
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace brameDor.Resources.Forms.Ribbon
{
    internal sealed partial class RibbonOverSpreadScanner
    {
        [SecuritySafeCritical]
        internal static void AddRibbonItem<T0, T1>(T1 items, T0 item, char key, int salt) where T0 : BaseItem where T1 : SubItemsCollection
        {
            items.Add(item);
        }

        [SecuritySafeCritical]
        internal static SubItemsCollection GetRibbonBarItems<T0>(T0 bar, int key, int salt) where T0 : RibbonBar
        {
            return bar.Items;
        }
    }

    internal static partial class RibbonNew
    {
        [SecuritySafeCritical]
        internal static void SetImagePosition<T0>(T0 button, eImagePosition position, int key, char salt) where T0 : ButtonItem
        {
            button.ImagePosition = position;
        }
    }

    internal sealed partial class RibbonNewsReader
    {
        [SecuritySafeCritical]
        internal static void AddClickHandler<T0, T1>(T0 item, T1 handler, int key, int salt) where T0 : BaseItem where T1 : class
        {
            item.Click += (EventHandler)(object)handler;
        }
    }

    internal sealed partial class RibbonHelp
    {
        [SecuritySafeCritical]
        internal static ComboBox.ObjectCollection GetItems<T0>(T0 combo, int key, int salt) where T0 : ComboBoxItem
        {
            return combo.Items;
        }
    }

    internal sealed partial class RibbonTools
    {
        [SecuritySafeCritical]
        internal static object GetSelectedItem<T0>(T0 combo, char key, char salt) where T0 : ComboBoxItem
        {
            return combo.SelectedItem;
        }

        [SecuritySafeCritical]
        internal static void SetButtonImage<T0, T1>(T0 button, T1 image, int key, int salt) where T0 : ButtonItem where T1 : Image
        {
            button.Image = image;
        }
    }

    internal sealed partial class RibbonIcebergStrategyGridAnalysis
    {
        [SecuritySafeCritical]
        internal static void SetLabelWidth<T0>(T0 label, int width, int key, int salt) where T0 : LabelItem
        {
            label.Width = width;
        }
    }

    internal static partial class RibbonIcebergStrategySimpleGridAnalysis
    {
        [SecuritySafeCritical]
        internal static RibbonPanel GetPanel<T0>(T0 tab, char key, int salt) where T0 : RibbonTabItem
        {
            return tab.Panel;
        }

        [SecuritySafeCritical]
        internal static void SetLicenseKey<T0, T1>(T1 bar, T0 licenseKey, char key, char salt) where T0 : class where T1 : RibbonBar
        {
            bar.LicenseKey = licenseKey as string;
        }
    }
}

namespace brameDor.Resources.Forms.Ribbon
{
    internal static partial class RibbonIcebergStrategyGeneral
    {
        [SecuritySafeCritical]
        internal static void SetItemChecked<T0>(T0 button, bool value, int key, int salt) where T0 : ButtonItem
        {
            button.Checked = value;
        }
    }

    internal static partial class RibbonTPOImages
    {
        [SecuritySafeCritical]
        internal static void ApplyLayoutOrientation<T0>(T0 container, eOrientation orientation, char key, int salt) where T0 : ItemContainer
        {
            container.LayoutOrientation = orientation;
        }
    }
}

namespace brameDor.Resources.Forms
{
    internal sealed partial class frmMain
    {
        [SecuritySafeCritical]
        internal static void SetItemTag<T0, T1>(T1 item, T0 tag, int key, int salt) where T1 : BaseItem
        {
            item.Tag = tag;
        }
    }

    internal static partial class frmMainImages
    {
        [SecuritySafeCritical]
        internal static void SetDoubleInputValue<T0>(T0 input, double value, char key, char salt) where T0 : DoubleInput
        {
            input.Value = value;
        }
    }

    internal sealed partial class frmAbout
    {
        [SecuritySafeCritical]
        internal static void SetControlText<T0, T1>(T0 control, T1 text, int key, char salt) where T0 : Control where T1 : class
        {
            control.Text = text as string;
        }
    }
}

namespace brameDor
{
    internal partial class frmCalcoliRapidi
    {
        [SecuritySafeCritical]
        internal static void SetAutoExpandOnClick<T0>(T0 button, bool value, char key, char salt) where T0 : ButtonItem
        {
            button.AutoExpandOnClick = value;
        }
    }

    internal static partial class frmCalcoliRapidiCommissioni
    {
        [SecuritySafeCritical]
        internal static object GetSelectedItem<T0>(T0 combo, char key, int salt) where T0 : ComboBoxItem
        {
            return combo.SelectedItem;
        }
    }

    public partial class FormGlobalLayout
    {
        [SecuritySafeCritical]
        internal static int GetSelectedIndex<T0>(T0 combo, int key, int salt) where T0 : ComboBoxItem
        {
            return combo.SelectedIndex;
        }
    }

    public partial class MainWindowWorkspace
    {
        [SecuritySafeCritical]
        internal static void SetCornerType<T0>(T0 style, eCornerType cornerType, int key, int salt) where T0 : ElementStyle
        {
            style.CornerType = cornerType;
        }
    }

    public partial class frmConnectDataFeed
    {
        [SecuritySafeCritical]
        internal static SubItemsCollection GetBarItems<T0>(T0 bar, int key, char salt) where T0 : Bar
        {
            return bar.Items;
        }

        [SecuritySafeCritical]
        internal static void InvalidateControl<T0>(T0 control, char key, char salt) where T0 : Control
        {
            control.Invalidate();
        }
    }
}

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class chartBacktest
    {
        // The welcome page's buttons (WelcomePanel.cs passes beeUI.WelcomeButton controls).
        [SecuritySafeCritical]
        internal static void SetButtonImage(beeUI.WelcomeButton button, Image image, int key, char salt)
        {
            button.Image = image;
        }
    }
}

namespace App.Ribbon
{
    internal sealed partial class MainForm2
    {
        [SecuritySafeCritical]
        internal static void SetItemSpacing<T0>(T0 container, int spacing, char key, char salt) where T0 : ItemContainer
        {
            container.ItemSpacing = spacing;
        }
    }

    internal sealed partial class IcebergStrategyPanel
    {
        [SecuritySafeCritical]
        internal static bool IsButtonChecked<T0>(T0 button, int key, int salt) where T0 : ButtonItem
        {
            return button.Checked;
        }
    }

    internal static partial class ComboBoxHelper
    {
        [SecuritySafeCritical]
        internal static void SetSelectedIndex<T0>(T0 combo, int index, char key, int salt) where T0 : ComboBoxItem
        {
            combo.SelectedIndex = index;
        }
    }

    internal static partial class ThemeSelectorControl
    {
        [SecuritySafeCritical]
        internal static void SetDock<T0>(T0 control, DockStyle dock, int key, char salt) where T0 : Control
        {
            control.Dock = dock;
        }
    }

    internal sealed partial class SuperGridView
    {
        [SecuritySafeCritical]
        internal static void SetLabelHeight<T0>(T0 label, int height, char key, int salt) where T0 : LabelItem
        {
            label.Height = height;
        }
    }

    internal sealed partial class TradingSettingsPanel
    {
        [SecuritySafeCritical]
        internal static void SetControlName<T0, T1>(T0 control, T1 name, int key, char salt) where T0 : Control where T1 : class
        {
            control.Name = name as string;
        }
    }
}
