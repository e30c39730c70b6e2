// The analysis charts' settings dialog, which the strategy evaluator (ctlStrategyEvaluatorCompound)
// opens with the charts' font and 3D X-axis input and reads back after OK; no file holds the dialog itself (its other
// pieces are the static proxies of this class). Written from its callers: only the members they use, no texts of its own.
using System;
using System.Drawing;
using System.Windows.Forms;
using beeUI;

namespace IxroLio.Tools.Forms
{
    public partial class frmAnalysisChartSettings : Form
    {
        private readonly Button fontButton;
        private readonly ComboBox axisInputCombo;
        private readonly Button okButton;
        private readonly Button cancelButton;
        private Font selectedFont;

        /// <summary>The dialog starts on the caller's font and axis input; the caller disposes its font after the dialog.</summary>
        public frmAnalysisChartSettings(Font font, Chart3DAxisInput axisInput)
        {
            selectedFont = (Font)font.Clone();

            fontButton = new Button { Location = new Point(12, 12), Size = new Size(260, 26) };
            fontButton.Click += OnFontButtonClick;

            axisInputCombo = new ComboBox { Location = new Point(12, 46), Size = new Size(260, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            // One entry per value (the enum names each value several times): the first name of each.
            foreach (Chart3DAxisInput value in Enum.GetValues(typeof(Chart3DAxisInput)))
                if (!axisInputCombo.Items.Contains(value))
                    axisInputCombo.Items.Add(value);
            axisInputCombo.SelectedItem = axisInput;

            okButton = new Button { Location = new Point(116, 80), Size = new Size(75, 23), DialogResult = DialogResult.OK, Text = DialogResult.OK.ToString() };
            cancelButton = new Button { Location = new Point(197, 80), Size = new Size(75, 23), DialogResult = DialogResult.Cancel, Text = DialogResult.Cancel.ToString() };

            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(284, 115);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { fontButton, axisInputCombo, okButton, cancelButton });
            ShowFont();
        }

        /// <summary>The font chosen in the dialog (the starting font until the user picks another).</summary>
        public Font SelectedFont
        {
            get { return selectedFont; }
        }

        /// <summary>The 3D charts' X-axis input chosen in the dialog.</summary>
        public Chart3DAxisInput XAxisInput
        {
            get { return (Chart3DAxisInput)axisInputCombo.SelectedItem; }
        }

        /// <summary>The grid tab's permission check: the user's licence decides (as 008's charts ask it).</summary>
        internal static bool HasUserPermission(calneVo.UserPermissions permission, int key1, char key2)
        {
            return calneVo.UserInfo.HasPermission(permission);
        }

        private void OnFontButtonClick(object sender, EventArgs e)
        {
            using (FontDialog dialog = new FontDialog { Font = selectedFont })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    selectedFont = dialog.Font;
                    ShowFont();
                }
            }
        }

        private void ShowFont()
        {
            fontButton.Font = selectedFont;
            fontButton.Text = selectedFont.Name + " " + selectedFont.SizeInPoints;
        }
    }
}
