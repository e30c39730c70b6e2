/*
 * Tears down the chain preview control when Dispose runs with disposing true. Option calculators
 * are released first, then the grid is passed to a helper on the analysis setup form. After that,
 * the control's collections, components and grid are cleared and dropped before the base class
 * disposes.
 */
using System.Collections.Generic;
using DataFeed;
using IxroLio.UI.Controls.Parts;

namespace IxroLio.UI.Controls
{
    public partial class ctlChainPreview : AbstractPartControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs while calcByElement still holds its entries, so the later Clear on it finds
                // an already empty map.
                ReleaseOptionCalcs();
                IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup.ႷႰ(superGrid.PrimaryGrid, 38, 18);

                components?.Dispose(); components = null;

                columnIndexes?.Clear(); columnIndexes = null;
                columnsByKey?.Clear(); columnsByKey = null;
                columnInfo.MenuItems?.Clear(); columnInfo.MenuItems = null;
                chainElements?.Clear(); chainElements = null;
                calcByElement?.Clear();
                columnInfo.ExpirySelections?.Clear(); columnInfo.ExpirySelections = null;
                columnInfo.Strikes?.Clear(); columnInfo.Strikes = null;
                if (superGrid != null)
                {
                    superGrid.PrimaryGrid.Rows.Clear();
                    superGrid.PrimaryGrid.Columns.Clear();
                    superGrid.Dispose();
                }
                superGrid = null; underlying = null;
            }

            // Runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        private void ReleaseOptionCalcs()
        {
            if (calcByElement == null) return;

            // Iterates a copy so the map is emptied before any calculator is disposed. Entries
            // whose value or Calc is null are skipped.
            var snapshot = new Dictionary<OptionChainElement, ChainEntry>(calcByElement);

            calcByElement.Clear();

            foreach (var pair in snapshot)
            {
                if (pair.Value == null) continue;
                if (pair.Value.Calc != null)
                {
                    pair.Value.Calc?.Dispose();
                    pair.Value.Calc = null;
                }
            }
        }
    }
}
