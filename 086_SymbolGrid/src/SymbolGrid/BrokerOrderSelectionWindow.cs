/*
 * A symbol selection dialog that builds a load request from the account inputs and closes with OK
 * or Cancel. OK and direct selection both fill multipleSelection and set base.Selection. When
 * supportMultiple is false, only the first entry becomes base.Selection. Cancel clears both, so
 * callers see an empty result.
 */
using System;
using System.Windows.Forms;
using DataFeed;

namespace SymbolGrid
{
	internal sealed partial class BrokerOrderSelectionWindow : SymbolSelectionWindow
	{
		private SymbolCache.LoadContext CreateOrderRequest()
		{
			var context = new SymbolCache.LoadContext();
			var parameters = new BrokerOrderParameters();
			SymbolSelectionHolder.AssignBrokerAccount(parameters, Obbeno.Resources.Obbeno.GetText<Control>(this.controls.InputField, 'W', 30), 'Ǧ', 'Ƽ');
			SymbolSelectionHolder.AssignBrokerAccount(parameters, Obbeno.Resources.Obbeno.GetText<Control>(this.accountCombo, 'ˁ', 648), 'ͽ', '̦');
			context.BrokerParams = parameters;
			context.Attempts = CellWriter.GetSelectedItem<ListControl>(this.accountComboBox, '̇', 838);
			if (context != null && context.BrokerParams != null)
			{
				// The account string is derived from the parameters assigned above, so it must be
				// set after both assignments.
				context.BrokerParams.AccountString = this.accountService.GetAccountString(context.BrokerParams);
			}
			return context;
		}

		private void OnOkClicked(object sender, EventArgs e)
		{
			this.controls.SearchForm.Verify(this.accountService, multipleSelection);
			// If verification yields nothing, the dialog stays open.
			if (this.multipleSelection.Count > 0)
			{
				if (!supportMultiple)
				{
					base.Selection = multipleSelection[0];
				}
				SetDialogResult<Form>(this, DialogResult.OK, 219, 148);
				this.Close();
			}
		}

		private void OnCancelClicked(object sender, EventArgs e)
		{
			multipleSelection.Clear();
			base.Selection = null;
			SetDialogResult<Form>(this, DialogResult.Cancel, 985, 918);
			this.Close();
		}

		private void OnSymbolSelected(object sender, EventArgs e)
		{
			// Clearing first leaves exactly the clicked symbol in the list.
			multipleSelection.Clear();
			var selection = selectionModel.Selection;
			if (selection != null)
			{
				multipleSelection.Add(selection as SymbolSelection);
			}
			base.Selection = (SymbolSelection)selection;
			SetDialogResult<Form>(this, DialogResult.OK, 98, 45);
			this.Close();
		}

		private void OnHelpClicked(object sender, EventArgs e)
		{
			// Help is shown even when there is no search form.
			if (this.controls.SearchForm != null)
			{
				this.controls.SearchForm.SetActive(false);
				QuoteSnapshot.TryFocusControl<Control>(this.controls.SearchForm, 'Ǵ', 463);
				this.controls.SearchForm.FastQuerySearch();
			}

			base.ShowFastSelectionHelp();
		}

		internal static System.Reflection.Assembly ResolveAssembly(object sender, ResolveEventArgs eventArgs)
		{
			// Forwards the resolve request to InvokeHandler and returns its result as an assembly.
			return (System.Reflection.Assembly)InvokeHandler("a4ba272c-2b33-4d15-a788-f36761225d70", null, eventArgs, 41465, 14, 200);
		}
	}
}
