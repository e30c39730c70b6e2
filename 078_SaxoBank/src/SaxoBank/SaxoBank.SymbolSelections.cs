/*
 * Builds symbol selections for every instrument sharing the reference instrument's asset type,
 * then blocks until their detailed info is loaded. Missing or empty input returns null. Each
 * matching symbol gets a formatted contract-size description before being added. A detail request
 * signals completion through a callback that sets a flag, which the method polls.
 */
using SaxoBank.Resources.Forms;
using App.Streaming;
using calneVo;
using zalneBex;
using DataFeed;
using Newtonsoft.Json;
using RestSharp;
using SaxoBank.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SaxoBank
{
    using SymbolSelection = DataFeed.SymbolSelection;
	public partial class SaxoBank : IDataFeed
	{
		private IList<SymbolSelection> GetSymbolSelections(SearchInstrumentsDescription c, List<SearchInstrumentsDescription> e, AccountDetails o)
		{
			{
				if (c == null)
				{
					return null;
				}
				// An empty candidate list is treated the same as a null one.
				if (e == null || e.Count < 1)
				{
					return null;
				}
				if (!c.GroupID.HasValue)
				{
					return null;
				}
				if (o == null)
				{
					return null;
				}
				List<SymbolSelection> list = new List<SymbolSelection>();
				try
				{
					foreach (SearchInstrumentsDescription item in e.Where((SearchInstrumentsDescription x) => 
						(x.AssetType == c.AssetType)))
					{
						if (item == null)
						{
							continue;
						}
						object obj = item.GetSymbol(this, o);
						// Results that are not a SymbolSelection are dropped.
						if (obj is SymbolSelection)
						{
							string errorTitle = "Contract specification error";
							string errorText = (obj as SymbolSelection).Symbol;
							// Contract size is point value times lot size, e.g. 10 × 100 gives
							// 1000.
							double contractSize = (obj as SymbolSelection).PointValue * ((SymbolSelection)obj).LotSize;
							IComparable obj2 = FrmSymbolSelection.FormatText<object, object, string>(errorTitle, errorText, contractSize.ToString("c/m", MarginOverviewPanel.ResolveCulture('m', '/')), 47, 73);
							AccountDetailsControl.SetSymbolDescription<SymbolSelection, string>((SymbolSelection)obj, (string)obj2, 228, 163);
							list.Add(obj as SymbolSelection);
						}
					}
					calneVo.ThreadSafeBool detailsLoaded = new calneVo.ThreadSafeBool(false);
					CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
					try
					{
						SearchInstrumentsDescription.GetDetailedSymbolsInfo(list, this, o, delegate
						{
							detailsLoaded.Value = true;
						}, cancellationTokenSource);
						int tickCount = Environment.TickCount;
						// Polls every 10 ms and requests cancellation once more than 30000 ms have
						// passed since the request started.
						while (!detailsLoaded.Value)
						{
							if (Environment.TickCount - tickCount > 30000)
							{
								cancellationTokenSource.Cancel();
							}
							Thread.Sleep(10);
						}
					}
					finally
					{
						cancellationTokenSource?.Dispose();
					}
				}
				catch (Exception ex)
				{
					// Errors are logged rather than rethrown, so the list built so far is still
					// returned.
					Logger.DFSaxo.Error(ex);
				}
				return list;
			}
		}
	}
}
