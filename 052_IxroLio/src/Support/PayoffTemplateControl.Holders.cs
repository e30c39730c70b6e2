// The control holders Support.ColorSettingsControl and Support.ColorSettingsPanel keep their layout in (written
// from their uses there).
using System.ComponentModel;
using System.Windows.Forms;

namespace Support
{
    sealed partial class PayoffTemplateControl
    {
        internal sealed class ResourceHolder
        {
            public IContainer components;
            public beeUI.beeTableLayoutPanel layoutPanel;
            public Label noteLabel;
        }

        internal sealed class LayoutControls
        {
            public IContainer components;
            public beeUI.beeTableLayoutPanel layoutPanel;
            public Label captionLabel, firstLabel, footerLabel, leftLabel, noteLabel, rightLabel, secondLabel, subtitleLabel,
                titleLabel, valueLabel;
        }
    }
}
