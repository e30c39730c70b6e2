/*
 * Builds payoff chart curves for an FX double-touch window option position at expiry, now and a
 * Monte Carlo date. Each curve starts at the negative cost of the position, and the position value
 * at each of numSteps evenly spaced prices from xMin is then added to it. Calculator copies, one
 * per core and all using the volatility from PayoffRecalculateVolatility, each fill a contiguous
 * slice of the price grid in parallel and are disposed at the end. The file also writes binary
 * state and exposes display strings and raw values for barriers, payout, type and window dates.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Numerics;
using System.Globalization;
using System.ComponentModel.DataAnnotations;


using beeBook.Resources;

using elbeRen;

using galdaLio;
using galdaLio.Resources;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using galdaLio.Strategies;
using galdaLio.Options;
using galdaLio;
using galdaLio.Hedging;

namespace galdaLio.Options.FX
{
	public partial class FXOptionDoubleTouchWindow : Option
	{
		public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
		{
			if (IsDisposed)
				return null;

			if (m_calculator == null)
				return null;
			
			if (numSteps < 1)
				return null;

			// prepare x
			var payoffData = new PayoffChartData();
			payoffData.SetNumPoints(numSteps);

			// A flat position returns right after the points are sized, before any curve is seeded
			// or priced.
			if (Quantity == 0)
				return payoffData;

			double avgPrice = AverageLoadPrice;
			// Scales both the cost and the calculator prices; for example, Quantity 2, PointValue
			// 1 and LotSize 1000 give 2000 units.
			double positionUnits = Quantity * PointValue * LotSize;
			double step = (xMax - xMin) / numSteps;
			double x = xMin;

			{
				// With avgPrice 0.01 and 2000 units, every point of all three curves starts at
				// -20, and each later += adds the position value on top of that cost.
				double realized = -avgPrice * positionUnits;
				PayoffChartData.SetArrayValue(ref payoffData.AtExpiry, realized);
				PayoffChartData.SetArrayValue(ref payoffData.AtNow, realized);
				PayoffChartData.SetArrayValue(ref payoffData.AtMontecarlo, realized);
			}

			// The stored expiry minus the requested chart expiry: half a day or more means the
			// expiry curve is priced by the model at that date, otherwise it uses the per-unit
			// intrinsic payoff.
			var pathDeltas = m_expiryDate - expiryDate;

			// calculate recalculation volatility ratio
			double recalc_volatility = PayoffRecalculateVolatility(referencePrice);
			
			// create calculators
			var calculators = new OptionCalc[Environment.ProcessorCount];

			// Each loop index gets its own calculator copy, so the parallel slices never share one
			// calculator; a null copy leaves its whole slice at the seeded cost in every curve.
			Parallel.For(0, Environment.ProcessorCount, loopIndex =>
			{
				OptionCalc calc = CreateOptionCalcCopy();
				if (calc != null)
					calc.Volatility = recalc_volatility;
				calculators[loopIndex] = calc;
			});

			// Integer division, so when numSteps is not a multiple of the processor count the last
			// slice also takes the remaining numSteps % ProcessorCount points. Example: 10 steps
			// on 4 cores gives stride 2, so the last slice covers indices 6 to 9.
			int stride = numSteps / Environment.ProcessorCount;

			// calculate AtExpiry
			if (pathDeltas.TotalDays >= 0.5)
			{
				DateTime expiry = expiryDate;
				Parallel.For(0, Environment.ProcessorCount, loopIndex =>
				{
					OptionCalc calc = calculators[loopIndex];
					if (calc == null) return;

					int from = stride * loopIndex;
					int to = (loopIndex == Environment.ProcessorCount - 1) ? numSteps : stride * (loopIndex + 1);
					// Starting at the slice's first grid price keeps each slice's prices the same
					// as a serial walk from xMin.
					double lx = xMin + (from * step);

					for (int i = from; i < to; i++)
					{
						payoffData.AtExpiry[i] += calc.CalculatePrice(lx, positionUnits, expiry, ExoticPayout_AssetCurrency);
						lx += step;
					}

				});
			}
			else
				GetAtExpiryPayoffArray_WithoutRealized(ref payoffData.AtExpiry, numSteps, x, step, avgPrice, positionUnits);

			// calculate AtNow
			{
				DateTime atnow = atnowDate;
				Parallel.For(0, Environment.ProcessorCount, loopIndex =>
				{
					OptionCalc calc = calculators[loopIndex];
					if (calc == null) return;

					int from = stride * loopIndex;
					int to = (loopIndex == Environment.ProcessorCount - 1) ? numSteps : stride * (loopIndex + 1);
					double lx = xMin + (from * step);

					for (int i = from; i < to; i++)
					{
						payoffData.AtNow[i] += calc.CalculatePrice(lx, positionUnits, atnow, ExoticPayout_AssetCurrency);
						lx += step;
					}

				});
			}

			/// calculate at Montecarlo date
			if (montecarloDate == expiryDate)
				Array.Copy(payoffData.AtExpiry, payoffData.AtMontecarlo, payoffData.NumPoints);
			else if ((montecarloDate == atnowDate) || (montecarloDate == DateTime.MinValue) || (montecarloDate == DateTime.MaxValue) || (montecarloDate.Year < 1970))
				Array.Copy(payoffData.AtNow, payoffData.AtMontecarlo, payoffData.NumPoints);
			else
			{
				// Reached only when the Monte Carlo date matches neither the expiry date nor the
				// now date and is not MinValue, MaxValue or before 1970; a match with expiry
				// copies the expiry curve, and the other cases copy the now curve.
				DateTime montecarlo = montecarloDate;
				Parallel.For(0, Environment.ProcessorCount, loopIndex =>
				{
					OptionCalc calc = calculators[loopIndex];
					if (calc == null) return;

					int from = stride * loopIndex;
					int to = (loopIndex == Environment.ProcessorCount - 1) ? numSteps : stride * (loopIndex + 1);
					double lx = xMin + (from * step);

					for (int i = from; i < to; i++)
					{
						payoffData.AtMontecarlo[i] += calc.CalculatePrice(lx, positionUnits, montecarlo, ExoticPayout_AssetCurrency);
						lx += step;
					}

				});
			}

			// dispose temp calculators
			for (int i = 0; i < calculators.Length; i++)
			{
				// Parallel.For blocks until every slice is done, so disposing here cannot race
				// with pricing.
				var calc = calculators[i];
				if (calc != null)
					calc.Dispose();
				calculators[i] = null;
			}

			return payoffData;
		}

		/// <summary>
		/// Save to dstBuffer without adding the realized part
		/// </summary>
		protected virtual void GetAtExpiryPayoffArray_WithoutRealized(ref double[] dstBuffer, int numSteps, double x, double step, double pm, double multiplier)
		{
			// A missing or short buffer leaves the expiry curve holding only the seeded cost.
			if ((dstBuffer == null) || (dstBuffer.Length < numSteps))
				return;

			int i;
			OptionCalc calc = CreateOptionCalcCopy();
			if (calc == null)
				return;

			for (i = 0; i < numSteps; i++)
			{
				// GetPayoffAtExpiry works per unit, so multiplying by positionUnits puts it on the
				// same scale as the seeded cost.
				dstBuffer[i] += calc.GetPayoffAtExpiry(x) * multiplier;
				x += step;
			}
		}

		internal override void WriteBinaryState(BinaryWriter bw)
		{
			SaveBinaryWriter(bw, 253845725);
		}

		private string GetExoticTypeString()
		{
			return ExoticType.ToString();
		}

		private string GetExoticPayoutString()
		{
			return GetStrategyCurrencyString(ExoticPayout);
		}

		private string FormatLowerBarrier()
		{
			// PriceDecimalDigits 4 gives "#,##0.#####", so up to five optional decimals show with
			// trailing zeros dropped, and the invariant culture uses comma grouping with a dot
			// decimal point.
			string format = "#,##0";
			if (PriceDecimalDigits > 0)
				format = string.Concat(format, ".", new string('#', PriceDecimalDigits + 1));
			return LowerBarrier.ToString(format, CultureInfo.InvariantCulture);
		}

		private string FormatUpperBarrier()
		{
			string format = "#,##0";
			if (PriceDecimalDigits > 0)
				format = string.Concat(format, ".", new string('#', PriceDecimalDigits + 1));
			return UpperBarrier.ToString(format, CultureInfo.InvariantCulture);
		}

		private string GetAssetCurrencyLabel()
		{
			return ExoticPayout_AssetCurrency.ToString(CurrencySymbol);
		}

		private object GetExoticTypeValue()
		{
			return ExoticType;
		}

		private object GetExoticPayoutValue()
		{
			return ExoticPayout;
		}

		private object GetLowerBarrierValue()
		{
			return LowerBarrier;
		}

		private object GetUpperBarrierValue()
		{
			return UpperBarrier;
		}

		private object GetExoticPayoutAssetCurrencyValue()
		{
			return ExoticPayout_AssetCurrency;
		}

		private string FormatWindowStartDate()
		{
			// MinValue is treated as unset and shown as an empty string; no culture is passed, so
			// the month abbreviation follows the current culture.
			if (WindowStartDate != DateTime.MinValue)
				return WindowStartDate.ToString("dd-MMM-yyyy");
			else
				return string.Empty;
		}

		private string FormatWindowEndDate()
		{
			if (WindowEndDate != DateTime.MinValue)
				return WindowEndDate.ToString("dd-MMM-yyyy");
			else
				return string.Empty;
		}

		private object GetWindowStartDateValue()
		{
			return WindowStartDate;
		}

		private object GetWindowEndDateValue()
		{
			return WindowEndDate;
		}
	}
}
