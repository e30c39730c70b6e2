/*
 * Holds the static state shared by every combined payoff control and defines a private record of
 * one payoff result's arrays, optional expiry, per-context scenario payoffs and summary figures.
 */
using calneVo;
using galdaLio.Strategies;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace IxroLio.Payoff.Controls;

public partial class ctlCombinedPayoff : IxroLio.UI.AbstractPartControl
{



	static ctlCombinedPayoff()
	{
		// Both static members start out shared by all instances, with the flag cleared.
		calculatingFlag = new ThreadSafeBool(false);
		activeInstances = new ConcurrentDictionary<ctlCombinedPayoff, int>();
	}

	private sealed class PayoffState
	{
		public double[] Payoffs;

		public double[] Prices;

		public DateTime? ExpiryDate;

		public Dictionary<StrategyContext, double[]> ScenarioPayoffs;

		public double Sum;

		/// <summary>
		/// Negative infinity is below every finite double.
		/// </summary>
		public double MaxPayoff = double.NegativeInfinity;

		public double BreakEven = double.NaN;

		public double MinPayoff = double.NaN;
	}
}
