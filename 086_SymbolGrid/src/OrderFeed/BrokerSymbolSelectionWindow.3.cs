/*
 * Handles the buttons of a symbol picker dialog and builds its selection result. OK imports
 * symbols from the browser into multipleSelection, Select takes the editor's single selection, and
 * Cancel clears both lists. CreateSelectionResult packs the symbol, description and category into
 * a selection context.
 */
using System;
using System.Windows.Forms;
using DataFeed;

namespace OrderFeed;

/// <summary>
///   Form that implements user selectable/searchable list of symbols.
/// </summary>
internal sealed partial class BrokerSymbolSelectionWindow : SymbolSelectionWindow
{
	/// <summary>
	///   Put symbol selection into BrokerOrderParameters at the right place.
	/// </summary>
	/// <returns>Selection context holding the BrokerOrderParameters for the selection made.</returns>
	private SymbolCache.SelectionContext CreateSelectionResult()
	{
		SymbolCache.SelectionContext result = new SymbolCache.SelectionContext
		{
			BrokerParameters = new BrokerOrderParameters
			{
				Symbol = this.context.SymbolBox.Text,
				Description = this.context.DescriptionBox.Text
			},
			ContextId = this.categoryCombo.SelectedValue
		};
		if (result.BrokerParameters != null)
		{
			// Runs after Symbol and Description are set, because the broker gets the filled
			// parameters object.
			result.BrokerParameters.AccountString = this.context.Broker.GetAccountString(result.BrokerParameters);
		}
		return result;
	}

	private void OnOkClicked(object sender, EventArgs e)
	{
		this.context.SymbolBrowser.ImportSymbols(this.context.Broker, multipleSelection);
		// If nothing was imported, the dialog stays open with no result.
		if (multipleSelection.Count <= 0)
		{
			return;
		}
		if (!supportMultiple)
		{
			// In single mode only the first imported symbol is kept.
			base.Selection = multipleSelection[0];
		}
		base.DialogResult = DialogResult.OK;
		base.Close();
	}

	private void OnCancelClicked(object sender, EventArgs e)
	{
		multipleSelection.Clear();
		base.Selection = null;
		base.DialogResult = DialogResult.Cancel;
		base.Close();
	}

	private void OnSelectClicked(object sender, EventArgs e)
	{
		multipleSelection.Clear();
		SymbolSelection selection = this.context.SymbolEditor.Selection;
		// A null editor selection still closes with OK, leaving an empty list and a null
		// Selection.
		if (selection != null)
		{
			multipleSelection.Add(selection);
		}
		base.Selection = selection;
		base.DialogResult = DialogResult.OK;
		base.Close();
	}

	private void OnHelpClicked(object sender, EventArgs e)
	{
		// Symbols load and focus moves only if a browser exists, but help is shown either way.
		if (this.context.SymbolBrowser != null)
		{
			this.context.SymbolBrowser.LoadSymbols(false);
			this.context.SymbolBrowser.Focus();
			this.context.SymbolBrowser.FocusFilterEditor();
		}
		base.ShowFastSelectionHelp();
	}
}
