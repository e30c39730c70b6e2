/*
 * Event handlers for the template selection form. Two check or uncheck every entry in
 * templateCheckList, three forward their events to other handlers, and two move progress data
 * between a four-item tuple on resultPreview.labelSetup and the progress bar and status label.
 * PublishPreviewData stores the tuple, and UpdatePreviewState reads one back through Set(null).
 */
namespace IxroLio.Search.UI.SimpleDesign
{
    using DevComponents.DotNetBar.Metro;
    using System;
    using System.Windows.Forms;

    public partial class FormSimpleTemplateSelection : MetroForm
    {
        private void ClearCheckedItems(object sender, EventArgs e)
        {
            foreach (ListViewItem item in templateCheckList.Items)
            {
                item.Checked = false;
            }
        }

        private void RefreshCheckedItems(object sender, EventArgs e)
        {
            // Checks every entry, the reverse of ClearCheckedItems.
            foreach (ListViewItem item in templateCheckList.Items)
            {
                item.Checked = true;
            }
        }

        private void HandleSelectAll(object sender, EventArgs e)
        {
            OnEditTemplateClick(sender, e);
        }

        private void HandleClearAll(object sender, EventArgs e)
        {
            OnTemplateOptionsApply(sender, e);
        }

        private void HandleReset(object sender, EventArgs e)
        {
            OnDeleteTemplateClick(sender, e);
        }

        private void UpdatePreviewState(object sender, EventArgs e)
        {
            Tuple<int, int, string, string> progress = resultPreview.labelSetup.Set(null);
            // A null tuple leaves the bar and label showing their previous state.
            if (progress == null)
            {
                return;
            }

            // Maximum is set before Value because ProgressBar throws ArgumentOutOfRangeException
            // for a Value outside Minimum..Maximum. For example, going from 10 of 10 to 30 of 50
            // would fail if Value were set first.
            progressBar.Maximum = progress.Item2;
            progressBar.Value = progress.Item1;
            statusLabel.Text = progress.Item3;
            // Invalidate followed by Update repaints at once, so the change shows even while the
            // UI thread stays busy.
            progressBar.Invalidate();
            progressBar.Update();
            statusLabel.Invalidate();
            statusLabel.Update();
        }

        private void PublishPreviewData(int value, int maximum, string status, string detail, Guid? requestId)
        {
            // The item order must match what UpdatePreviewState reads: Item1 value, Item2 maximum,
            // Item3 status.
            Tuple<int, int, string, string> progress = new Tuple<int, int, string, string>(value, maximum, status, detail);
            resultPreview.labelSetup.Value = progress;
        }
    }
}
