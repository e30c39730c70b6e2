using System.Resources;
using System.Globalization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Dynamic;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace lorriTix.Resources.Classes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed partial class Filters_it
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Filters_it()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Classes.Filters.it", typeof(Filters_it).Assembly);
                    resourceMan = temp;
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

        [System.Security.SecuritySafeCriticalAttribute()]
        internal static void SetDialogResult<T0>(T0 form, System.Windows.Forms.DialogResult result, int key, short salt) where T0 : System.Windows.Forms.Form
        {
            form.DialogResult = result;
        }

        [System.Security.SecuritySafeCriticalAttribute()]
        internal static void ConfigureGridPanel<T0>(T0 panel, bool enabled, int key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.AllowEdit = enabled;
            panel.ShowDropShadow = enabled;
        }

        [System.Security.SecuritySafeCriticalAttribute()]
        internal static void ConfigureGridContainer<T0>(T0 container, bool showCheckBox, short key, short salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            container.ShowCheckBox = showCheckBox;
        }

        [System.Security.SecuritySafeCriticalAttribute()]
        internal static double RoundValue(double value, char key, char salt)
        {
            return System.Math.Round(value);
        }

        [System.Security.SecuritySafeCriticalAttribute()]
        internal static global::System.Drawing.Size GetClientSize<T0>(T0 control, int key, char salt) where T0 : System.Windows.Forms.Control
        {
            return control.ClientSize;
        }

        [System.Security.SecuritySafeCriticalAttribute()]
        internal static void RefreshControl<T0>(T0 control, short key, char salt) where T0 : System.Windows.Forms.Control
        {
            control.Update();
            control.BringToFront();
        }

        [System.Security.SecuritySafeCriticalAttribute()]
        internal static bool IsColumnFrozen<T0>(T0 column, short key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            return column.IsHFrozen;
        }

        [System.Security.SecuritySafeCriticalAttribute()]
        internal static global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles GetCellStyles<T0>(T0 styles, char key, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
        {
            global::DevComponents.DotNetBar.SuperGrid.Style.VisualStyles<global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle> cellStyles = styles.CellStyles;
            return (object)cellStyles as global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles;
        }

        internal sealed class FilterDialogControls
        {

            internal DevComponents.DotNetBar.ButtonX OkButton;

            internal DevComponents.DotNetBar.ButtonX CancelButton;

            internal System.Windows.Forms.Label TitleLabel;

            internal beeUI.beeTableLayoutPanel ContentLayout;

            internal System.Windows.Forms.Label MinimumLabel;

            internal System.Windows.Forms.Label MaximumLabel;

            internal System.Windows.Forms.Label ValueLabel;

            internal System.Windows.Forms.Label DescriptionLabel;

            internal beeUI.beeTableLayoutPanel FilterLayout;

            internal System.Windows.Forms.Label StatusLabel;

            internal System.Windows.Forms.Label NameLabel;

            internal beeUI.beeTableLayoutPanel NameLayout;

            internal System.Windows.Forms.Label TypeLabel;

            internal beeUI.beeTableLayoutPanel TypeLayout;

            internal System.Windows.Forms.Label PeriodLabel;

            internal System.Windows.Forms.Label LimitLabel;

            internal DevComponents.DotNetBar.Controls.GroupPanel GeneralGroup;

            internal DevComponents.DotNetBar.PanelEx ContentPanel;

            internal DevComponents.Editors.ComboItem FirstComboItem;

            internal DevComponents.Editors.ComboItem SecondComboItem;

            internal DevComponents.Editors.ComboItem ThirdComboItem;

            internal DevComponents.Editors.DoubleInput MinimumInput;

            internal DevComponents.Editors.DoubleInput MaximumInput;

            internal DevComponents.Editors.DoubleInput StepInput;

            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;

            internal DevComponents.DotNetBar.Controls.GroupPanel AdvancedGroup;

            internal DevComponents.DotNetBar.Controls.GroupPanel LimitsGroup;

            internal FilterDialogControls()
            {
            }
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct SymbolMenuState
        {

            internal System.Collections.Generic.Dictionary<string, lorriTix.RealMarket.OrdersSymbolSettings> SettingsBySymbol;

            internal System.Tuple<DataFeed.SymbolSelection, lorriTix.RealMarket.OrdersSymbolSettings> CurrentSelection;

            internal DevComponents.DotNetBar.PanelEx SymbolPanel;

            internal System.Windows.Forms.ContextMenuStrip SymbolContextMenu;

            internal System.Windows.Forms.ToolStripMenuItem RemoveMenuItem;

            internal System.Windows.Forms.ToolStripMenuItem EditMenuItem;

            internal System.Windows.Forms.ToolStripMenuItem ViewMenuItem;

        }
    }
}
