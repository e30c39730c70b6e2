using System;
using ralriTia;
namespace beeUI.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class beeUI
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal beeUI()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("beeUI.Resources.beeUI", ComboItem.GetAssembly<global::System.Type>(typeof(beeUI), 'ͤ', 'ͤ'));
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string String1
        {
            get
            {
                return FontData.Ⴃ<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, AppControl.Ⴈ(1, 1, '\u0001', 88498601), resourceCulture, 601, 521);
            }
        }

        internal static string String2
        {
            get
            {
                return FontData.Ⴃ<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, GenericColumnTag.Ⴀ(5, 1664856832, 7), resourceCulture, 726, 646);
            }
        }

        internal static string String3
        {
            get
            {
                return FontData.Ⴃ<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, HelperIcon.Ⴅ(2, 4, typeof(frmPropertiesGrid), 1736367291), resourceCulture, 691, 739);
            }
        }

        internal static string String4
        {
            get
            {
                return FontData.Ⴃ<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, beeTableLayoutPanel.Ⴓ(null, 5, 127650608, null), resourceCulture, 118, 38);
            }
        }

        internal static string String5
        {
            get
            {
                return FontData.Ⴃ<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, ComboItem.Ⴀ(4, typeof(LastVolumeDirectionCell), 1560824294), resourceCulture, 549, 629);
            }
        }

        internal static string String6
        {
            get
            {
                return FontData.Ⴃ<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, AppControl.Ⴈ(11, 6, 'Y', 88498580), resourceCulture, 389, 469);
            }
        }

        internal static string String7
        {
            get
            {
                return FontData.Ⴃ<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(ResourceManager, GenericColumnTag.Ⴀ(13, 1664856849, 8), resourceCulture, 684, 764);
            }
        }

        [global::System.Security.SecuritySafeCritical]
        static beeUI()
        {
            ComboItem.Ⴍ();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetLocation<TControl>(TControl control, global::System.Drawing.Point location, char key1, char key2) where TControl : global::System.Windows.Forms.Control
        {
            ((global::System.Windows.Forms.Control)control).Location = location;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetImage<TPictureBox, TImage>(TPictureBox pictureBox, TImage image, char key1, char key2) where TPictureBox : global::System.Windows.Forms.PictureBox where TImage : global::System.Drawing.Image
        {
            ((global::System.Windows.Forms.PictureBox)pictureBox).Image = image;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static int GetWidth<TColumn>(TColumn column, short key1, int key2) where TColumn : global::DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            return ((global::DevComponents.DotNetBar.SuperGrid.GridColumn)column).Width;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static double Min(double first, double second, int key1, int key2)
        {
            return global::System.Math.Min(first, second);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetValue<TValue, TCell>(TCell cell, TValue value, int key1, short key2) where TCell : global::DevComponents.DotNetBar.SuperGrid.GridCell
        {
            ((global::DevComponents.DotNetBar.SuperGrid.GridCell)cell).Value = value;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static object GetValue<TCell>(TCell cell, char key1, char key2) where TCell : global::DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return ((global::DevComponents.DotNetBar.SuperGrid.GridCell)cell).Value;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetDisplayIndex<TColumn>(TColumn column, int displayIndex, short key1, int key2) where TColumn : global::DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            ((global::DevComponents.DotNetBar.SuperGrid.GridColumn)column).DisplayIndex = displayIndex;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ResetInputPosition<TControl>(TControl control, short key1, int key2) where TControl : global::DevComponents.Editors.VisualControlBase
        {
            control.ResetInputPosition();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Drawing.Image ImageFromFile<TPath>(TPath path, short key1, char key2) where TPath : class
        {
            return global::System.Drawing.Image.FromFile((string)(object)path);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.DataVisualization.Charting.LabelStyle GetLabelStyle<TAxis>(TAxis axis, int key1, int key2) where TAxis : global::System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return ((global::System.Windows.Forms.DataVisualization.Charting.Axis)axis).LabelStyle;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static object GetSelectedItem<TComboBox>(TComboBox comboBox, short key1, int key2) where TComboBox : global::System.Windows.Forms.ComboBox
        {
            return ((global::System.Windows.Forms.ComboBox)comboBox).SelectedItem;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.ListViewItem FindItemWithText<TText, TListView>(TListView listView, TText text, int key1, char key2) where TText : class where TListView : global::System.Windows.Forms.ListView
        {
            return listView.FindItemWithText((string)(object)text);
        }
    }
}
