/*
 * Handles the strategy alert dialog's buttons and check box: previewing and browsing for a sound
 * file, toggling the repeat count, and closing with OK or Cancel. OK saves only after
 * EnableCheckChanged has set alertOptions.isEnabled.
 */
using System;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace IxroLio.Workflow.Designer
{
public partial class frmEditStrategyAlert : DevComponents.DotNetBar.Metro.MetroForm
{
private void PlaySoundPreview(object sender, EventArgs e)
{
// A path that does not exist simply returns, so an empty or stale text box plays nothing.
if (!File.Exists(NameTextBox.Text)) return;
using (SoundPlayer player = new SoundPlayer(NameTextBox.Text))
{ player.Play(); }
}
private void EnableCheckChanged(object sender, EventArgs e)
{
if (SendEmailCheckBox.Checked) repeatCountInput.Enabled = false;
else repeatCountInput.Enabled = true;
// This is set on every toggle, checked or unchecked, and it is what allows OK to save.
alertOptions.isEnabled = true;
}
private void CancelButtonClick(object sender, EventArgs e)
{
DialogResult = DialogResult.Cancel;
Close();
}
private void OkButtonClick(object sender, EventArgs e)
{
// When isEnabled is false, nothing is saved and the form closes without DialogResult being set to
// OK.
if (alertOptions.isEnabled)
{
SaveOperand2(condition);
SaveExecutorSettings(null);
DialogResult = DialogResult.OK;
}
Close();
}
private void BrowseSoundFile(object sender, EventArgs e)
{
global::IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.SetFileDialogPaths<string, FileDialog>(alertOptions.openFileDialog, global::StrategyAlertEditors.StrategyAlertEditor.CombinePath<string, string>(global::IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.GetDocumentsFolder('ǭ', 'Ǽ'), global::IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts.DecodeString(null, 465019370, 3), 'Β', 990), 'µ', 'ª');
global::IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties.SetFileDialogPaths<string, FileDialog>(alertOptions.openFileDialog, string.Empty, 'ȷ', 'ȗ');
// Only an OK in the file dialog replaces the path; cancelling keeps the previous text.
if (alertOptions.openFileDialog.ShowDialog() == DialogResult.OK) NameTextBox.Text = alertOptions.openFileDialog.FileName;
}
}
}
