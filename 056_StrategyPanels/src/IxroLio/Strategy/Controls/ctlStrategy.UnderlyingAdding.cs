/*
 * Adds a chosen symbol to the current strategy as a new underlying and reports whether one was
 * created. AddUnderlying first makes sure it runs on the GUI thread, then checks the strategy and
 * data feed, rejects a symbol already in the strategy, and builds the underlying through
 * CreateUnderlying. When the strategy had no underlying before, it also adjusts the column layout,
 * the currency settings, the strategy name and any ETF factor. It can start a background load of
 * the futures chain. AddFuture simply asks the host to reload its underlyings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;

using beeUI;

using DataFeed;

using SymbolManagerConnector;

using IxroLio.UI;

using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Resources;
using IxroLio.Strategy.Resources.Controls;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Forms.Strategy;

using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
	public partial class ctlStrategy : AbstractPartControl
	{
		/// <summary>
		/// Returns false on every early exit and otherwise true exactly when CreateUnderlying
		/// produced an underlying.
		/// </summary>
		public bool AddUnderlying(SymbolSelection symbol)
		{
			// The loader carries the symbol, feed and created underlying so that the GUI-thread
			// retry and the background futures-chain task can use the same state.
			FuturesChainLoader loader = new FuturesChainLoader { owner = this, symbolSelection = symbol };

			if (FuturesOptionsWarningForm.IsControlReady<Control>(this, 91, 109) || PriceFilterDialog.IsControlUsable<Control>(this, 268, 258))
				return false;
			if (FrmAccountMismatch.AreSymbolsEqual<SymbolSelection, SymbolSelection>(loader.symbolSelection, null, 967, 956))
				return false;

			// When the current thread id differs from m_guiThreadID, the work is handed to
			// holder.AddUnderlyingWithSymbol through a delegate invoked on this control, and the
			// result is read from holder.added once that call returns.
			if (FrmAccountMismatch.GetEquityTemplate<Thread>(ctlGeneral.GetCurrentThread(926, 977), 'Ω', '\u0381') != m_guiThreadID)
			{
				ResultHolder holder = new ResultHolder { loader = loader, added = false };

				ctlStrategySettingsAdditionalPayoff.InvokeDelegate<Delegate, Control>(this, new MethodInvoker(holder.AddUnderlyingWithSymbol), 902, 'Ϡ');
				return holder.added;
			}

			// Nothing can be added without a strategy.
			if (strategy == null)
				return false;

			loader.dataFeed = Resources.Forms.frmPendingOrdersWarning.FindDataFeed<SymbolSelection>(loader.symbolSelection, 237, 187);

			// A missing or disconnected feed rejects the symbol before any underlying is created.
			if (loader.dataFeed == null || !loader.dataFeed.IsConnected())
				return false;

			// Each Security in the strategy whose resolved symbol passes the null check is
			// compared with the new selection. A comparison result of zero counts as a duplicate,
			// which shows a localized message and rejects the add.
			if (strategy.Securities != null)
			{
				using (var securities = strategy.Securities.GetEnumerator())
				{
					while (securities.MoveNext())
						if (securities.Current is Security
							&& !FrmAccountMismatch.AreSymbolsEqual<SymbolSelection, SymbolSelection>(ImportPosition.ResolveSymbol<Security>(securities.Current, 685, 754), null, 580, 575)
							&& Resources.ctlStrategy.CompareSymbolSelections<SymbolSelection, SymbolSelection>(ImportPosition.ResolveSymbol<Security>(securities.Current, 924, 963), loader.symbolSelection, 100, 78) == 0)
						{
							IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(Resources.ctlStrategy.GetLocalizedText46(), Resources.ctlStrategy.GetLocalizedText45(), false, null, 551, 'Ɂ');
							return false;
						}
				}
			}

			// This is captured before CreateUnderlying runs, so it describes the strategy as it
			// was before this symbol was added. All layout, currency, naming and ETF steps below
			// depend on it.
			bool isNewStrategy = SecurityBasketControl.GetMainUnderlying<StrategyContext>(strategy, 949, 999) == null
				&& ctlGeneral.IsNullOrEmptyText<string>(ctlStrategySettingsAdditionalPayoff.GetContextName<StrategyContext>(strategy, 294, 'Ō'), 278, 272);

			// A null result skips all post-processing and makes the method return false.
			loader.underlying = CreateUnderlying(loader.dataFeed, loader.symbolSelection);

			if (loader.underlying != null && isNewStrategy)
			{
				bool alternateColumns = Resources.Forms.frmLoadFromPortfolio.IsSymbolSelectionChanged<SymbolSelection, SymbolSelection>(ImportPosition.ResolveSymbol<Security>(loader.underlying, 872, 823), null, 109, 'J')
					&& StrategySettingsForm.GetUseMontecarloDefault<SymbolSelection>(ImportPosition.ResolveSymbol<Security>(loader.underlying, 224, 191), 'ǈ', 'Ǜ');

				if (alternateColumns)
				{
					// If StrategyViewColumns is not a list of properties, the default layout is
					// used in its place.
					object x = strategy.StrategyViewColumns;
					if (!(x is List<StrategyContext.Properties>))
						x = StrategyContext.GetDefaultLayout(alternateColumns);

					List<StrategyContext.Properties> layout = x as List<StrategyContext.Properties>;
					bool changed = false;

					// Shares becomes Contracts. Example: [Shares, Price] without Contracts turns
					// into [Contracts, Price] and sets changed. If Contracts is already present,
					// Shares is only removed, and changed is set only if Shares was there.
					int sharesIndex = layout.IndexOf(StrategyContext.Properties.Shares);
					bool hasShares = sharesIndex >= 0 && sharesIndex < layout.Count;
					if (layout.Contains(StrategyContext.Properties.Contracts))
					{
						layout.Remove(StrategyContext.Properties.Shares);
						changed = hasShares;
					}
					else if (layout.Contains(StrategyContext.Properties.Shares) && hasShares)
					{
						layout[sharesIndex] = StrategyContext.Properties.Contracts;
						changed = true;
					}

					// SharesValue and ContractsValue follow the same rule as the share columns.
					// Using |= here keeps a change already recorded for the share columns.
					int valueIndex = layout.IndexOf(StrategyContext.Properties.SharesValue);
					bool hasValue = valueIndex >= 0 && valueIndex < layout.Count;
					if (layout.Contains(StrategyContext.Properties.ContractsValue))
					{
						layout.Remove(StrategyContext.Properties.SharesValue);
						changed |= hasValue;
					}
					else if (layout.Contains(StrategyContext.Properties.SharesValue) && hasValue)
					{
						layout[valueIndex] = StrategyContext.Properties.ContractsValue;
						changed = true;
					}

					// The edited layout reaches the properties panel only when something changed
					// and both the host and its panel exist.
					if (changed && strategyHost != null && strategyHost.PropertiesPanel != null)
						strategyHost.PropertiesPanel.SetColumnsLayout(layout);
				}

				if (Resources.Forms.frmLoadFromPortfolio.IsSymbolSelectionChanged<SymbolSelection, SymbolSelection>(ImportPosition.ResolveSymbol<Security>(loader.underlying, 199, 152), null, 453, 'Ǣ')
					&& Resources.Forms.frmPendingOrdersWarning.GetIsSimpleExchange<SymbolSelection>(ImportPosition.ResolveSymbol<Security>(loader.underlying, 448, 415), 'Ǧ', 417)
					&& Forms.Basket.frmLoadFromPortfolio.GetMonetaryExchangeInfo<StrategyContext>(strategy, 572, 'ɳ') != null)
				{
					// Only when the first check passes is the currency id taken from the resolved
					// symbol; otherwise the fixed id 2 is used.
					int currencyId = Resources.Forms.frmLoadFromPortfolio.IsSymbolSelectionChanged<SymbolSelection, SymbolSelection>(ImportPosition.ResolveSymbol<Security>(loader.underlying, 564, 619), null, 111, 'H')
						? FuturesOptionsWarningForm.GetCurrencyId<SymbolSelection>(ImportPosition.ResolveSymbol<Security>(loader.underlying, 679, 760), 424, 'ǟ')
						: 2;

					CurrencyDescription currency;
					// An id not found in Connection.currencies leaves currency null, so the ISO
					// code below falls back to a constant string.
					if (!Connection.currencies.TryGetValue(currencyId, out currency))
						currency = null;

					// The strategy's monetary exchange info is set to follow the underlying:
					// UNDERLYING mode, the underlying's security id, no reciprocal price, and the
					// currency's ISO name.
					BasketStrategyControl.SetExchangeMode<StrategyMonetaryExchangeInfo>(Forms.Basket.frmLoadFromPortfolio.GetMonetaryExchangeInfo<StrategyContext>(strategy, 897, 'ώ'), StrategyMonetaryExchangeMode.UNDERLYING, 378, 372);
					FrmAccountMismatch.SetUnderlyingId<StrategyMonetaryExchangeInfo>(Forms.Basket.frmLoadFromPortfolio.GetMonetaryExchangeInfo<StrategyContext>(strategy, 1021, 'β'), Resources.Forms.frmPendingOrdersWarning.GetSecurityId<Security>(loader.underlying, 470, 'Ǜ'), 297, 367);
					Forms.Basket.frmLoadFromPortfolio.GetMonetaryExchangeInfo<StrategyContext>(strategy, 150, 'Ù').ReciprocatePrice = false;
					Resources.Forms.frmStrategySettings.SetIsoCurrencyCode<StrategyMonetaryExchangeInfo, string>(Forms.Basket.frmLoadFromPortfolio.GetMonetaryExchangeInfo<StrategyContext>(strategy, 349, 'Ē'), currency != null ? currency.Name : StrategySettingsForm.DecodeString(5, 7, 274859639), '˺', 738);
				}

				// A name is assigned only when the strategy now has a main underlying. An existing
				// context name keeps strategy.Name. Otherwise the name joins the security name, a
				// separator and the formatted current time, or, without a security name, a prefix
				// and DateTime.Now.
				if (SecurityBasketControl.GetMainUnderlying<StrategyContext>(strategy, 145, 195) != null)
				{
					string name;

					if (ctlGeneral.IsNullOrEmptyText<string>(ctlStrategySettingsAdditionalPayoff.GetContextName<StrategyContext>(strategy, 234, '\u0080'), 850, 852))
					{
						if (!ctlGeneral.IsNullOrEmptyText<string>(StrategySettingsControl.SecurityName<Security>(loader.underlying, '͡', 894), 23, 17))
						{
							string securityName = StrategySettingsControl.SecurityName<Security>(loader.underlying, 'V', 73);
							string separator = StrategySettingsPanel.DecodeString(1232473329, 2, typeof(SecuritySelectionForm.FlattenState), null);
							DateTime now = ctlPayoff.GetCurrentTime(504, 390);
							name = ctlStrategySettingsAdditionalPayoff.JoinOrSave<string, string, string>(securityName, separator, SecuritySelectionForm.FormatDate<string>(ref now, PriceFilterDialog.DecodeString(null, 652988203, 5, 15), 235, 162), 593, 'ȟ');
						}
						else
						{
							string prefix = FrmAccountMismatch.DecodeString(997735349, 1L, 6, 5);
							DateTime now = DateTime.Now;
							name = string.Concat(prefix, now.ToString(FrmAccountMismatch.DecodeString(997735086, 11L, 2, 0)));
						}
					}
					else
						name = strategy.Name;

					strategy.Name = name;
					// Listeners are told the final name even when it did not change.
					messageHandler?.Invoke(this, name);
				}

				UnderlyingETF etf = loader.underlying as UnderlyingETF;
				// An ETF factor that differs from 1 by more than double.Epsilon triggers a dialog.
				// Any result other than 101 resets the factor to 1.
				if (etf != null && Math.Abs(etf.ETFFactor - 1d) > double.Epsilon)
				{
					string message = string.Format(Resources.ctlStrategy.GetLocalizedText02(), etf.Name, etf.ETFFactor.ToString(Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, 'e', 9664218), CultureInfo.InvariantCulture));

					if (beeDialogs.ShowTaskDialog(Resources.ctlStrategy.GetLocalizedText04(), message, new string[] { Resources.ctlStrategy.GetLocalizedText03(), Resources.ctlStrategy.GetLocalizedText01() }, null, FrmAccountMismatch.DecodeString(997735070, 0L, 1, 1), FrmAccountMismatch.DecodeString(997735069, 15L, 6, 2), false, FrmAccountMismatch.DecodeString(997735069, 4L, 5, 2)) != 101)
						etf.ETFFactor = 1d;
				}

				// For an underlying that cannot trade, the futures chain is loaded on a
				// thread-pool task, and this method returns without waiting for it.
				if (!loader.underlying.CanTrade)
					Task.Run(new Action(loader.LoadFuturesChain));
			}

			// This check runs for every created underlying, new strategy or not, when the
			// selection's options data has category id 5.
			if (loader.underlying != null && loader.symbolSelection.OptionsData != null && loader.symbolSelection.OptionsData.CategoryID == 5)
				FuturesOptionsWarningForm.ShowIfNeeded();

			return loader.underlying != null;
		}

		/// <summary>
		/// Does nothing when no strategy host is attached.
		/// </summary>
		public void AddFuture()
		{
			strategyHost?.LoadUnderlyings();
		}
	}
}
