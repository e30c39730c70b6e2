using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioRecord
    {
        /// <summary>
        /// The colour pickers, labels and panels HedgeSettingsPanel2's designer creates and lays out. No file held
        /// the class; its fields are typed by what the designer assigns to them.
        /// </summary>
        internal sealed class ColorSettingsControls
        {
            public ColorPickerButton PositiveColorButton;
            public ColorPickerButton NegativeColorButton;
            public ColorPickerButton BackgroundColorButton;
            public ColorPickerButton BorderColorButton;
            public ColorPickerButton GridColorButton;
            public ColorPickerButton TextColorButton;
            public ColorPickerButton AxisColorButton;
            public beeUI.beeTableLayoutPanel LayoutPanel;
            public Label LowColorLabel;
            public Label HighColorLabel;
            public Label MidColorLabel;
            public Label NegativeLabel;
            public Label PositiveLabel;
            public PanelEx PreviewPanel;
        }

        /// <summary>
        /// VarSettingsControl's container, the portfolio it edits and the controls its designer creates. No file
        /// held the class; its fields are typed by what VarSettingsControl assigns to them.
        /// </summary>
        internal sealed class PortfolioFormControls
        {
            public IContainer Components;
            public galdaLio.Portfolio.PortfolioData Portfolio;
            public DevComponents.DotNetBar.Controls.ComboBoxEx ExpiryCombo;
            public Label TitleLabel;
            public Label InfoLabel;
        }
    }
}
