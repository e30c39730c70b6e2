/*
 * Fills two asset-type collections once for the type, and loads instruments for the window.
 * LoadSymbols2 waits for the bank's preload to finish, fetches instruments, and shows them or the
 * search view. It then builds the tree, clears the loading flag and runs the post-loading actions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DataFeed;
using SaxoBank;

namespace App.Streaming
{
	internal sealed partial class InstrumentSearchWindow : SymbolSelectionWindow
	{
		static InstrumentSearchWindow()
		{
			// Every entry here also appears in AssetTypes2.
			AssetTypes = new AssetType[]
			{
				AssetType.CfdIndexOption,
				AssetType.FuturesOption,
				AssetType.FxBinaryOption,
				AssetType.FxKnockInOption,
				AssetType.FxKnockOutOption,
				AssetType.FxNoTouchOption,
				AssetType.FxOneTouchOption,
				AssetType.FxVanillaOption,
				AssetType.StockIndexOption,
				AssetType.StockOption
			};
			AssetTypes2 = new List<AssetType>
			{
				AssetType.StockIndex,
				AssetType.Stock,
				AssetType.ContractFutures,
				AssetType.FuturesStrategy,
				AssetType.CfdOnIndex,
				AssetType.CfdOnStock,
				AssetType.CfdOnFutures,
				AssetType.FxSpot,
				AssetType.Bond,
				AssetType.StockIndexOption,
				AssetType.StockOption,
				AssetType.FuturesOption,
				AssetType.CfdIndexOption,
				AssetType.FxForwards,
				AssetType.FxVanillaOption,
				AssetType.FxBinaryOption,
				AssetType.FxKnockInOption,
				AssetType.FxKnockOutOption,
				AssetType.FxNoTouchOption,
				AssetType.FxOneTouchOption,
				AssetType.ManagedFund,
				AssetType.MutualFund,
				AssetType.Cash
			};
		}

		private void LoadSymbols2()
		{
			// Returning here skips the tree, the loading flag and the post-loading actions.
			if (searchState.Bank == null)
			{
				return;
			}
			// Blocks the calling thread, polling every 50 ms with no timeout, until preloading is
			// done.
			while (!searchState.Bank.Preloaded.Value)
			{
				Task.Delay(50).Wait();
			}

			if (searchState.Bank != null)
			{
				object value = null;
				if (searchState.Bank.web_api != null)
				{
					value = searchState.Bank.web_api.GetInstruments(searchState.Bank, 15);
				}
				// A null web_api, a result of another type or an empty list all lead to the search
				// view.
				List<SearchInstrumentsDescription> searchInstrumentsDescriptions = value as List<SearchInstrumentsDescription>;
				if (searchInstrumentsDescriptions != null && searchInstrumentsDescriptions.Count >= 1)
				{
					PopulateResults(searchInstrumentsDescriptions);
				}
				else
				{
					ShowSearchView();
				}
			}

			PopulateTree();
			// Cleared only after the tree is built.
			loading.Value = false;
			RunPostLoadingActions();
		}

		private void RefreshResults()
		{
			ShowSearchView();
		}

		private void PopulateTreeOnUiThread()
		{
			PopulateTree();
		}

		private void OnFilterChanged()
		{
			PopulateGrid();
		}
	}
}
