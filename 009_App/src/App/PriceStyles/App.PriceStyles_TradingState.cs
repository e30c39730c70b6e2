/*
 * Groups mutable trading settings: a symbol list, take-profit and stop-loss levels, and a trade
 * side.
 */
using System.Collections.Generic;
using static jallaLix.ExpertAdvisor;

namespace App.PriceStyles
{
	internal sealed class TradingState
	{
		/// <summary>
		/// Starts as an empty list rather than null.
		/// </summary>
		public List<string> Symbols = new List<string>();
		public double TakeProfit;
		public BuyOrSell Side = BuyOrSell.None; // BUYORSELL_NONE: ExpertAdvisor.BuyOrSell names it None
		public double StopLoss;
	}
}
