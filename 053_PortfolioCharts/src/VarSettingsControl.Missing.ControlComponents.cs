using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    internal sealed partial class VarSettingsControl
    {
        /// <summary>
        /// PortfolioSettingsPanel4's container and the controls its designer creates. No file held the class; its
        /// fields are typed by what PortfolioSettingsPanel4 assigns to them.
        /// </summary>
        internal sealed class ControlComponents
        {
            public IContainer Container;
            public ColorPickerButton ColorPicker;
            public Label TitleLabel;
            public Label ConfidenceCombo;
            public PanelEx Panel;
        }
    }
}
