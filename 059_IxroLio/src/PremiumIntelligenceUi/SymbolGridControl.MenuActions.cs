/*
 * Handles the grid's mouse and menu actions for symbols. A double-click on a color cell opens a
 * color dialog seeded from the symbol's light or dark style color. Menu commands drop one symbol's
 * cache or all caches and report success with a task message. New symbols are added as two rows,
 * one in the main grid and one in superGrid; the superGrid row is tracked under a fresh Guid in
 * gridRowsById, and the option chain is either applied at once or loaded on a background task.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            // The picker carries the event args, owner and chosen symbol so the dialog's submit
            // callback can still reach them after this handler returns.
            DoubleClickColorPicker picker = new DoubleClickColorPicker();
            picker.DoubleClickArgs = e;
            picker.Owner = this;
            // Each guard returns quietly, so double-clicks outside a symbol row, or on columns
            // without a GenericColumnTag, do nothing.
            if (picker.DoubleClickArgs == null || picker.DoubleClickArgs.GridCell == null || picker.DoubleClickArgs.GridCell.GridRow == null)
                return;
            GridColumn column = picker.DoubleClickArgs.GridCell.GridColumn;
            if (column == null)
                return;
            GenericColumnTag sourceTag = picker.DoubleClickArgs.GridCell.GridColumn.Tag as GenericColumnTag;
            if (sourceTag == null)
                return;
            picker.Symbol = picker.DoubleClickArgs.GridCell.GridRow.Tag as SymbolDefinition;
            if (picker.Symbol == null)
                return;
            // Only the Color column opens the dialog; any other tagged column ends here.
            if ((ColumnIdMain)sourceTag.columnID != ColumnIdMain.Color)
                return;
            picker.ColorIndex = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor);
            // A luminance above 127 counts as a light canvas, so the light-style color is edited:
            // a luminance of 200 picks LightStyleColor, while 127 or below picks DarkStyleColor.
            picker.DarkColor = picker.ColorIndex > 127 ? picker.Symbol.LightStyleColor : picker.Symbol.DarkStyleColor;
            picker.ColorDialog = new frmColorSelection(picker.DarkColor);
            picker.ColorDialog.OnSubmit += picker.OnColorSelected;
            // Show is non-modal, so this handler returns at once and the chosen color arrives
            // later through OnSubmit.
            picker.ColorDialog.Show();
        }

        private void OnContextMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Closing the menu hides these items, so they stay hidden at the next opening unless
            // something shows them again.
            this.formContext.CopyMenuItem.Visible = false;
            this.exportMenuItem.Visible = false;
            this.menuSeparator.Visible = false;
        }

        private void OnSymbolSelectionChanged(object sender, EventArgs e)
        {
            if (this.selectedSymbol == null)
                return;
            // The text is captured before selectedSymbol is cleared so the message can still name
            // the symbol.
            string symbol = this.selectedSymbol.ToString();
            CtlPremiumIntelligence premiumControl = this.PremiumControl;
            bool removed = premiumControl != null && premiumControl.RemoveSymbolCache(this.selectedSymbol);
            // Cleared whether or not removal succeeded, so each selection is handled only once.
            this.selectedSymbol = null;
            // A missing PremiumControl counts as not removed, so no message is shown.
            if (!removed)
                return;
            beeDialogs.ShowTaskMessage(IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString013(), string.Format(IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString012(), symbol), true, null);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void OnClearCachesClicked(object sender, EventArgs e)
        {
            CtlPremiumIntelligence premiumControl = this.PremiumControl;
            // With no PremiumControl, or when ClearAllCaches returns false, the handler exits
            // without a message.
            bool cleared = premiumControl != null && premiumControl.ClearAllCaches();
            if (!cleared)
                return;
            beeDialogs.ShowTaskMessage(IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString013(), IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString010(), true, null);
        }

        private HashSet<string> CollectSymbolNames()
        {
            HashSet<string> names = new HashSet<string>();
            // Non-row elements, rows whose Tag is not a SymbolDefinition and definitions with a
            // null Symbol are skipped; the set drops duplicate identifiers.
            foreach (GridElement element in this.formContext.Grid.PrimaryGrid.Rows)
            {
                GridRow gridRow = element as GridRow;
                SymbolDefinition symbolDefinition = gridRow != null ? gridRow.Tag as SymbolDefinition : null;
                if (symbolDefinition != null && symbolDefinition.Symbol != null)
                    names.Add(SymbolDefinitionList.GetIdentifier(symbolDefinition.Symbol, '\u0010', '\u0004'));
            }

            return names;
        }

        /// <summary>
        /// Adds the symbol's identifier to compSet as a side effect, so the caller's set also
        /// records it.
        /// </summary>
        private void AddSymbolRow(SymbolDefinition sd, HashSet<string> compSet)
        {
            OptionChainLoadClosure closure = new OptionChainLoadClosure();
            closure.Symbol = sd;
            closure.Panel = this;
            if (closure.Symbol?.Symbol == null)
                return;
            // HashSet.Add returns false for an identifier already present, which makes a repeated
            // symbol a no-op.
            if (!compSet.Add(SymbolDefinitionList.GetIdentifier(closure.Symbol.Symbol, '\u0314', '\u0300')))
                return;

            closure.TargetRow = new GridRow();
            closure.TargetRow.Tag = closure.Symbol;
            IxroLio.Tools.FrmExportSettings.CreateGridRowCells(closure.TargetRow, this.formContext.Grid.PrimaryGrid, 't', 1);
            GridCell symbolCell = IxroLio.Tools.Forms.frmOptionEvaluator.GetGridCell(this.formContext.Grid, closure.TargetRow, (object)ColumnIdMain.Symbol, 325, 322);
            GridCell statusCell = IxroLio.Tools.Forms.frmOptionEvaluator.GetGridCell(this.formContext.Grid, closure.TargetRow, (object)ColumnIdMain.Status, 91, 92);
            GridCell strikesCell = IxroLio.Tools.Forms.frmOptionEvaluator.GetGridCell(this.formContext.Grid, closure.TargetRow, (object)ColumnIdMain.Strikes, 539, 540);
            GridCell lastCell = IxroLio.Tools.Forms.frmOptionEvaluator.GetGridCell(this.formContext.Grid, closure.TargetRow, (object)ColumnIdMain.Last, 788, 787);
            // GetGridCell may return null, so each value is written only when its cell exists.
            if (symbolCell != null)
                symbolCell.Value = closure.Symbol.Symbol.ToString();
            if (statusCell != null)
                statusCell.Value = IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString052();
            if (strikesCell != null)
                strikesCell.Value = (object)closure.Symbol.NumStrikes;
            if (lastCell != null)
                lastCell.Value = (object)closure.Symbol.Last;
            this.formContext.Grid.PrimaryGrid.Rows.Add(closure.TargetRow);

            // A second row for the same symbol goes into superGrid; this row, not the main-grid
            // row, is the one stored in gridRowsById.
            closure.SourceRow = new GridRow();
            IxroLio.Tools.FrmExportSettings.CreateGridRowCells(closure.SourceRow, this.superGrid.PrimaryGrid, 'Ù', 172);
            GridCell volatilityCell = IxroLio.Tools.Forms.frmOptionEvaluator.GetGridCell(this.superGrid, closure.SourceRow, (object)ColumnIdVolatility.Symbol, 118, 113);
            if (volatilityCell != null)
                volatilityCell.Value = (object)closure.Symbol.Symbol.Name;
            this.superGrid.PrimaryGrid.Rows.Add(closure.SourceRow);
            this.ResizeGridToRows();

            // A new Guid per call keeps the key unique, so AddOrUpdate normally inserts rather
            // than calling ResolveRow.
            closure.ChainId = Guid.NewGuid();
            this.gridRowsById.AddOrUpdate(closure.ChainId, closure.SourceRow, new Func<Guid, GridRow, GridRow>(closure.ResolveRow));
            // A chain that is already loaded is applied synchronously on the calling thread.
            // Otherwise loading runs on the thread pool through the closure, which still holds
            // both rows and the Guid.
            if (closure.Symbol.Chain != null)
            {
                this.ApplyOptionChain(closure.TargetRow, closure.Symbol.Chain, closure.ChainId, closure.Symbol.Expiries, new int?(closure.Symbol.NumStrikes));
                return;
            }

            Task.Run(new Action(closure.LoadOptionChain));
        }
    }
}
