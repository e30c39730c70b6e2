/*
 * Adds securities to the current strategy in three ways: a stock or custom symbol picked from a
 * data feed, open positions loaded through the strategy host, or an FX barrier option set up in a
 * dialog and attached to the strategy's main underlying. AddStockOrCustom passes the feed and its
 * first selected symbol to CreateUnderlying and adds the result to the strategy. AddBarrierOption
 * reads the dialog, builds a display name and symbol, picks one of four barrier option classes,
 * fills in strike, barriers and expiry, and attaches the option. It then marks the control for a
 * full redraw and queues a one-time volatility update on the strategy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Underlyings;
using DataFeed;
using elbeRen;
using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
	public partial class ctlStrategy : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Each step returns silently with nothing added: no strategy, no feed, an empty selection,
		/// or a null result from CreateUnderlying. Only the first selected symbol is used, even
		/// when several are chosen.
		/// </summary>
		public void AddStockOrCustom()
		{
			if (strategy == null)
			{
				return;
			}
			IDataFeed dataFeed = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.SelectFeed<string>(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735067, 13L, 12, 4), 841, 828) as IDataFeed;
			if (dataFeed == null)
			{
				return;
			}
			List<SymbolSelection> symbols = dataFeed.SelectSymbols(0, null, null);
			if (symbols == null || symbols.Count < 1)
			{
				return;
			}
			// The first selection goes to AreSymbolsEqual together with null, and a true result
			// stops the add.
			if (IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbols[0], null, 427, 464))
			{
				return;
			}
			Underlying underlying = CreateUnderlying(dataFeed, symbols[0]);
			if (underlying != null)
			{
				strategy.AddSecurity(underlying);
			}
		}

		/// <summary>
		/// Hands the work to the strategy host, with HandleImportStage as the callback for each
		/// import stage; nothing happens without a host.
		/// </summary>
		public void LoadFromPortfolio(bool fromChainUpdate)
		{
			if (strategyHost == null)
			{
				return;
			}
			strategyHost.LoadOpenPositions(fromChainUpdate, new Action<StrategyPanel.ImportStage>(HandleImportStage));
		}

		public void AddBarrierOption()
		{
			OptionBuilder builder = new OptionBuilder();
			builder.owner = this;
			// A main underlying is required because the new option is attached to it and takes its
			// Last price as the underlying price.
			if (strategy == null || strategy.UserDefinedMainUnderlying == null)
			{
				return;
			}
			using (StrategyParametersForm form = new StrategyParametersForm())
			{
				// Any result other than OK abandons the add; the using block disposes the form on
				// every exit path.
				if (IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.ShowFormDialog<Form>(form, 192, 'ù') != DialogResult.OK)
				{
					return;
				}
				Security mainUnderlying = strategy.UserDefinedMainUnderlying;
				string priceFormat = PriceFilterDialog.DecodeString(null, 652988133, 5, 1);
				int priceDigits = IxroLio.Strategy.Resources.ctlStrategy.GetSecurityPriceDigits<Security>(mainUnderlying, 202, '¾');
				// A positive digit count appends priceDigits + 1 '#' characters, so 2 digits adds
				// "###" to the format used for the prices in the name.
				if (priceDigits > 0)
				{
					priceFormat = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.JoinOrSave<string, string, string>(priceFormat, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(5, '\u0003', 9664225), new string('#', priceDigits + 1), 743, '\u02A9');
				}

				builder.option = null;
				BarrierKnockInOutEnum barrierType = form.SelectedBarrierType;
				SymbolSelection symbol = new SymbolSelection();
				string name;
				DateTime expiry = form.ExpiryDate;
				// Calls become up barriers (knock-in or knock-out) and every other series becomes
				// a put with down barriers. Both branches build the name from the min price, the
				// expiry, a knock-in or knock-out part, and the max price.
				if (form.SelectedSeries == OptionSeries.CALL)
				{
					name = StrategySettingsPanel2.FormatString<string, object, object>(PriceFilterDialog.DecodeString(null, 652988148, 8, 9), form.MinPrice.ToString(priceFormat, IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('\u01FA', '\u018F')), SecuritySelectionForm.FormatDate<string>(ref expiry, PriceFilterDialog.DecodeString(null, 652988204, 2, 1), 744, 673), 829, '\u033B');
					if (barrierType == BarrierKnockInOutEnum.KnockIn)
					{
						name = IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.JoinStrings<string, string>(name, PriceFilterDialog.DecodeString(null, 652988108, 1, 8), '\u0300', '\u037D');
					}
					else
					{
						name = IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.JoinStrings<string, string>(name, StrategySettingsForm.DecodeString(12, 5, 274859599), '\u0262', '\u021F');
					}
					name = IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.JoinStrings<string, string>(name, form.MaxPrice.ToString(priceFormat, IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('\u0249', '\u023C')), '\u010C', '\u0171');

					IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetSymbolName<string, SymbolSelection>(symbol, name, '\u03B1', 964);
					symbol.LotSize = 1d;
					// The symbol's PointValue carries the dialog's volatility, and LotSize is
					// fixed at 1.
					symbol.PointValue = form.Volatility;

					if (barrierType == BarrierKnockInOutEnum.KnockIn)
					{
						builder.option = new FXOptionEuropeanCallBarrierUpIn();
					}
					else
					{
						builder.option = new FXOptionEuropeanCallBarrierUpOut();
					}
				}
				else
				{
					name = StrategySettingsPanel2.FormatString<string, object, object>(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(1, 'ß', 9664233), form.MinPrice.ToString(priceFormat, IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('\u0091', 'ä')), SecuritySelectionForm.FormatDate<string>(ref expiry, PriceFilterDialog.DecodeString(null, 652988203, 5, 7), 840, 769), 387, '\u0185');
					if (barrierType == BarrierKnockInOutEnum.KnockIn)
					{
						name = IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.JoinStrings<string, string>(name, PriceFilterDialog.DecodeString(null, 652988107, 6, 10), '\u0262', '\u021F');
					}
					else
					{
						name = IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.JoinStrings<string, string>(name, StrategySettingsForm.DecodeString(9, 2, 274859592), '\u0004', 'y');
					}
					name = IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.JoinStrings<string, string>(name, form.MaxPrice.ToString(priceFormat, IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('\u0309', '\u037C')), '\u0132', '\u014F');

					IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetSymbolName<string, SymbolSelection>(symbol, name, '\u010D', 376);
					symbol.LotSize = 1d;
					symbol.PointValue = form.Volatility;

					if (barrierType == BarrierKnockInOutEnum.KnockIn)
					{
						builder.option = new FXOptionEuropeanPutBarrierDownIn();
					}
					else
					{
						builder.option = new FXOptionEuropeanPutBarrierDownOut();
					}
				}

				if (builder.option == null)
				{
					return;
				}

				builder.option.Name = name;
				builder.option.Strike = form.MinPrice;
				builder.option.UnderlyingPrice = mainUnderlying.Last;
				builder.option.ExpiryDate = form.ExpiryDate;
				builder.option.Exotic = true;
				// The barrier side depends only on the two prices: min 1.10 and max 1.15 set
				// UpperBarrier to 1.15, while max 1.05, or a max equal to min, sets LowerBarrier.
				if (form.MaxPrice > form.MinPrice)
				{
					builder.option.UpperBarrier = form.MaxPrice;
				}
				else
				{
					builder.option.LowerBarrier = form.MaxPrice;
				}
				builder.option.BarrierKIO = barrierType;
				builder.option.Symbol = symbol;

				// The price precision of eight decimals matches the minimum tick of 1e-08.
				builder.option.SetFixedPriceDecimalDigits(8);
				builder.option.SetFixedMinTick(1e-08);
				// The option is passed by ref, so builder.option holds whatever AddOption leaves
				// in it when ScheduleVolatilityUpdate runs later.
				strategy.UserDefinedMainUnderlying.AddOption(ref builder.option);
				m_fullRedrawRequired = true;
				// The volatility update is queued to run once on the strategy rather than run
				// here, after the redraw flag is set.
				strategy.AddRunOnceAction(new Action(builder.ScheduleVolatilityUpdate));
			}
		}
	}
}
