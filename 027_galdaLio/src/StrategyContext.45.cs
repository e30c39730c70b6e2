/*
 * Builds the strategy's payoff chart dataset by asking each security for its own PayoffChartData
 * over a price grid and summing the results into one PayoffChartData. Both methods follow the same
 * path: guard checks, a snapshot of the securities, and the realized amount read under the
 * settings lock. Then come the per-leg curves summed into the total and stored per ID, spline
 * accumulation, optional exchange-rate conversion, and finally the realized amount. The second
 * method sets each leg's grid as a percentage around that leg's own reference price instead of one
 * shared absolute range.
 */
using System;
using System.Linq;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		/// <summary>
		/// Collects PayoffChartData from each security in this Portfolio and returns a plot dataset for Payoff, Delta etc.
		/// </summary>
		public PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, bool applyCurrencyConversion = true, bool calculateSuspended = false, bool syncAtNow = true)
		{
			// Returns null when isReady is set, when there are no securities, or when numSteps is
			// below one, so callers must handle a null result.
			if (isReady)
				return null;
			if (null == securities)
				return null;
			if (numSteps < 1)
				return null;

			// Copies the securities into a new list so the loop runs over a fixed set.
			var list = (from a in securities select a).ToList();

			double TotalRealizedAmount = 0;
			// PlanCache is read under settings.SyncRoot so Realized and Costs are taken together.
			lock (settings.SyncRoot)
			{
				if (PlanCache != null)
					TotalRealizedAmount = PlanCache.Realized - PlanCache.Costs + UserDefinedRealized;
			}
			// Stays NaN when there is no user-defined main underlying; this value is passed to
			// every leg and to ComputePayoffChart.
			double UnderlyingNetPrice = double.NaN;
			if (UserDefinedMainUnderlying != null)
				UnderlyingNetPrice = UserDefinedMainUnderlying.GetNetPrice(atnowDate, expiryDate, UserDefinedMainUnderlying.Last);

			PayoffChartData data = new PayoffChartData() { XMin = xMin, XMax = xMax, AtExpiryAnalysisDate = expiryDate, AtNowAnalysisDate = atnowDate, AtMontecarloDate = montecarloDate };
			data.SetNumPoints(numSteps);
			// A suspended strategy yields an empty curve set plus realized amount unless
			// calculateSuspended is true.
			if (!Suspended || calculateSuspended)
			{
				foreach (var s in list)
				{
					if (null == s)
						continue;
					if (s.IsDisposed)
						continue;

					var tupla = new
					{
						curveTemp = s.GetPayoffChartData(xMin, xMax, numSteps, ref expiryDate, ref atnowDate, ref montecarloDate, UnderlyingNetPrice) ,
					};
					if (tupla.curveTemp != null)
					{	
						// The leg is added to the total before its own AtExpiry is converted, so
						// the total receives the unconverted leg curve.
						data.SumWith(tupla.curveTemp, settings.RealizedWeight);
						if (applyCurrencyConversion)
							ApplyExchangeRate(ref tupla.curveTemp.AtExpiry, xMin, xMax, numSteps);

						// Keyed by security ID: a second security with the same ID replaces the
						// earlier curve.
						data.Legs.AddOrUpdate(s.ID, tupla.curveTemp.AtExpiry, (id, values) => tupla.curveTemp.AtExpiry);
					}
				}
			}

			// Splines are accumulated on AtExpiry before any currency conversion.
			AccumulateSplineValues(ref data.AtExpiry, xMin, xMax, numSteps);
			if (applyCurrencyConversion)
			{
				ApplyExchangeRate(ref data.AtExpiry, xMin, xMax, numSteps);
				ApplyExchangeRate(ref data.AtNow, xMin, xMax, numSteps);
				ApplyExchangeRate(ref data.AtMontecarlo, xMin, xMax, numSteps);

				// When suspended, the Greek curves are left unconverted even if calculateSuspended
				// produced them.
				if (!Suspended)
				{
					ApplyExchangeRate(ref data.DeltaCurve, xMin, xMax, numSteps);
					ApplyExchangeRate(ref data.GammaCurve, xMin, xMax, numSteps);
					ApplyExchangeRate(ref data.ThetaCurve, xMin, xMax, numSteps);
					ApplyExchangeRate(ref data.VegaCurve, xMin, xMax, numSteps);
					ApplyExchangeRate(ref data.RhoCurve, xMin, xMax, numSteps);
				}
			}

			// Added after conversion, so the realized amount is not passed through
			// ApplyExchangeRate here.
			data.AddRealizedAmount(TotalRealizedAmount);
			// Only this variant re-syncs the at-now curve, using the same net underlying price
			// given to the legs.
			if (syncAtNow)
				ComputePayoffChart(data, UnderlyingNetPrice);
			return data;
		}

		/// <summary>
		/// The dates are taken by value here but passed by ref to each leg, so any change a leg
		/// makes carries to later legs only within this call.
		/// </summary>
		public PayoffChartData GetPayoffChartDataXPercentage(double xMin, double xMax, int numSteps, System.DateTime expiryDate, System.DateTime atnowDate, System.DateTime montecarloDate, bool applyCurrencyConversion = true, bool calculateSuspended = false)
		{
			if (isReady)
				return null;
			if (null == securities)
				return null;
			if (numSteps < 1)
				return null;

			var list = (from a in securities select a).ToList();
			double TotalRealizedAmount = 0;
			lock (settings.SyncRoot)
			{
				if (PlanCache != null)
					TotalRealizedAmount = PlanCache.Realized - PlanCache.Costs + UserDefinedRealized;
			}

			double UnderlyingNetPrice = double.NaN;
			if (UserDefinedMainUnderlying != null)
				UnderlyingNetPrice = UserDefinedMainUnderlying.GetNetPrice(atnowDate, expiryDate, UserDefinedMainUnderlying.Last);

			/*
			 * Xmin,XMax must be percentages
			 * 
			 *	The net price must be used
			 * 
			 */

			PayoffChartData data = new PayoffChartData() { XMin = xMin, XMax = xMax, AtExpiryAnalysisDate = expiryDate, AtNowAnalysisDate = atnowDate, AtMontecarloDate = montecarloDate };
			data.SetNumPoints(numSteps);
			if (!Suspended || calculateSuspended)
			{
				foreach (var s in list)
				{
					if (null == s)
						continue;
					if (s.IsDisposed)
						continue;

					double localXMin;
					double localXMax;
					double locallast;

					// Chooses the reference price per security type: an option's underlying net
					// price, the underlying's net price for futures, forwards and ETFs when an
					// underlying exists, otherwise the security's Last.
					if (s is Option)
					{
						locallast = (s as Option).UnderlyingNetPrice;
					}
					else if (s is UnderlyingFuture)
					{
						if (null != (s as UnderlyingFuture).Underlying)
							locallast = (s as UnderlyingFuture).Underlying.GetNetPrice(atnowDate, (s as UnderlyingFuture).ExpiryDate, (s as UnderlyingFuture).Underlying.Last);
						else
							locallast = (s as UnderlyingFuture).Last;
					}
					else if (s is UnderlyingForward)
					{
						if (null != (s as UnderlyingForward).Underlying)
							locallast = (s as UnderlyingForward).Underlying.GetNetPrice(atnowDate, (s as UnderlyingForward).ExpiryDate, (s as UnderlyingForward).Underlying.Last);
						else
							locallast = (s as UnderlyingForward).Last;
					}
					else if (s is UnderlyingETF)
					{
						if (null != (s as UnderlyingETF).Underlying)
							locallast = ((UnderlyingETF)s).Underlying.GetNetPrice(atnowDate, expiryDate, (s as UnderlyingETF).Underlying.Last);
						else
							locallast = (s as UnderlyingETF).Last;
					}
					else
					{
						locallast = s.Last;
					}

					// For example, a reference of 200 with xMin -10 and xMax 10 gives a leg range
					// of 180 to 220.
					localXMin = locallast * (100 + xMin) * 0.01;
					localXMax = locallast * (100 + xMax) * 0.01;

					var tupla = new
					{
						curveTemp = s.GetPayoffChartData(localXMin, localXMax, numSteps, ref expiryDate, ref atnowDate, ref montecarloDate, UnderlyingNetPrice),
					};
					if (tupla.curveTemp != null)
					{
						data.SumWith(tupla.curveTemp, settings.RealizedWeight);
						if (applyCurrencyConversion)
							ApplyExchangeRate(ref tupla.curveTemp.AtExpiry, xMin, xMax, numSteps);

						data.Legs.AddOrUpdate(s.ID, tupla.curveTemp.AtExpiry, (id, values) => tupla.curveTemp.AtExpiry);
					}
				}
			}

			AccumulateSplineValues(ref data.AtExpiry, xMin, xMax, numSteps);
			if (applyCurrencyConversion)
			{
				ApplyExchangeRate(ref data.AtExpiry, xMin, xMax, numSteps);
				ApplyExchangeRate(ref data.AtNow, xMin, xMax, numSteps);
				ApplyExchangeRate(ref data.AtMontecarlo, xMin, xMax, numSteps);
				if (!Suspended)
				{
					ApplyExchangeRate(ref data.DeltaCurve, xMin, xMax, numSteps);
					ApplyExchangeRate(ref data.GammaCurve, xMin, xMax, numSteps);
					ApplyExchangeRate(ref data.ThetaCurve, xMin, xMax, numSteps);
					ApplyExchangeRate(ref data.VegaCurve, xMin, xMax, numSteps);
					ApplyExchangeRate(ref data.RhoCurve, xMin, xMax, numSteps);
				}
			}
			data.AddRealizedAmount(TotalRealizedAmount);
			// Unlike GetPayoffChartData, no ComputePayoffChart step is run on this result.
			return data;
		}
	}
}
