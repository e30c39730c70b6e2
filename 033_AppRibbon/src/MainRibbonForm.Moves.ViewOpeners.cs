using System;
using DataFeed;

namespace App.Ribbon
{
	// Two members the start's code calls on the window and no file holds under those names, taken from their
	// twins of the same shape in other versions' pieces (which keep them), under the start's names.
	// ActivateSymbolView(Guid, SymbolSelection), where the start's ChartHandlers.UpdateChartSymbol (MainForm.ChartHandlers.cs) hands a
	// pick with its view id when no chart takes it: ShowSymbolView (MainRibbonForm.63.2.cs; MainForm.5.2.cs's twin
	// handler names it HandleSymbolSelection), its CreateChartByGuid the start's OpenChartById (MainRibbonForm.ChartOpening.cs, the
	// same dialog flow; 61.2.cs holds the other), its selection and id tests and new id the start's AreEqual, AreGuidsEqual
	// and CreateGuid. ShowAboutDialog(), the start's About command (MainRibbonForm.MenuSelections.cs OnAboutSelected): ShowAboutDialog
	// of MainRibbonForm.86.4.cs (as the start's EventHandlers.OnAboutClick, MainRibbonForm.EventHandlers.cs, does it).
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		/// <summary>
		/// Does nothing for a null selection; otherwise creates the chart and brings the window
		/// forward.
		/// </summary>
		internal void ActivateSymbolView(Guid viewId, SymbolSelection selection)
		{
			if (brameDor.DataManagerExt.AreEqual<SymbolSelection, SymbolSelection>(selection, null, 497, 388)) return;

			// An empty view id is replaced with a new Guid so every view gets a distinct
			// identity.
			if (ViewControlHelpers.AreGuidsEqual(viewId, Guid.Empty, 937, '\u0387'))
			{
				viewId = brameDor.frmAbout.CreateGuid('\u010D', 299);
			}

			OpenChartById(viewId, selection);
			this.BringToFront();

			this.Focus();
		}

		private void ShowAboutDialog()
		{
			new brameDor.frmAbout().Show();
		}
	}
}
