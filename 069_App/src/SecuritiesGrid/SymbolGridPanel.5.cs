/*
 * Fills the caller's list with the SymbolSelection of each item enumerated from the grid, and does
 * nothing when either argument is null. It makes a FrmSymbolsCreation form, counts the items in
 * one pass, then walks them again. The form is closed and disposed, and Enabled is set back to
 * true, in finally.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using LannoVia;

namespace SecuritiesGrid;

internal sealed partial class SymbolGridPanel : UserControl
{
    public void CollectSymbolSelections(LannoVia.LannoVia b, List<SymbolSelection> f)
	{
		if (b != null && f != null) {
            ControlUtil.ႠႷ<Control>(this, false, 966, 1021);
            ColorHelper.ႠႠ(744, 717);
            FrmSymbolsCreation frmSymbolsCreation = new FrmSymbolsCreation();
			// The list is cleared first, so after an exception it holds only the selections
			// gathered before the failure.
			f.Clear();
            ControlHelpers.ႳႼ<Control>(frmSymbolsCreation, 375, 'ķ');
            try
			{
                HashSet<int> hashSet = new HashSet<int>();
                // num is the total from the first pass and num2 the count handled so far; both go
                // with the form to the call on each step.
                int num = 0;
                int num2 = 0;
                foreach (object item in LannoVia.Resources.LannoVia.ႤႭ<GridPanel>(ControlAccess.Ⴍ<SuperGridControl>(controlSet.ႠႣ, 'h', 'e'), 741, 734))
				{

                    _ = item;
                    num++;
                }
                foreach (object item2 in LannoVia.Resources.LannoVia.ႤႭ<GridPanel>(ControlAccess.Ⴍ<SuperGridControl>(controlSet.ႠႣ, 'ʟ', 'ʒ'), 677, 670))
				{
                    GridRow gridRow = item2 as GridRow;
                    if (gridRow != null)
					{
                        CursorHelper.ႨႭ<string, FrmSymbolsCreation>(frmSymbolsCreation, DiagnosticsHelper.ႰႰ<GridRow, object, beeSuperGrid>(controlSet.ႠႣ, gridRow, (SymbolManagerConnector.UnderlyingGrid.SecuritiesColumns)1, 967, 984), 593, 'ɦ');
                    }
					object selection = GetSelectedSymbol(gridRow);
                    if (ControlHelpers.ႳႣ<SymbolSelection, SymbolSelection>(selection as SymbolSelection, null, 46, 14))
					{
						f.Add((SymbolSelection)selection);
                        // Only positive IDs are kept, and the HashSet drops duplicates, so each ID
                        // is sent once.
                        if ((selection as SymbolSelection).SecurityID > 0)
						{
                            hashSet.Add((selection as SymbolSelection).SecurityID);
                        }
					}
					// num2 counts every item, including those that are not rows or give no
					// selection.
					num2++;
                    ColorHelper.ႠႣ<FrmSymbolsCreation>(frmSymbolsCreation, num, num2, 698, '˵');
                }
                // This is skipped if any item throws, since control jumps to the catch.
                SymbolManagerConnector.UnderlyingGrid.UpdateLastUseDateForSymbols(hashSet.ToArray());
            }
			catch (Exception ex)
			{
				Exception ex2 = ex;
                // The exception is logged and not rethrown.
                zalneBex.Logger.DFIWBank.Error(ex2);
            }
			finally
			{
                (frmSymbolsCreation as Form).Close();
                (frmSymbolsCreation as Component).Dispose();
                base.Enabled = true;
            }
        }
    }
}
