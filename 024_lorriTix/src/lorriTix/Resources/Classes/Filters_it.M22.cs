// The controls of the pair settings dialog (SpreadGridViews/PairSettingsForm.cs) that its InitializeComponent creates and its
// code reads through one holder of this type; no file holds the holder (M22), written from the dialog: one field per control
// it names, of the type it creates there.
namespace lorriTix.Resources.Classes
{
    internal sealed partial class Filters_it
    {
        internal sealed class FilterDialogControls
        {
            internal DevComponents.DotNetBar.Controls.GroupPanel AdvancedGroup;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
            internal beeUI.beeTableLayoutPanel ContentLayout;
            internal DevComponents.DotNetBar.PanelEx ContentPanel;
            internal System.Windows.Forms.Label DescriptionLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
            internal beeUI.beeTableLayoutPanel FilterLayout;
            internal DevComponents.Editors.ComboItem FirstComboItem;
            internal DevComponents.DotNetBar.Controls.GroupPanel GeneralGroup;
            internal System.Windows.Forms.Label LimitLabel;
            internal DevComponents.DotNetBar.Controls.GroupPanel LimitsGroup;
            internal DevComponents.Editors.DoubleInput MaximumInput;
            internal System.Windows.Forms.Label MaximumLabel;
            internal DevComponents.Editors.DoubleInput MinimumInput;
            internal System.Windows.Forms.Label MinimumLabel;
            internal System.Windows.Forms.Label NameLabel;
            internal beeUI.beeTableLayoutPanel NameLayout;
            internal DevComponents.DotNetBar.ButtonX OkButton;
            internal System.Windows.Forms.Label PeriodLabel;
            internal DevComponents.Editors.ComboItem SecondComboItem;
            internal System.Windows.Forms.Label StatusLabel;
            internal DevComponents.Editors.DoubleInput StepInput;
            internal DevComponents.Editors.ComboItem ThirdComboItem;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label TypeLabel;
            internal beeUI.beeTableLayoutPanel TypeLayout;
            internal System.Windows.Forms.Label ValueLabel;
        }
    }
}
