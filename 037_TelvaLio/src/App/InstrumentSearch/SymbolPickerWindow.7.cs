/*
 * Finishes the picker's loading on the UI thread once a background task ends: the symbol tree is
 * filled, the loading flag cleared, then post-loading actions run. CellTag holds the display
 * fields for one tree row, built from an instrument model, an option chain element or a symbol
 * selection.
 */
using TelvaLio;
using calneVo;
using beeUI;
using DataFeed;
using System;
using System.Threading.Tasks;
using SymbolManagerConnector2.Store;
using System.Windows.Forms;

namespace App.InstrumentSearch
{
	internal sealed partial class SymbolPickerWindow : SymbolSelectionWindow
	{
		/// <summary>
		/// Does nothing once the form is disposed or being disposed; otherwise Invoke blocks until
		/// FinishLoading has run on the UI thread.
		/// </summary>
		private void RunAfterTaskOnUi(Task task)
		{
			if (IsDisposed)
			{
				return;
			}
			if (!Disposing)
			{
				Invoke(new MethodInvoker(FinishLoading));
			}
		}
		
		
		private void FinishLoading()
		{
			PopulateSymbolTree();
			// Cleared after the tree is filled and before the post-loading actions, so those
			// actions run with loading already false.
			loading.Value = false;
			RunPostLoadingActions();
		}
		
		
		private sealed class CellTag
		{
			public CellTag()
			{
			}
		
			public CellTag(InstrumentModel model)
			{
				// A null model leaves every text field empty and HasOptions false.
				if (model == null)
				{
					return;
				}
				Model = model;
				Name = model.name;
				Symbol = model.symbol;
				Isin = model.isincode;
				// Known type codes show their mapped name; unknown codes fall back to the raw
				// code.
				if (!SymbolPickerWindow.SymbolNames.TryGetValue(model.type, out Type))
				{
					Type = model.type;
				}
				Currency = model.currency;
				// A missing hasOptions value counts as false.
				HasOptions = model.hasOptions.GetValueOrDefault();
			}
		
			public CellTag(OptionChainElement element)
			{
				if ((object)element == null || element.Symbol == null)
				{
					return;
				}
				Selection = element.Symbol;
				Name = element.Symbol.SecurityName();
				Symbol = element.Symbol.Symbol;
				Isin = element.Symbol.ISIN;
				if (!SymbolPickerWindow.SymbolNames.TryGetValue(ConditionChecks.DecodeText(936482790, 5, typeof(ControlPropertySetter)), out Type))
				{
					Type = CellAppenders.DecodeText(987687052, 7, 7, null);
				}
				Currency = element.Symbol.Currency;
			}
		
			public CellTag(SymbolSelection selection)
			{
				if (selection == null)
				{
					return;
				}
				Selection = selection;
				Name = selection.SecurityName();
				Symbol = selection.Symbol;
				Isin = selection.ISIN;
				if (!SymbolPickerWindow.SymbolNames.TryGetValue(NewOrderRequest.DecodeText(571110835, 13L, 8), out Type))
				{
					Type = TelvaLio.Resources.UI.DecodeText(2, 459267365, 7);
				}
				Currency = selection.Currency;
			}
		
		
			public InstrumentModel Model;
		
			public SymbolSelection Selection;
		
			public string Name = string.Empty;
		
			public string Symbol = string.Empty;
		
			public string Isin = string.Empty;
		
			public string Type = string.Empty;
		
			public string Currency = string.Empty;
		
			public bool HasOptions;
		}
	}
}
