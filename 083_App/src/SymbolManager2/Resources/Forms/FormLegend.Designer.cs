using SymbolManager2;
using SymbolManager2.Forms;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using App.GridEditing;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace SymbolManager2.Resources.Forms
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class FormLegend
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal FormLegend()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("SymbolManager2.Resources.Forms.FormLegend", typeof(FormLegend).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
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

        internal static string LegendText1()
        {
            return ResourceManager.GetString(FormWizardCommissioni.DecodeString(235220532, '~', 5), resourceCulture);
        }

        internal static string LegendText2()
        {
            return ResourceManager.GetString(CtlSecurityDetailsVirtual.DecodeString(2069683541, 27, 8, 0), resourceCulture);
        }

        internal static string LegendText3()
        {
            return ResourceManager.GetString(FormWizardCommissioni.DecodeString(235219293, 'a', 8), resourceCulture);
        }

        internal static string LegendText4()
        {
            return ResourceManager.GetString(CtlSecurityDetailsVirtual.DecodeString(2069683527, 18, 12, 4), resourceCulture);
        }

        internal static string LegendText5()
        {
            return ResourceManager.GetString(ComboBoxHelpers.GetCachedString('\u0011', 7, 1185773673, null), resourceCulture);
        }

        internal static string LegendText6()
        {
            return ResourceManager.GetString(ComboBoxHelpers.GetCachedString('Û', 5, 1185773678, null), resourceCulture);
        }

        internal static string LegendText7()
        {
            return ResourceManager.GetString(BrokerCostsWizardForm.DecodeString(1329798054, 'í', 2), resourceCulture);
        }

        internal static void ApplyColumnEditing<T0>(T0 column, bool allowEdit, char seedA, char seedB) where T0 : GridColumn
        {
            column.AllowEdit = allowEdit;
        }

        internal static Background GetStyleBackground<T0>(T0 style, int seedA, char seedB) where T0 : VisualStyle
        {
            return style.Background;
        }

        internal static ElementStyle GetMouseDownStyle<T0>(T0 panel, short seedA, int seedB) where T0 : PanelControl
        {
            return panel.StyleMouseDown;
        }

        internal static int ReadIntCell<T0, T1, T2>(T2 grid, T0 row, T1 key, int defaultValue, char seedA, char seedB) where T0 : GridRow where T2 : beeSuperGrid
        {
            return grid.GetIntCell(row, (object)key, defaultValue);
        }

        internal static void RefreshGridElement<T0>(T0 element, char seedA, char seedB) where T0 : GridElement
        {
            element.InvalidateRender();
        }

        internal static global::System.Windows.Forms.FormWindowState GetWindowState<T0>(T0 form, char seedA, int seedB) where T0 : global::System.Windows.Forms.Form
        {
            return form.WindowState;
        }

        internal sealed class LegendControls
        {
            internal int Spacing;
            internal int Padding;
            internal IContainer Components;
            internal beeTableLayoutPanel LayoutPanel;
            internal global::System.Windows.Forms.Label TitleLabel;
            internal ComboBoxEx ColorCombo;
            internal beeCheckBoxList ItemList;

            internal LegendControls()
            {
            }
        }

        internal sealed class LegendEditorControls
        {
            internal IContainer Components;
            internal global::System.Windows.Forms.Label NameLabel;
            internal global::System.Windows.Forms.Label ValueLabel;
            internal global::System.Windows.Forms.Label UnitLabel;
            internal global::System.Windows.Forms.Label DescriptionLabel;
            internal global::System.Windows.Forms.Label CaptionLabel;
            internal TextBoxX SearchBox;
            internal beeDoubleInput MinInput;
            internal beeDoubleInput MaxInput;
            internal ComboBoxEx TypeCombo;
            internal ComboBoxEx ScaleCombo;
            internal ButtonX ApplyButton;
            internal global::System.Windows.Forms.Label HintLabel;
            internal TextBoxX TitleBox;
            internal global::System.Windows.Forms.Label StatusLabel;

            internal LegendEditorControls()
            {
            }
        }
    }
}
