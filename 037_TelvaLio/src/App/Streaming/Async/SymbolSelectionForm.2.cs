/*
 * Lazily fills a tree node's children when it is expanded in the symbol selection form. Entries
 * for a node's tag are cached in pendingEntries, and a cached list is replayed through CreateNode.
 * Otherwise the bank's instrument search is queried page by page, and each page is deserialized
 * with Json.NET and turned into child nodes. Some instrument types are expanded further through
 * LoadSymbols, adding one child per returned symbol. The form is disabled with a busy cursor while
 * this runs and is re-enabled in a finally block.
 */
namespace App.Streaming.Async
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DataFeed;
    using DevComponents.AdvTree;
    using TelvaLio;
    using static TelvaLio.BririRio;
    using zalneBex;
    using beeUI;
    using Newtonsoft.Json;

	internal sealed partial class SymbolSelectionForm : SymbolSelectionWindow
	{
		private void ExpandNodeLoad(object sender, AdvTreeNodeCancelEventArgs e)
		{
			// Page size for the search: page i covers rows i to i + 89, so i advances 0, 90, 180
			// and so on.
			const int bulkSize = 90;

			// Each missing prerequisite (bank, event, node, combo selection, account parameters)
			// returns before the form is disabled, so no cleanup is needed yet.
			if (this.Theme.Bank == null) return;
			if (e == null) return;
			if (e.Node == null) return;
			ComboItem comboItem; 
			comboItem = (this.instrumentCombo.SelectedItem as ComboItem);
			if (comboItem == null) return;

			var parameters = comboItem.Value as BrokerOrderParameters;
			if (parameters == null) return;
			// A node that already has children has been loaded before, so expanding it again does
			// nothing.
			if (e.Node.Nodes.Count != 0) return;
			// Refresh and Update paint the disabled, busy state at once, because the searches
			// below run synchronously inside this event handler.
			this.Enabled = false;
			this.Cursor = Cursors.AppStarting;
			this.Refresh();
			this.Update();
			try
			{
 				var tag = e.Node.Tag as string;
				// Returns inside the try still pass through the finally, which restores the cursor
				// and re-enables the form.
				if (string.IsNullOrEmpty(tag)) return;

				List<SymbolEntry> data;
				if(!pendingEntries.TryGetValue(tag, out data))
				{
					data = null;
				}

				// Cached entries are rebuilt through CreateNode without any search.
				if(data != null)
				{
					foreach(var entry in data)
					{
						if(entry is null)	continue;
						var cachedNode = CreateNode(entry);
						if(cachedNode != null)
							e.Node.Nodes.Add(cachedNode);
					}
					return;
				}

				data = new List<SymbolEntry>();
				// The loop has no end condition; it stops on an empty search result or on a page
				// shorter than bulkSize. For example, 200 instruments give pages of 90, 90 and 20,
				// and the loop stops after the third.
				for(var i = 0; ; i += bulkSize)
				{
					var range = string.Format("", i, i + bulkSize - 1);
					var query = string.Format("", new object[] { "", tag, parameters.Account, range });

					var resultTask = this.Theme.Bank.SearchInstruments(query);
					if(string.IsNullOrEmpty(resultTask))
					{
						break;
					}

					var updating = false;
					try
					{
						InstrumentsResponseModel responce = null;
						try
						{
							responce = JsonConvert.DeserializeObject<InstrumentsResponseModel>(resultTask);
						}
						catch(Exception exception)
						{
							responce = null;
							Logger.DFRalvezo.Error(exception);
						}

						// A failed deserialization or a missing collection returns before the
						// cache is written, so the entries gathered so far are not cached and a
						// later expansion of an empty node searches again.
						if(!(responce is InstrumentsResponseModel))
						{
							return;
						}

						if(responce.instrumentsCollection is null)
						{
							return;
						}

						if(responce.instrumentsCollection.instruments is null)
						{
							return;
						}

						// BeginUpdate suspends tree repainting while the page is added; updating
						// records this so the catch can call the matching EndUpdate.
						this.resultTree.BeginUpdate();
						updating = true;
						var instruments = responce.instrumentsCollection.instruments;
						for(int j = 0; j < instruments.Length; j++)
						{
							if(instruments[j] is null)	continue;
							if(instruments[j].isKidApplicable.GetValueOrDefault())
							{
								Logger.DFRalvezo.Debug("Skipped instrument {0} {1}", instruments[j].name, e.Node.Text);
							}

							s.AddOrUpdate(instruments[j].id, instruments[j], (id, r1) => r1);

							// Every branch of this switch ends in continue, so only types outside
							// InstrumentTypes reach the generic SymbolEntry path below.
							if(InstrumentTypes.Contains(instruments[j].type))
							{
								switch(instruments[j].type)
								{
									case "Equity":
										var symbol = new InstrumentQuery
										{
											Symbol = instruments[j].symbol,
											Currency = instruments[j].currency,
											Mic = instruments[j].marketIdentificationCode
										};

										// For an equity, the account's symbol chain is loaded;
										// each element becomes a child with symbol, ISIN,
										// display-name and currency cells, and is cached as a
										// SymbolEntry.
										var chain = this.Theme.Bank.LoadSymbols(parameters.Account, symbol, null) as List<OptionChainElement>;
										if(chain is null)	continue;

										foreach(var element in chain)
										{
											if(element is null)	continue;
											if(element.Symbol == null)	continue;
											var n1 = new Node(element.Symbol.ToString());
											n1.Tag = element.Symbol;
											n1.Cells.Add(new Cell(element.Symbol.Symbol));
											n1.Cells.Add(new Cell(element.Symbol.ISIN));

											string cfi1;

											if(displayNames.TryGetValue("", out cfi1) == false)
												cfi1 = "";

											n1.Cells.Add(new Cell(cfi1));
											n1.Cells.Add(new Cell(element.Symbol.Currency));

											e.Node.Nodes.Add(n1);

											data.Add(new SymbolEntry(element));
										}
										continue;

									case "":
										var selections = this.Theme.Bank.LoadSymbols(instruments[j].symbol, parameters.Account, instruments[j].name, instruments[j].currency);
										if(selections is null)	continue;

										foreach(var sel2 in selections)
										{
											if(sel2 is null)	continue;
											var n2 = new Node(sel2.ToString());
											n2.Tag = sel2;
											n2.Cells.Add(new Cell(sel2.Symbol));
											n2.Cells.Add(new Cell(sel2.ISIN));

											string cfi2;

											if(displayNames.TryGetValue("", out cfi2) == false)
												cfi2 = "Unknown";

											n2.Cells.Add(new Cell(cfi2));
											n2.Cells.Add(new Cell(sel2.Currency));

											e.Node.Nodes.Add(n2);

											data.Add(new SymbolEntry(sel2));
										}
										continue;

									default:
										continue;
								}
							}

							var optionSymbol = new SymbolEntry(instruments[j]);
							data.Add(optionSymbol);

							var n = CreateNode(optionSymbol);
							if(n != null)
								e.Node.Nodes.Add(n);
						}

						this.resultTree.EndUpdate();
						updating = false;
						if (responce.instrumentsCollection.instruments.Length < bulkSize)
						{
							break;
						}
					}
					catch (Exception exception)
					{
						if (updating)
							this.resultTree.EndUpdate();
						Logger.DFRalvezo.Error(exception);
					}
				}

				// Only a loop that ends by break reaches here; the collected list replaces any
				// list already cached for this tag.
				pendingEntries.AddOrUpdate(tag, data, (key, existing) => data);
			}
			catch (Exception exception)
			{
				Logger.DFRalvezo.Error(exception);
			}
			finally
			{
				this.Cursor = Cursors.Default;
				this.Enabled = true;
			}
		}
	}
}
