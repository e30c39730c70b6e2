/*
 * Both public methods add a user-defined exotic FX option to the strategy's main underlying
 * through a modal dialog. Each method stops before opening the dialog if there is no strategy or
 * main underlying, and stops afterwards unless the dialog returns OK. The dialog's lower price
 * becomes the strike, the lower barrier and part of the display name. Its upper price becomes the
 * payout and the symbol's point value. Once the option is added to the underlying, a full redraw
 * is flagged and a BinaryOptionState callback is queued on the strategy as a run-once action.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Analysis;
using galdaLio.Options.FX;
using DataFeed;
using IxroLio.UI;
using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
	public partial class ctlStrategy : AbstractPartControl
	{
		public void AddBinaryOption()
		{
			// state carries the new option and this control, so the queued
			// ScheduleOptionVolatility callback can reach both after this method has returned.
			BinaryOptionState state = new BinaryOptionState();
			state.owner = this;
			// This check runs before the dialog is created, so the user is never prompted when
			// there is no main underlying.
			if (strategy == null || strategy.UserDefinedMainUnderlying == null)
			{
				return;
			}
			using (FutureOptionWarningForm form = new FutureOptionWarningForm(true))
			{
				if (form.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				string numberFormat = "1,2,3,4,5,6,7,8,9,0,Decimal,Period";
				int priceDigits = strategy.UserDefinedMainUnderlying.PriceDecimalDigits;
				// With 4 price digits, five '#' characters are appended. With 0 or fewer, the base
				// format string is used unchanged.
				if (priceDigits > 0)
				{
					numberFormat = numberFormat + "\u0002*1" + new string('#', priceDigits + 1);
				}
				state.option = null;
				string priceText = form.LowerPrice().ToString(numberFormat, CultureInfo.CurrentCulture);
				DateTime expiry = form.SelectedDate();
				// The name uses the current culture for the price and the short date pattern "d"
				// for expiry, so its text depends on regional settings.
				string name = string.Format("{0}, Exp: {1}", priceText, expiry.ToString("d"));
				SymbolSelection symbol = new SymbolSelection();
				symbol.Symbol = name;
				symbol.LotSize = 1.0;
				symbol.PointValue = form.UpperPrice();
				if (form.SelectedSeries() == OptionSeries.CALL)
				{
					state.option = new FXOptionBinaryCall();
				}
				else
				{
					state.option = new FXOptionBinaryPut();
				}
				state.option.Name = name;
				state.option.Strike = form.LowerPrice();
				// The underlying price is read once from Last when the option is added and is not
				// refreshed here.
				state.option.UnderlyingPrice = strategy.UserDefinedMainUnderlying.Last;
				state.option.ExpiryDate = form.SelectedDate();
				state.option.Exotic = true;
				state.option.LowerBarrier = form.LowerPrice();
				state.option.ExoticPayout_AssetCurrency = form.UpperPrice();
				state.option.Symbol = symbol;
				if (state.option == null)
				{
					return;
				}
				// The 8 digits and the 1e-8 tick apply whatever the value of priceDigits, which
				// only shapes the name.
				state.option.SetFixedPriceDecimalDigits(8);
				state.option.SetFixedMinTick(1E-08);
				strategy.UserDefinedMainUnderlying.AddOption(ref state.option);
				m_fullRedrawRequired = true;
				// The volatility step is queued rather than called here, so it runs after the
				// dialog has been disposed.
				strategy.AddRunOnceAction(new Action(state.ScheduleOptionVolatility));
			}
		}

		/// <summary>
		/// Same flow as AddBinaryOption, but builds a touch call or put and uses
		/// BinaryOptionState for the deferred volatility step.
		/// </summary>
		public void AddTouchOption()
		{
			BinaryOptionState state = new BinaryOptionState();
			state.owner = this;
			if (strategy == null || strategy.UserDefinedMainUnderlying == null)
			{
				return;
			}
			// The dialog gets false here, where AddBinaryOption passes true. Apart from the touch
			// classes, every later step matches that method.
			using (FutureOptionWarningForm form = new FutureOptionWarningForm(false))
			{
				if (form.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				string numberFormat = "1,2,3,4,5,6,7,8,9,0,Decimal,Period";
				int priceDigits = strategy.UserDefinedMainUnderlying.PriceDecimalDigits;
				if (priceDigits > 0)
				{
					numberFormat = numberFormat + "\u0002*1" + new string('#', priceDigits + 1);
				}
				state.option = null;
				string priceText = form.LowerPrice().ToString(numberFormat, CultureInfo.CurrentCulture);
				DateTime expiry = form.SelectedDate();
				string name = string.Format("{0}, Exp: {1}", priceText, expiry.ToString("d"));
				SymbolSelection symbol = new SymbolSelection();
				symbol.Symbol = name;
				symbol.LotSize = 1.0;
				symbol.PointValue = form.UpperPrice();
				if (form.SelectedSeries() == OptionSeries.CALL)
				{
					state.option = new FXOptionTouchCall();
				}
				else
				{
					state.option = new FXOptionTouchPut();
				}
				state.option.Name = name;
				state.option.Strike = form.LowerPrice();
				state.option.UnderlyingPrice = strategy.UserDefinedMainUnderlying.Last;
				state.option.ExpiryDate = form.SelectedDate();
				state.option.Exotic = true;
				state.option.LowerBarrier = form.LowerPrice();
				state.option.ExoticPayout_AssetCurrency = form.UpperPrice();
				state.option.Symbol = symbol;
				if (state.option == null)
				{
					return;
				}
				state.option.SetFixedPriceDecimalDigits(8);
				state.option.SetFixedMinTick(1E-08);
				// Passed by ref, so ScheduleOptionVolatility sees the reference AddOption leaves in
				// option.
				strategy.UserDefinedMainUnderlying.AddOption(ref state.option);
				m_fullRedrawRequired = true;
				strategy.AddRunOnceAction(new Action(state.ScheduleOptionVolatility));
			}
		}
	}
}
