/*
 * Handles symbols for the IB data feed. It fills a futures info block, shows the symbol pick and
 * edit dialogs, builds text keys that identify a contract, moves option-chain cache files to new
 * names, and fetches option chains. GetOptionInfoControl, EditSymbol and GetSymbolIdentification
 * run AdjustFTMIBFutures on the selection before using it. SelectSymbols, PreloadSymbolsList and
 * GetOptionChain catch exceptions and log them to zalneBex.Logger.DFIB instead of passing them on.
 */
using DataFeed;
using OrderEntry;
using System;
using System.Runtime.CompilerServices;

namespace IB
{
	public partial class IBDataFeed : IDataFeed, IBApi.EWrapper
	{
		/// <summary>
		/// Returns and changes nothing if the control or its Symbol is null. Otherwise it writes
		/// the symbol's IB fields in upper case into the text boxes, sets the five captions, and
		/// makes all five label and text pairs visible. Each call adds another 130 to IdealHeight.
		/// </summary>
		public void FillInfoFutureBlock(ctlInfoFutureBlock control)
		{
			if (control == null)
			{
				return;
			}
			if (control.Symbol == null)
			{
				return;
			}
			// The null-conditional operator means a null IB field passes null to
			// SetStringIfChanged rather than throwing.
			control.txtSymbol.SetStringIfChanged(control.Symbol.IB_Symbol?.ToUpper());
			control.txt6.SetStringIfChanged(control.Symbol.IB_Currency?.ToUpper());
			control.txt7.SetStringIfChanged(control.Symbol.IB_Multiplier?.ToUpper());
			control.txt8.SetStringIfChanged(control.Symbol.IB_Exchange?.ToUpper());
			control.txt9.SetStringIfChanged(control.Symbol.IB_PrimaryExchange?.ToUpper());
			control.txt10.SetStringIfChanged(control.Symbol.IB_TradingClass?.ToUpper());
			control.label6.SetStringIfChanged(Properties.Resources.ctlBook_IB_LP_ClearingIDform);
			control.label7.SetStringIfChanged(Properties.Resources.ctlBook_IB_LP_Denominationform);
			control.label8.SetStringIfChanged(Properties.Resources.ctlBook_IB_LP_Clearingformform);
			control.label9.SetStringIfChanged(Properties.Resources.ctlBook_IB_LP_TickValueform);
			control.label10.Text = Properties.Resources.ctlBook_IB_LP_ContractVolform;
			control.label6.Visible = true;
			control.label7.Visible = true;
			control.label8.Visible = true;
			control.label9.Visible = true;
			control.label10.Visible = true;
			control.txt6.Visible = true;
			control.txt7.Visible = true;
			control.txt8.Visible = true;
			control.txt9.Visible = true;
			control.txt10.Visible = true;
			control.IdealHeight += 130;
			// The title is built from the raw IB_Symbol and IB_Multiplier, not from the
			// upper-cased values shown in the boxes.
			control.Title = string.Format(Properties.Resources.DFIB_IB_Product, control.Symbol.IB_Symbol, control.Symbol.IB_Multiplier);
		}

		/// <summary>
		/// The returned panel fills its parent. The caller places it and owns it.
		/// </summary>
		public System.Windows.Forms.UserControl GetOptionInfoControl(SymbolSelection symbol)
		{
			AdjustFTMIBFutures(symbol);
			SymbolDetailsPanel symbolDetailsPanel = new SymbolDetailsPanel
			{
				Dock = System.Windows.Forms.DockStyle.Fill
			};
			symbolDetailsPanel.ShowSymbol(symbol);
			return symbolDetailsPanel;
		}

		/// <summary>
		/// Returns a new list that is never null. It is empty on cancel, on any result other than
		/// OK, or when an exception is caught and logged.
		/// </summary>
		public System.Collections.Generic.List<SymbolSelection> SelectSymbols(SymbolSelectionFlags flags, SymbolSelection previousSymbol = null, System.Collections.Generic.List<int> filterCategories = null)
		{
			System.Collections.Generic.List<SymbolSelection> result = new System.Collections.Generic.List<SymbolSelection>();
			try
			{
				using (SymbolSelectionForm symbolSelectionWindow = new SymbolSelectionForm(this))
				{
					// Each option is a bitwise test on flags. For example, MultiSelect|OnlyOptions
					// sets SupportMultiple and ShowOnlyOptions to true and ShowOnlyCustom to
					// false.
					symbolSelectionWindow.SupportMultiple = (flags & SymbolSelectionFlags.MultiSelect) == SymbolSelectionFlags.MultiSelect;
					symbolSelectionWindow.ShowOnlyOptions = (flags & SymbolSelectionFlags.OnlyOptions) == SymbolSelectionFlags.OnlyOptions;
					symbolSelectionWindow.SupportMultiple = (flags & SymbolSelectionFlags.MultiSelect) == SymbolSelectionFlags.MultiSelect;
					symbolSelectionWindow.ShowOnlyCustom = (flags & SymbolSelectionFlags.OnlyCustom) == SymbolSelectionFlags.OnlyCustom;
					symbolSelectionWindow.FilterCategories = filterCategories;
					if (previousSymbol != null)
					{
						symbolSelectionWindow.SelectedSymbol = previousSymbol;
					}
					if (symbolSelectionWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						result.AddRange(symbolSelectionWindow.MultipleSelection);
					}
				}
			}
			catch (System.Exception ex)
			{
				zalneBex.Logger.DFIB.Error(ex);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public SymbolSelection GetSymbolSelectionFromSymbolManagerID(int symbolManagerID, BrokerOrderParameters bop)
		{
			// Lookup is delegated entirely to ContractCache, keyed by the symbol manager ID
			// together with the broker order parameters.
			return ContractCache.FindSymbolSelection(symbolManagerID, bop);
		}

		/// <summary>
		/// Shared data is read and the caches are refreshed on every call. The cache file renaming
		/// runs only while ConvertCacheFileNames is set.
		/// </summary>
		public void PreloadSymbolsList()
		{
			SymbolSelectionFile.ReadSharedDataIfNeeded(557, 'ɣ');
			ContractCache.RefreshCaches(false);
			if (!beeSettings.IB.ConvertCacheFileNames)
			{
				return;
			}
			System.Collections.Generic.List<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> preloadedSymbols = SymbolManagerConnector.UnderlyingGrid.GetPreloadedSymbols(Properties.Resources.SymbolManagerConnector_UnderlyingGrid_PreloadedSymbolsTable);
			// Returning here leaves ConvertCacheFileNames set, so the renaming is tried again on
			// the next call.
			if (preloadedSymbols == null)
			{
				return;
			}
			foreach (SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData preloadedSymbolData in preloadedSymbols)
			{
				try
				{
					// Only preloaded symbols that have options are processed. Null entries are
					// skipped as well.
					if (preloadedSymbolData == null || !preloadedSymbolData.HasOptions)
					{
						continue;
					}
					SymbolSelection selection = ContractCache.BuildSymbolSelection(preloadedSymbolData, null);
					string oldFileName = OLD_GetOptionsChainCacheFileName(selection, false);
					if (System.IO.File.Exists(oldFileName))
					{
						// The overwrite argument is true, so any file already at the new name is
						// replaced.
						System.IO.File.Copy(oldFileName, GetOptionsChainCacheFileName(selection, false), true);
					}
					oldFileName = OLD_GetOptionsChainCacheFileName(selection, true);
					if (System.IO.File.Exists(oldFileName))
					{
						string text = GetOptionsChainCacheFileName(selection, false);
						// The overwrite argument is false, so File.Copy throws an IOException if
						// the target exists. The catch below logs it and the loop continues.
						System.IO.File.Copy(oldFileName, text, false);
					}
				}
				catch (System.Exception ex)
				{
					zalneBex.Logger.DFIB.Error(ex);
				}
			}
			// The flag is cleared even when some items failed, because per-item errors are caught
			// inside the loop.
			beeSettings.IB.ConvertCacheFileNames = false;
		}

		/// <summary>
		/// Returns false and stores nothing on cancel. On OK it stores the selection under its
		/// ToString text, replacing any earlier entry with the same text, then saves the edited
		/// symbols.
		/// </summary>
		public bool EditSymbol(SymbolSelection Selection)
		{
			AdjustFTMIBFutures(Selection);
			using (ContractEditForm editForm = new ContractEditForm(this, Selection))
			{
				if (editForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
					return false;
				}
				string text = Selection.ToString();
				m_editedSymbols.AddOrUpdate(text, Selection, (string _, SymbolSelection __) => Selection);
				SaveEditedSymbols();
				return true;
			}
		}

		public string GetSymbolIdentification(SymbolSelection Selection)
		{
			AdjustFTMIBFutures(Selection);
			return GetSymbolIdentificationGeneric(Selection, false, null);
		}

		/// <summary>
		/// Returns an empty string for a null selection. The selection is transformed and adjusted
		/// in place before the key is read.
		/// </summary>
		internal static string GetSymbolIdentificationGeneric(SymbolSelection Selection, bool optionChainKey, SymbolSelection underlyingSymbol = null)
		{
			if (Selection == null)
			{
				return string.Empty;
			}
			ApplySymbolTransformations(Selection);
			AdjustFTMIBFutures(Selection);
			// A positive ContractID for either of these two security types makes the contract ID
			// alone the key, and all other fields are ignored.
			if (Selection.ContractID > 0L && (Selection.SecurityType == Properties.Resources.ctlBook_IB_LP_FuturesString || Selection.SecurityType == Properties.Resources.ctlBook_IB_LP_LocalString))
			{
				return string.Format(Properties.Resources.IB_XL_InCurrencyConverter, Selection.ContractID.ToString(), Properties.Resources.SC);
			}
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			list.Add(Selection.Symbol);
			// Option-chain keys also carry the underlying's security type and expiry, but only
			// when an underlying is given.
			if (optionChainKey && underlyingSymbol != null)
			{
				list.Add(underlyingSymbol.SecurityType);
				list.Add(underlyingSymbol.strExpiry);
			}
			list.Add(Selection.SecurityType);
			list.Add(Selection.strExpiry);
			// The invariant culture keeps the key the same across locales. For example, a strike
			// of 12.5 always becomes "12.5", never "12,5".
			list.Add(Selection.Strike.ToString(System.Globalization.CultureInfo.InvariantCulture));
			list.Add(Selection.Right);
			// An empty multiplier is replaced by a fixed resource placeholder, so the field stays
			// present in the key.
			list.Add(string.IsNullOrEmpty(Selection.Multiplier) ? Properties.Resources.beeBookControl_all : Selection.Multiplier);
			// With SMART plus a primary exchange, the primary is used. Any other exchange is used
			// as is. With no exchange, the primary is used if there is one. If neither is set, no
			// field is added.
			if (!string.IsNullOrEmpty(Selection.Exchange))
			{
				if (Selection.Exchange == Properties.Resources.ctlBook_IB_LP_SMART && !string.IsNullOrEmpty(Selection.PrimaryExchange))
				{
					list.Add(Selection.PrimaryExchange);
				}
				else
				{
					list.Add(Selection.Exchange);
				}
			}
			else if (!string.IsNullOrEmpty(Selection.PrimaryExchange))
			{
				list.Add(Selection.PrimaryExchange);
			}
			list.Add(Selection.Currency);
			list.Add(Selection.TradingClass);
			list.Add(Properties.Resources.SQLNull);
			return string.Join(Properties.Resources.SC_2, list.ToArray());
		}

		/// <summary>
		/// Logs the request, then fetches the chain. The result is assigned before the later steps,
		/// so if saving to the cache throws, the fetched chain is still returned. It is null only
		/// when the fetch itself fails.
		/// </summary>
		public DataFeed.OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = default(OptionsChainDownloadFlags), ChainDownloadProgressDelegate OnProgress = null, System.Guid? requestId = default(System.Guid?))
		{
			zalneBex.Logger.DFIB.DebugFormat("GetOptionChain: Symbol={0}, Flags={1}", (selection != null) ? selection.Symbol : null, flags);
			DataFeed.OptionChain result = null;
			try
			{
				result = INT_GetOptionChain(out bool optionsChainRead, out bool shouldknottcache, selection, flags, OnProgress, requestId);
				SetOptionsChainSelectionParameters(selection, result);
				// Completion is reported as 1 of 1 only when the chain was read and a callback was
				// supplied.
				if (optionsChainRead && OnProgress != null)
				{
					OnProgress(1, 1, Properties.Resources.OptionsChain_Completed, null, requestId);
				}
				// The "should not cache" output from the fetch is passed on, so
				// SaveOptionsChainToCache decides whether to write.
				SaveOptionsChainToCache(result, GetOptionsChainCacheFileName(selection, false), shouldknottcache);
			}
			catch (Exception ex)
			{
				zalneBex.Logger.DFIB.Error(ex);
			}
			return result;
		}
	}
}
