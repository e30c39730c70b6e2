/*
 * Event handlers for the result analyzer form that edit the grid's columns, show or hide the
 * _recordStorici panel, save the current result, load a project and switch the row-selection
 * filter mode. Several menu and toolbar handlers only forward to another handler, so a button item
 * and its toolbar counterpart share one code path. The three filter handlers each check one of
 * three button items, clear the other two, then re-run selectRow on ExtractedGrdrow.
 * _disponi_per_panel rebuilds the primary grid's columns from the features returned by
 * GetAllAvailableColums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using beeScripts;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace beeOptimizer
{
	public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Splits the primary grid's columns into visible and hidden lists, each ordered by
        /// DisplayIndex, and passes both to the column dialog.
        /// </summary>
        private void ris_buttonX_x_Click(object sender, EventArgs e)
        {
            List<GridColumn> visibleColumns = new List<GridColumn>();
            List<GridColumn> hiddenColumns = new List<GridColumn>();
            GridColumnCollection gridColumns = _myGrid.PrimaryGrid.Columns;
            int last = gridColumns.Count - 1;
            for (int r = 0; r <= last; r++)
            {
                if (gridColumns[r].Visible)
                    visibleColumns.Add(gridColumns[r]);
                else
                    hiddenColumns.Add(gridColumns[r]);
            }

            object dlg = new frmDataManagerColumns_dotnetbar(
                visibleColumns.OrderBy(c => c.DisplayIndex).ToList(),
                hiddenColumns.OrderBy(c => c.DisplayIndex).ToList());
            // The finally block disposes the dialog even if ShowDialog throws; the is-check is
            // needed because dlg is typed as object.
            try
            {
                ((Form)dlg).Text = "Edit analysis columns";
                                ((Form)dlg).ShowDialog();

            }
            finally
            {
                if (dlg is IDisposable)
                {
                    ((IDisposable)dlg).Dispose();
                }
            }

            // Runs after the modal dialog closes, so any column changes made in it are applied to
            // the grid.
            updateAssettedDatagridColumns();


        }
        private void apriFileStorico_Click(object sender, EventArgs e)
        {
            ris_buttonX_x_Click(RuntimeHelpers.GetObjectValue(sender), e);
        }
        /// <summary>
        /// The panel and its splitter are toggled together so the splitter never shows without its
        /// panel, and historicRecord_buttonItem's check state follows the panel's visibility; the
        /// button text is set empty in both branches.
        /// </summary>
        private void showStorico_toolStripButton_Click(object sender, EventArgs e)
        {
            if (_recordStorici.Visible)
            {
                _recordStorici.Visible = false;
                _recordStoriciSplitter.Visible = false;
                showStorico_toolStripButton.Text = "";
                historicRecord_buttonItem.Checked = false;
            }
            else
            {
                _recordStorici.Visible = true;
                _recordStoriciSplitter.Visible = true;
                showStorico_toolStripButton.Text = "";
                historicRecord_buttonItem.Checked = true;
            }
        }

        private void Result_analyzer_Click(object sender, EventArgs e)
        {

        }

        private void apriFileStorico_buttonItem_Click(object sender, EventArgs e)
        {
            apriFileStorico_Click(RuntimeHelpers.GetObjectValue(sender), e);
        }

        private void historicRecord_buttonItem_Click(object sender, EventArgs e)
        {
            showStorico_toolStripButton_Click(RuntimeHelpers.GetObjectValue(sender), e);
        }

        private void Salva_xls_Click(object sender, EventArgs e)
        {
        
            DateTime dt;
            object s;

            dt = _CurrentLoaded.CreationDate;
            // The file name joins the underlying name, the signal name and the creation date as
            // four-digit year, two-digit month and two-digit day; s holds a string, so the as-cast
            // passes it through unchanged.
            s = _CurrentLoaded._NomeSottostante + "" + _CurrentLoaded._SignalName + "" + dt.ToString("yyyyMMdd");
            SalvaRisultatoCorrente(s as string, _CurrentLoaded, _DefaultSaveFolder);
        }
        private void apriFileStorico1_Click(object sender, EventArgs e)
        {
            LoadProgettoDaFileSuDisco();
        }
        private void Button3_Click(object sender, EventArgs e)
        {
            PropertyGridForm.ShowThings(this);
        }
        private void btnApplyRowSelectionFilter_Click(object sender, EventArgs e)
        {
            // The three button items act as mutually exclusive filter options; this handler
            // selects highLightedInThisBlock.
            highLightedInThisBlock_buttonItem.Checked = true;
            highlightedInanyOptimization_buttonItem.Checked = false;
            rowsInCurrentOptimization_buttonItem.Checked = false;

            // Re-applies selection to the extracted row so the new mode takes effect at once;
            // skipped when no row is extracted or m.selectionSuspended is set.
            if (ExtractedGrdrow != null && !m.selectionSuspended)
            {
                this.selectRow(ExtractedGrdrow);
            }
        }
        private void btnApplyRowSelectionFilter_toolStripButton_Click(object sender, EventArgs e)
        {
            highLightedInThisBlock_buttonItem.Checked = false;
            highlightedInanyOptimization_buttonItem.Checked = true;
            rowsInCurrentOptimization_buttonItem.Checked = false;

            if (ExtractedGrdrow != null && !m.selectionSuspended)
            {
                this.selectRow(ExtractedGrdrow);
            }
        }

        private void btnDeselectionFilter_toolStripButton_Click(object sender, EventArgs e)
        {
            highLightedInThisBlock_buttonItem.Checked = false;
            highlightedInanyOptimization_buttonItem.Checked = false;
            rowsInCurrentOptimization_buttonItem.Checked = true;

            if (ExtractedGrdrow != null && !m.selectionSuspended)
            {
                this.selectRow(ExtractedGrdrow);
            }
        }

        /// <summary>
        /// Any column change re-runs updateAssettedDatagridColumns.
        /// </summary>
        private void _myGrid_ColumnChanged(object sender, GridColumnEventArgs e)
        {
            updateAssettedDatagridColumns();
        }
        /// <summary>
        /// Clears the primary grid's columns and the feature list, refills the list from
        /// GetAllAvailableColums for result e, which may update p and q by reference, then adds
        /// each feature's column to the grid and appends it to i. i is created when null; entries
        /// already in i are kept.
        /// </summary>
        private void _disponi_per_panel(GridPanel a, OptimizationResult e, ref List<GridColumn> i, ref List<Param> p, ref List<ColumnTAG> q)
        {
            if (i == null)
                i = new List<GridColumn>();

            a.ReadOnly = false;
            a.AllowEdit = true;
            a.AllowEdit = true;
            a.ReadOnly = false;
            _myGrid.PrimaryGrid.Columns.Clear();
            _AllPotentialFeatures.Clear();
            _AllPotentialFeatures = GetAllAvailableColums(e, ref p, ref q);
            {
                var withBlock = _AllPotentialFeatures.GetEnumerator();
                while (withBlock.MoveNext())
                {
                    var v = withBlock.Current.GetColum();
                    _myGrid.PrimaryGrid.Columns.Add(v as GridColumn);
                    i.Add(v as GridColumn);
                }
            }
        }
    }
}
