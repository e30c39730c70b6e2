// Written (no file of the source holds it): the dialog the chart (ctlChart.20) and its settings form open to edit a
// price style's parameters, from its two calls: it shows the style's editor and closes with OK or Cancel. No texts.
using System.Windows.Forms;
using miraFen;

namespace App.Charting
{
    internal sealed partial class OptimizationDialog : Form
    {
        private readonly Button okButton = new Button();
        private readonly Button cancelButton = new Button();

        // The third argument (true when the chart asks while its style changes) is not pinned by the calls and is not
        // read.
        public OptimizationDialog(ctlChart chart, PriceStyleEditor editor, bool changingStyle)
        {
            okButton.DialogResult = DialogResult.OK;
            okButton.Dock = DockStyle.Bottom;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Dock = DockStyle.Bottom;
            AcceptButton = okButton;
            CancelButton = cancelButton;
            if (editor != null)
            {
                editor.Dock = DockStyle.Fill;
                Controls.Add(editor);
            }
            Controls.Add(okButton);
            Controls.Add(cancelButton);
        }
    }
}
