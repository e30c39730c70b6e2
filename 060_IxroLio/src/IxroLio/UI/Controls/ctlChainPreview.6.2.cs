/*
 * Refreshes one option-chain grid row, the call side and then the put side, from the current
 * strategy and the underlying's price. UpdateChainRow finds the row's ChainGridElement through the
 * row Tag and asks the strategy for a matching option on each side. A visible strategy option
 * supplies live-looking values in white. Otherwise the element's own Calc values are shown in
 * light sky blue. Background colours then depend on whether that side is in the strategy or in
 * selectedContracts, and on where its strike sits against the underlying price.
 */
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using beeUI;
using System;
using System.Drawing;
using DataFeed;
using App.OptionInfo;
using galdaLio.Underlyings;
using galdaLio.Options;

namespace IxroLio.UI.Controls
{
	public partial class ctlChainPreview : AbstractPartControl
	{
		/// <summary>
		/// Exits without changes when the strategy, row, underlying, element, either side or either
		/// side's Calc is missing, so every later dereference of element.Call.Calc and
		/// element.Put.Calc is guarded. A Contract or Symbol may still be null; the
		/// null-conditional lookups below then pass a null trading class to FindOption.
		/// </summary>
		private void UpdateChainRow(GridRow grow, Underlying underlyingSecurity)
		{
			if (strategy == null)
			{
				return;
			}
			if (grow == null || underlyingSecurity == null)
			{
				return;
			}
			ChainGridElement element = grow.Tag as ChainGridElement;
			if (element == null || element.Call == null || element.Put == null)
			{
				return;
			}
			if (element.Call.Calc == null || element.Put.Calc == null)
			{
				return;
			}
			GridCell cell;
			Option option;
			// The price is read once so that both sides compare their strikes against the same
			// value.
			double underlyingPrice = underlyingSecurity.Price;
			Color backColor;
			Color selectedBackColor;

			// The strategy lookup matches on trading class, series, strike and expiry taken from
			// the element. A result that is null, of another type, or hidden counts as absent, and
			// the row falls back to the element's calculated figures.
			option = strategy.FindOption(underlyingSecurity, element.Call.Contract?.Symbol?.TradingClass, OptionSeries.Call, element.Call.Calc.Strike, element.Call.Calc.Expiry) as Option;
			if (option != null && !option.Hidden)
			{
				cell = superGrid.GetCell(grow, ChainColumn.CallDelta) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.White;
					cell.Value = Math.Round(option.Delta, 3);
				}
				cell = superGrid.GetCell(grow, ChainColumn.CallVolatility) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.White;
					cell.Value = Math.Round(option.Volatility, 2);
				}
				cell = superGrid.GetCell(grow, ChainColumn.CallPrice) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.White;
					// The displayed price is the bid/ask midpoint, passed to RoundTick with the
					// contract's tick size. For example, bid 1.90 and ask 2.10 give 2.00 before
					// tick rounding.
					cell.Value = calneVo.Extensions.RoundTick((option.Ask + option.Bid) / 2d, element.Call.TickSize);
				}
				cell = superGrid.GetCell(grow, ChainColumn.CallLeg) as GridCell;
				if (cell != null)
				{
					// Both gradient colours of the default and selected styles get the leg colour,
					// so the leg cell stays a solid colour even while the row is selected.
					cell.CellStyles.Default.Background.Color1 = option.LegColor;
					cell.CellStyles.Default.Background.Color2 = option.LegColor;
					cell.CellStyles.Selected.Background.Color1 = option.LegColor;
					cell.CellStyles.Selected.Background.Color2 = option.LegColor;
				}
				cell = superGrid.GetCell(grow, ChainColumn.Caption) as GridCell;
				if (cell != null)
				{
					// The caption text is set when empty. If it already differs from one given
					// lookup string, it is replaced; if it equals that string, it is left alone.
					if (cell.Value == null)
					{
						cell.Value = ChainLookup.GetString(1936993497, 0L, 4);
					}
					else if (cell.Value.ToString() != ChainLookup.GetString(1936993500, 10L, 1))
					{
						cell.Value = ChainLookup.GetString(1936993502, 1L, 3);
					}
				}
			}
			else
			{
				cell = superGrid.GetCell(grow, ChainColumn.CallDelta) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
					cell.Value = Math.Round(element.Call.Calc.Delta, 3);
				}
				cell = superGrid.GetCell(grow, ChainColumn.CallVolatility) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
					cell.Value = Math.Round(element.Call.Calc.Volatility, 2);
				}
				cell = superGrid.GetCell(grow, ChainColumn.CallPrice) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
					cell.Value = calneVo.Extensions.RoundTick(element.Call.Calc.Price, element.Call.TickSize);
				}
				cell = superGrid.GetCell(grow, ChainColumn.CallLeg) as GridCell;
				if (cell != null)
				{
					// Without a strategy option, the leg cell is reset to the grid's default
					// backgrounds, so a leg colour set on an earlier refresh does not remain.
					cell.CellStyles.Default.Background.Color1 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;
					cell.CellStyles.Default.Background.Color2 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color2;
					cell.CellStyles.Selected.Background.Color1 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
					cell.CellStyles.Selected.Background.Color2 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2;
				}
			}
			// A side counts as highlighted when it is in the strategy or its contract is in
			// selectedContracts. The strike then chooses between two fixed highlight tones;
			// otherwise it chooses between the grid's OTM and ITM colours. For a call, a strike
			// above the price counts as OTM: strike 105 with price 100 gives the (50,50,128) tone
			// when highlighted and OTM_BackColor otherwise.
			if ((option != null && !option.Hidden) || selectedContracts.Contains(element.Call.Contract))
			{
				if (element.Call.Calc.Strike > underlyingPrice)
				{
					backColor = Color.FromArgb(50, 50, 128);
					selectedBackColor = Color.FromArgb(40, 40, 110);
				}
				else
				{
					backColor = Color.FromArgb(128, 128, 50);
					selectedBackColor = Color.FromArgb(110, 100, 40);
				}
			}
			else if (element.Call.Calc.Strike > underlyingPrice)
			{
				backColor = beeSuperGrid.OTM_BackColor;
				selectedBackColor = beeSuperGrid.OTM_SelectedBackColor;
			}
			else
			{
				backColor = beeSuperGrid.ITM_BackColor;
				selectedBackColor = beeSuperGrid.ITM_SelectedBackColor;
			}
			// The chosen colours go to the delta, volatility, price and caption cells. The leg
			// cell is excluded, so its leg or default colour set above is kept.
			cell = superGrid.GetCell(grow, ChainColumn.CallDelta) as GridCell;
			if (cell != null)
			{
				ApplyCellStyle(cell, backColor, selectedBackColor);
			}
			cell = superGrid.GetCell(grow, ChainColumn.CallVolatility) as GridCell;
			if (cell != null)
			{
				ApplyCellStyle(cell, backColor, selectedBackColor);
			}
			cell = superGrid.GetCell(grow, ChainColumn.CallPrice) as GridCell;
			if (cell != null)
			{
				ApplyCellStyle(cell, backColor, selectedBackColor);
			}
			cell = superGrid.GetCell(grow, ChainColumn.Caption) as GridCell;
			if (cell != null)
			{
				ApplyCellStyle(cell, backColor, selectedBackColor);
			}

			// The option variable is reused for the put side, so the highlight test below uses the
			// put lookup result, not the call's.
			option = strategy.FindOption(underlyingSecurity, element.Put.Contract?.Symbol?.TradingClass, OptionSeries.Put, element.Put.Calc.Strike, element.Put.Calc.Expiry) as Option;
			if (option != null && !option.Hidden)
			{
				cell = superGrid.GetCell(grow, ChainColumn.PutDelta) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.White;
					cell.Value = Math.Round(option.Delta, 3);
				}
				cell = superGrid.GetCell(grow, ChainColumn.PutVolatility) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.White;
					cell.Value = Math.Round(option.Volatility, 2);
				}
				cell = superGrid.GetCell(grow, ChainColumn.PutPrice) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.White;
					// Same midpoint rule as the call side, rounded with the put contract's tick
					// size.
					cell.Value = calneVo.Extensions.RoundTick((option.Ask + option.Bid) / 2d, element.Put.TickSize);
				}
				cell = superGrid.GetCell(grow, ChainColumn.PutLeg) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.Background.Color1 = option.LegColor;
					cell.CellStyles.Default.Background.Color2 = option.LegColor;
					cell.CellStyles.Selected.Background.Color1 = option.LegColor;
					cell.CellStyles.Selected.Background.Color2 = option.LegColor;
				}
				// On the put side this text logic is applied to the Price column, not the Caption
				// column. The empty, equal and different cases follow the same pattern as for the
				// call caption.
				cell = superGrid.GetCell(grow, ChainColumn.Price) as GridCell;
				if (cell != null)
				{
					if (cell.Value == null)
					{
						cell.Value = ChainLookup.GetString(1936993503, 0L, 2);
					}
					else if (cell.Value.ToString() != ChainLookup.GetString(1936993500, 2L, 1))
					{
						cell.Value = ChainLookup.GetString(1936993499, 3L, 6);
					}
				}
			}
			else
			{
				cell = superGrid.GetCell(grow, ChainColumn.PutDelta) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
					cell.Value = Math.Round(element.Put.Calc.Delta, 3);
				}
				cell = superGrid.GetCell(grow, ChainColumn.PutVolatility) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
					cell.Value = Math.Round(element.Put.Calc.Volatility, 2);
				}
				cell = superGrid.GetCell(grow, ChainColumn.PutPrice) as GridCell;
				if (cell != null)
				{
					cell.CellStyles.Default.TextColor = Color.LightSkyBlue;
					cell.Value = calneVo.Extensions.RoundTick(element.Put.Calc.Price, element.Put.TickSize);
				}
				cell = superGrid.GetCell(grow, ChainColumn.PutLeg) as GridCell;
				if (cell != null)
				{
					// Leg cell reset to the grid defaults, as on the call side.
					cell.CellStyles.Default.Background.Color1 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;
					cell.CellStyles.Default.Background.Color2 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color2;
					cell.CellStyles.Selected.Background.Color1 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
					cell.CellStyles.Selected.Background.Color2 = cell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2;
				}
			}
			// The put side mirrors the call test with the strike comparison reversed. Strike 95
			// against price 100 is below the price, so it takes the (50,50,128) tone or
			// OTM_BackColor; strike 105 takes the other branch.
			if ((option != null && !option.Hidden) || selectedContracts.Contains(element.Put.Contract))
			{
				if (element.Put.Calc.Strike < underlyingPrice)
				{
					backColor = Color.FromArgb(50, 50, 128);
					selectedBackColor = Color.FromArgb(40, 40, 110);
				}
				else
				{
					backColor = Color.FromArgb(128, 128, 50);
					selectedBackColor = Color.FromArgb(110, 110, 40);
				}
			}
			else if (element.Put.Calc.Strike < underlyingPrice)
			{
				backColor = beeSuperGrid.OTM_BackColor;
				selectedBackColor = beeSuperGrid.OTM_SelectedBackColor;
			}
			else
			{
				backColor = beeSuperGrid.ITM_BackColor;
				selectedBackColor = beeSuperGrid.ITM_SelectedBackColor;
			}
			// The colours go to the put delta, volatility and price cells and to the Price column,
			// again leaving the put leg cell alone.
			cell = superGrid.GetCell(grow, ChainColumn.PutDelta) as GridCell;
			if (cell != null)
			{
				ApplyCellStyle(cell, backColor, selectedBackColor);
			}
			cell = superGrid.GetCell(grow, ChainColumn.PutVolatility) as GridCell;
			if (cell != null)
			{
				ApplyCellStyle(cell, backColor, selectedBackColor);
			}
			cell = superGrid.GetCell(grow, ChainColumn.PutPrice) as GridCell;
			if (cell != null)
			{
				ApplyCellStyle(cell, backColor, selectedBackColor);
			}
			cell = superGrid.GetCell(grow, ChainColumn.Price) as GridCell;
			if (cell != null)
			{
				ApplyCellStyle(cell, backColor, selectedBackColor);
			}
		}
	}
}
