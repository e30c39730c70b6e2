// Missing members of ChartSelectionGridControl, written from its callers (GeneratorPanel): the list of underlyings
// (ChartSelections) an expert runs on, added through the chart selection dialog and removed by selection.
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;

namespace RichTextEditing
{
    internal partial class ChartSelectionGridControl
    {
        private readonly ListBox selectionList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, SelectionMode = SelectionMode.MultiExtended };

        private List<ChartSelection> chartSelections;

        public ChartSelectionGridControl()
        {
            Controls.Add(selectionList);
        }

        public List<ChartSelection> ChartSelections
        {
            get { return chartSelections; }
            set
            {
                chartSelections = value;
                ReloadList();
            }
        }

        private void ReloadList()
        {
            selectionList.BeginUpdate();
            selectionList.Items.Clear();
            if (chartSelections != null)
                foreach (ChartSelection cs in chartSelections)
                    if (cs != null)
                        selectionList.Items.Add(cs);
            selectionList.EndUpdate();
        }

        public void AddSelection()
        {
            if (chartSelections == null)
                return;
            using (FrmSelectChart dialog = new FrmSelectChart((ChartSelection)null))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                ChartSelection cs = ChartSettingsControl.GetChartSelection<FrmSelectChart>(dialog, 0, 117);
                if (cs == null)
                    return;
                chartSelections.Add(cs);
            }
            ReloadList();
        }

        public void RemoveSelected()
        {
            if (chartSelections == null)
                return;
            foreach (object item in selectionList.SelectedItems)
                chartSelections.Remove(item as ChartSelection);
            ReloadList();
        }
    }
}
