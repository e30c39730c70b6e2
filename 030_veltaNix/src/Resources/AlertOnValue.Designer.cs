namespace veltaNix.Resources {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class AlertOnValue {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal AlertOnValue() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("veltaNix.Resources.AlertOnValue", AlertBase.Ⴃ<global::System.Type>(typeof(AlertOnValue), 443, 482));
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ResourceText1() {
            return global::veltaNix.Properties.Resources.Ⴀ<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(ResourceManager, frmAlertNotify.Ⴗ(null, 0, 1341688908), resourceCulture, 56, 125);
        }

        internal static string ResourceText2() {
            return global::veltaNix.Properties.Resources.Ⴀ<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(ResourceManager, frmAlertNotify.Ⴗ(null, 5, 1341688910), resourceCulture, 612, 545);
        }

        internal static string ResourceText3() {
            return global::veltaNix.Properties.Resources.Ⴀ<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(ResourceManager, frmAlertNotify.Ⴗ(null, 4, 1341688946), resourceCulture, 82, 23);
        }

        internal static string ResourceText4() {
            return global::veltaNix.Properties.Resources.Ⴀ<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(ResourceManager, frmAlertNotify.Ⴗ(null, 3, 1341688958), resourceCulture, 190, 251);
        }

        internal static string ResourceText5() {
            return global::veltaNix.Properties.Resources.Ⴀ<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(ResourceManager, frmAlertNotify.Ⴗ(null, 3, 1341688955), resourceCulture, 700, 761);
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        static AlertOnValue()
        {
            frmAlertEditor.Ⴍ();
        }

        internal static global::System.Reflection.Assembly ResolveAssembly(global::System.Object sender, global::System.ResolveEventArgs args)
        {
            return (global::System.Reflection.Assembly)Ⴄ(null, 225, typeof(ctlEditAlertBase), 149903, args, "358ad06d-90c5-431c-871d-f424c518d57c");
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void WriteToStream<TStream>(TStream stream, byte[] buffer, int offset, int count, char key1, char key2)
        where TStream : global::System.IO.Stream
        {
            stream.Write(buffer, offset, count);
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::System.Windows.Forms.MouseButtons GetMouseButton<TArgs>(TArgs args, short key1, int key2)
        where TArgs : global::System.Windows.Forms.MouseEventArgs
        {
            return args.Button;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<TCell>(TCell cell, int key1, short key2)
        where TCell : global::DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.GridColumn;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void AddToolStripItems<TItems>(TItems items, global::System.Windows.Forms.ToolStripItem[] toAdd, short key1, char key2)
        where TItems : global::System.Windows.Forms.ToolStripItemCollection
        {
            items.AddRange(toAdd);
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetExpandButtonType<TPanel>(TPanel panel, global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, int key1, char key2)
        where TPanel : global::DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ExpandButtonType = buttonType;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static int GetSelectedIndex<TList>(TList list, char key1, char key2)
        where TList : global::System.Windows.Forms.ListControl
        {
            return list.SelectedIndex;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetDropDownStyle<TCombo>(TCombo comboBox, global::System.Windows.Forms.ComboBoxStyle style, char key1, int key2)
        where TCombo : global::System.Windows.Forms.ComboBox
        {
            comboBox.DropDownStyle = style;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetComboBoxStyle<TCombo>(TCombo comboBox, global::DevComponents.DotNetBar.eDotNetBarStyle style, short key1, short key2)
        where TCombo : global::DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            comboBox.Style = style;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::DevComponents.DotNetBar.ElementStyle GetBorder<TTextBox>(TTextBox textBox, char key1, char key2)
        where TTextBox : global::DevComponents.DotNetBar.Controls.TextBoxX
        {
            return textBox.Border;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetStyleClass<TValue, TStyle>(TStyle style, TValue styleClass, int key1, int key2)
        where TValue : class
        where TStyle : global::DevComponents.DotNetBar.ElementStyle
        {
            style.Class = (string)(object)styleClass;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<TControl>(TControl control, short key1, short key2)
        where TControl : global::DevComponents.Editors.VisualControlBase
        {
            return control.BackgroundStyle;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::DevComponents.Editors.InputButtonSettings GetButtonFreeText<TInput>(TInput input, short key1, short key2)
        where TInput : global::DevComponents.Editors.NumericInputBase
        {
            return input.ButtonFreeText;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetDisplayFormat<TValue, TInput>(TInput input, TValue format, int key1, int key2)
        where TValue : class
        where TInput : global::DevComponents.Editors.NumericInputBase
        {
            input.DisplayFormat = (string)(object)format;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetAutoScaleMode<TContainer>(TContainer container, global::System.Windows.Forms.AutoScaleMode mode, int key1, char key2)
        where TContainer : global::System.Windows.Forms.ContainerControl
        {
            container.AutoScaleMode = mode;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::System.Globalization.CultureInfo GetInvariantCulture(short key1, short key2)
        {
            return global::System.Globalization.CultureInfo.InvariantCulture;
        }

        [global::System.Security.SecuritySafeCriticalAttribute()]
        internal static global::System.IAsyncResult BeginInvokeOn<TControl, TDelegate>(TControl control, TDelegate method, global::System.Object[] args, short key1, short key2)
        where TControl : global::System.Windows.Forms.Control
        where TDelegate : global::System.Delegate
        {
            return control.BeginInvoke(method, args);
        }

        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ControlFields
        {
            internal global::System.ComponentModel.IContainer Components;

            internal global::System.Windows.Forms.ToolStripMenuItem MenuItem1;

            internal global::System.Windows.Forms.ToolStripMenuItem MenuItem2;

            internal global::System.Windows.Forms.DataGridViewTextBoxColumn TextColumn1;

            internal global::System.Windows.Forms.DataGridViewTextBoxColumn TextColumn2;

            internal global::DevComponents.DotNetBar.SuperGrid.GridColumn GridColumn1;

            internal global::DevComponents.DotNetBar.SuperGrid.GridColumn GridColumn2;

            internal global::DevComponents.DotNetBar.SuperGrid.GridColumn GridColumn3;
        }
    }
}
