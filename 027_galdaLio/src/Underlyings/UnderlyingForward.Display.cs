/*
 * Builds payoff chart curves for a forward position, writes and reads its fields as a versioned
 * binary record, and supplies display text and values for its properties. GetPayoffChartData sets
 * up a PayoffCalculator and runs its fill routine for two indices in parallel. It then derives the
 * Monte Carlo curve, either by copying another curve or with its own forward-price loop.
 * WriteBinary emits a marker, version 3, the base fields and five doubles, and Deserialize5 reads
 * that layout back while also accepting older versions that carry fewer trailing doubles.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using calneVo;
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using Loader;
using Security = galdaLio.Security;
namespace galdaLio.Underlyings
{
	public partial class UnderlyingForward : Underlying
	{
		/// <summary>
		/// Returns null when the position is disposed or numSteps is below 1. With zero Quantity it
		/// returns the freshly sized chart without filling any curves.
		/// </summary>
		public override PayoffChartData GetPayoffChartData(double xMin, double xMax, int numSteps, ref DateTime expiryDate, ref DateTime atnowDate, ref DateTime montecarloDate, double referencePrice)
		{
			PayoffCalculator calculator = new PayoffCalculator();
			calculator.spotPrice = xMin;
			calculator.stepCount = numSteps;
			calculator.owner = this;
			if (IsDisposed)
			{
				return null;
			}
			if (calculator.stepCount < 1)
			{
				return null;
			}
			calculator.chartData = new PayoffChartData();
			calculator.chartData.SetNumPoints(calculator.stepCount);
			if (Quantity == 0)
			{
				return calculator.chartData;
			}
			if (baseUnderlying != null && baseUnderlying.Dividends != null)
			{
				// Dividends paid between the valuation date and expiry shift both ends of the
				// price axis down. For example, a range of 100..120 with dividends of 2 becomes
				// 98..118.
				double dividendSum = baseUnderlying.Dividends.Sum(atnowDate, m_expiryDate);
				xMax -= dividendSum;
				calculator.spotPrice -= dividendSum;
			}
			calculator.strike = AverageLoadPrice;
			calculator.scale = Quantity * PointValue * LotSize;
			// With 98..118 and 10 steps the step is 2, so the points run from 98 to 116, stopping
			// one step short of xMax.
			calculator.priceStep = (xMax - calculator.spotPrice) / calculator.stepCount;
			calculator.valuationDate = atnowDate;
			// Parallel.For blocks until both indices finish, so AtNow and AtExpiry are filled
			// before the Monte Carlo branch below reads them.
			Parallel.For(0, 2, new Action<int>(calculator.FillPayoffArrays));
			// The expiry curve is reused when the Monte Carlo date falls on expiry. The now curve
			// is reused when that date equals the valuation date, is DateTime.MinValue or
			// MaxValue, or falls before 1970.
			if (Resources.Security.IsSameDate(montecarloDate, expiryDate))
			{
				Array.Copy(calculator.chartData.AtExpiry, calculator.chartData.AtMontecarlo, calculator.chartData.NumPoints);
			}
			else if (Resources.Security.IsSameDate(montecarloDate, atnowDate)
				|| Resources.Security.IsSameDate(montecarloDate, DateTime.MinValue)
				|| Resources.Security.IsSameDate(montecarloDate, DateTime.MaxValue)
				|| montecarloDate.Year < 1970)
			{
				Array.Copy(calculator.chartData.AtNow, calculator.chartData.AtMontecarlo, calculator.chartData.NumPoints);
			}
			else
			{
				double price = calculator.spotPrice;
				double timeRiskTerm = CalculateTheoreticalTimeRiskTerm(montecarloDate, ExpiryDate, RiskFreeRate, ForeignRiskFreeRate);
				double stateValue = GetStateValue();
				for (int i = 0; i < calculator.stepCount; i++)
				{
					double inversePrice = 1d / price;
					double forwardPrice = ApplyForwardFactors(price, timeRiskTerm, stateValue);
					if (calneVo.Extensions.IsFinite(forwardPrice))
					{
						// Each point is (forward - strike) * scale / price. For example, price
						// 100, forward 102, strike 98 and scale 10 give 4 * 10 / 100 = 0.4. When
						// the forward value is not finite, the spot price is used in its place.
						calculator.chartData.AtMontecarlo[i] = (forwardPrice - calculator.strike) * calculator.scale * inversePrice;
					}
					else
					{
						calculator.chartData.AtMontecarlo[i] = (price - calculator.strike) * calculator.scale * inversePrice;
					}
					price += calculator.priceStep;
				}
			}
			// Delta is taken from scale, the position's linear size. Gamma, theta, vega and rho
			// are cleared to zero.
			PayoffChartData.SetArrayValue(ref calculator.chartData.DeltaCurve, calculator.scale);
			Array.Clear(calculator.chartData.GammaCurve, 0, calculator.chartData.NumPoints);
			Array.Clear(calculator.chartData.ThetaCurve, 0, calculator.chartData.NumPoints);
			Array.Clear(calculator.chartData.VegaCurve, 0, calculator.chartData.NumPoints);
			Array.Clear(calculator.chartData.RhoCurve, 0, calculator.chartData.NumPoints);
			return calculator.chartData;
		}
		internal override void WriteBinary(BinaryWriter binaryWriter)
		{
			if (binaryWriter == null)
			{
				Resources.Security.WriteLog(OptionFutureBinomialCall.ResolveLogger(), DecodeString(1195226173, 0, 4L));
			}
			else
			{
				try
				{
					// The record is assembled in a separate buffer and only copied to the outer
					// writer at the end, so an exception while building it leaves the target
					// untouched and is only logged.
					using (MemoryStream memoryStream = new MemoryStream())
					{
						using (BinaryWriter binaryWriter2 = new BinaryWriter(memoryStream))
						{
							// Deserialize5 checks this marker. Version 3 tells the reader that
							// ForwardConstant and the state value follow the three rates.
							binaryWriter2.Write(87757523);
							binaryWriter2.Write(3);
							SaveBinaryWriterBase(binaryWriter2);
							binaryWriter2.Write(RiskFreeRate);
							binaryWriter2.Write(ForeignRiskFreeRate);
							binaryWriter2.Write(Strike);
							binaryWriter2.Write(ForwardConstant);
							binaryWriter2.Write(GetStateValue());
							LoadSave.Write(binaryWriter, memoryStream);
						}
					}
				}
				catch (Exception e)
				{
					Logger.Iceberg.Error(e);
				}
			}
		}
		/// <summary>
		/// Returns null for a null stream, a wrong marker, a tail of the wrong size or any
		/// exception.
		/// </summary>
		internal static UnderlyingForward Deserialize5(MemoryStream memoryStream, bool check)
		{
			UnderlyingForward result = null;
			if (memoryStream == null)
			{
				Resources.Security.WriteLog(OptionFutureBinomialCall.ResolveLogger(), WarrantPut.DecodeString(6, 35495771, null));
				result = null;
			}
			else
			{
				try
				{
					memoryStream.Seek(0L, SeekOrigin.Begin);
					using (BinaryReader binaryReader = new BinaryReader(memoryStream))
					{
						if (binaryReader.ReadInt32() != 87757523)
						{
							Resources.Security.WriteLog(OptionFutureBinomialCall.ResolveLogger(), OptionVolatilitySnapshot.GetCachedString(0, 1, 7, 1108840285));
							result = null;
						}
						else
						{
							result = new UnderlyingForward();
							int num = binaryReader.ReadInt32();
							result.ReadBinaryReaderBase(binaryReader, num, check);
							long num2 = memoryStream.Length;
							long num3 = memoryStream.Position;
							// The expected tail is 24 bytes for the three doubles, plus 8 for
							// ForwardConstant when the version is above 1 and 8 more for the state
							// value when it is above 2.
							long num4 = 24L;
							if (num > 1)
							{
								num4 += 8;
							}
							if (num > 2)
							{
								num4 += 8;
							}
							long num5 = num2 - num3;
							// A tail exactly 16 bytes short is still accepted. For version 3,
							// which expects 40 bytes, a 24-byte tail passes and reading starts 16
							// bytes earlier in the stream.
							if (num5 < num4 && num5 + 16 != num4)
							{
								Resources.Security.WriteLog(OptionFutureBinomialCall.ResolveLogger(), OptionVolatilitySnapshot.GetCachedString(0, 1, 7, 1108840285));
								result = null;
							}
							else
							{
								if (num5 < num4)
								{
									memoryStream.Seek(memoryStream.Position - 16, SeekOrigin.Begin);
								}
								result.RiskFreeRate = binaryReader.ReadDouble();
								result.ForeignRiskFreeRate = binaryReader.ReadDouble();
								result.Strike = binaryReader.ReadDouble();
								if (num > 1)
								{
									result.ForwardConstant = binaryReader.ReadDouble();
								}
								if (num > 2)
								{
									result.SetStateValue(binaryReader.ReadDouble());
								}
								// Runs only after every field is assigned.
								result.INT_OnDeserialized();
							}
						}
					}
				}
				catch (Exception e)
				{
					Logger.Iceberg.Error(e);
					result = null;
				}
			}
			return result;
		}
		private string ExpiryDaysText()
		{
			// The day count is rounded to whole days before formatting, unlike ExpiryDaysValue,
			// which returns it unrounded.
			double expiryDays = Math.Round(GetExpiryDays(PortfolioViewMarginsPieChartSettings.GetExpiryDaysBasis()), 0);
			return expiryDays.ToString(DecodeString(1195227030, 2, 10L));
		}
		private string UnderlyingName()
		{
			if (baseUnderlying == null)
			{
				return string.Empty;
			}
			return baseUnderlying.Name;
		}
		private string FormattedProperties()
		{
			if (baseUnderlying == null)
			{
				return string.Empty;
			}
			// Uses the base underlying's formatter for its last property and returns an empty
			// string when there is no base underlying.
			return baseUnderlying.FormattedPropertiesMap[Security.Properties.Last]();
		}
		private string StrikeText()
		{
			return Strike.ToString(PortfolioViewHistoryDataSettings.DecodeString(356351914, 23, 8, null), CultureInfo.InvariantCulture);
		}
		private string ForeignRiskFreeRateText()
		{
			return ForeignRiskFreeRate.ToString(OptionVolatilitySnapshot.GetCachedString(5, 15, 24, 1108838145), CultureInfo.InvariantCulture);
		}
		private string ForwardValueText()
		{
			string format = PortfolioViewHistoryDataSettings.DecodeString(356351602, 13, 2, null);
			if (PriceDecimalDigits > 0)
			{
				// Appends a separator and PriceDecimalDigits + 1 '#' placeholders, so 2 digits
				// adds three of them.
				format = string.Concat(format, Resources.Strategy.DecodeString(8, typeof(PayoffState), 1625827156), new string('#', PriceDecimalDigits + 1));
			}
			return TheoreticalForwardValue.ToString(format, CultureInfo.InvariantCulture);
		}
		private object ExpiryDaysValue()
		{
			return GetExpiryDays(PortfolioViewMarginsPieChartSettings.GetExpiryDaysBasis());
		}
		private object UnderlyingLabel()
		{
			if (baseUnderlying == null)
			{
				return string.Empty;
			}
			return baseUnderlying.Name;
		}
	}
}
