// Designer field holders of the Trading.Ui forms: the forms keep their designer fields in these nested
// classes, which are not in the tree; each holds the fields the forms create and read.
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms;

namespace Trading.Ui
{
    internal sealed partial class PropertyGridControl
    {
        /// <summary>The symbol account window's designer fields.</summary>
        internal sealed class TabPageControls
        {
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal PanelEx ContentPanel;
            internal ComboBoxEx ComboBox;
            internal GroupPanel OptionsPanel;
            internal SuperTabControl TabControl;
            internal SuperTabItem TabItem;
            internal SuperTabControlPanel TabPanel;
            internal System.Windows.Forms.Label TitleLabel;
            internal SymbolGridControl GridHost;
        }

        /// <summary>The symbol edit form's designer fields (a struct: the form never creates it).</summary>
        internal struct ControlGroup
        {
            internal System.ComponentModel.IContainer components;
            internal ComboBoxEx accountComboBox;
            internal System.Windows.Forms.Label accountLabel;
            internal ComboBoxEx brokerCostsComboBox;
            internal System.Windows.Forms.Label brokerCostsLabel;
            internal beeUI.beeTableLayoutPanel buttonPanel;
            internal beeUI.beeDoubleInput lotSizeInput;
            internal System.Windows.Forms.Label lotSizeLabel;
            internal PanelEx mainPanel;
            internal System.Windows.Forms.Label nameLabel;
            internal ButtonX okButton;
            internal TextBoxX symbolTextBox;
            internal ComboBoxEx tickSizeComboBox;
            internal System.Windows.Forms.Label tickSizeLabel;
        }
    }

    internal sealed partial class OrderEntryPanel
    {
        /// <summary>The symbol grid control's grid, its panels and buttons, and the row state.</summary>
        internal sealed class LayoutControls
        {
            internal beeUI.beeSuperGrid Grid;
            internal Panel HeaderPanel;
            internal Panel StatusPanel;
            internal ButtonX SelectButton;
            internal ButtonX RegisterButton;
            internal int CurrentRow;
            internal bool IsLoaded;
            internal int SelectedCategoryIndex = -1;
            internal beeUI.beeSuperGrid SymbolsGrid => Grid;
            internal beeUI.beeSuperGrid SuperGrid => Grid;
            internal beeUI.beeSuperGrid SecurityGrid => Grid;
        }
    }
}
