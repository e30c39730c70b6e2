namespace IxroLio.Workflow.Designer.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    #pragma warning disable 1591

    internal sealed partial class ctlStrategyQuickAlerts {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal ctlStrategyQuickAlerts() {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new System.Resources.ResourceManager("IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts", typeof(ctlStrategyQuickAlerts).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ReadResourceText() {
            return ResourceManager.GetString("", resourceCulture);
        }

        internal static string ReadResourceValue() {
            return ResourceManager.GetString("", resourceCulture);
        }

        internal static string ReadResourceEntry() {
            return ResourceManager.GetString("", resourceCulture);
        }

        internal static string ReadResourceItem() {
            return ResourceManager.GetString("", resourceCulture);
        }

        internal static string ReadResourceLabel() {
            return ResourceManager.GetString("", resourceCulture);
        }

        internal static string ReadResourceTag() {
            return ResourceManager.GetString("", resourceCulture);
        }

        internal static string ReadResourceTitle() {
            return ResourceManager.GetString("", resourceCulture);
        }

        internal sealed partial class DesignerControls {
            internal System.Runtime.InteropServices.HandleRef handleRef;
            internal IxroLio.Workflow.Diagram.RhomboidNode rhomboidNode;
            internal bool isEnabled;
            internal System.Drawing.Color borderColor;
            internal System.ComponentModel.IContainer components;
            internal beeUI.beeTableLayoutPanel mainLayoutPanel;
            internal DevComponents.DotNetBar.ButtonX okButton;
            internal DevComponents.DotNetBar.ButtonX cancelButton;
            internal beeUI.beeTableLayoutPanel buttonLayoutPanel;
            internal System.Windows.Forms.Label titleLabel;
            internal beeUI.beeTableLayoutPanel valueLayoutPanel;
            internal System.Windows.Forms.Label valueLabel;
            internal beeUI.beeTableLayoutPanel comboLayoutPanel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx comboBox;
            internal System.Windows.Forms.Label textLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX textBox;
            internal beeUI.beeDoubleInput minValueInput;
            internal beeUI.beeDoubleInput ResourceTools;
            internal System.Windows.Forms.Timer refreshTimer;
            internal DevComponents.DotNetBar.Controls.CheckBoxX enabledCheckBox;
            internal DevComponents.DotNetBar.Controls.GroupPanel leftGroupPanel;
            internal DevComponents.DotNetBar.Controls.GroupPanel rightGroupPanel;
            internal DevComponents.DotNetBar.ButtonX browseButton;
            internal System.Windows.Forms.OpenFileDialog openFileDialog;

            internal DesignerControls() {
            }
        }
    }
}
