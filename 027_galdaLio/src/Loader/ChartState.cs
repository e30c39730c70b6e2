using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security;
using calneVo;
using beeCorrelation;
using renlaVel;
using elbeRen;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace Loader
{
	/// <summary>
	/// Position inputs and rates for one option line; Recalculate derives Underlying, Spread and
	/// Quantity from the others using put-call parity, which is why Moneyness is fixed.
	/// </summary>
	internal sealed class ChartState : IOptionPosition
	{
		private double delta;

		private double vega;

		private double rho;

		private double price;

		private double underlying;

		private double quantity;

		/// <summary>
		/// Gamma, Theta, Volatility, BreakEven and Spread are stored in this scenario object, not
		/// in fields of their own, so each one shares a slot named for a different value.
		/// </summary>
		private EquityChartTemplate.ScenarioValues scenario = new EquityChartTemplate.ScenarioValues();

		[SecuritySafeCritical]
		static ChartState()
		{
			FXOptionBinaryCall.EnsureResolverRegistered();
		}

		public ChartState()
		{
		}

		/// <summary>
		/// Copies every value, including the derived Underlying, Spread and Quantity, so a clone
		/// matches its source without calling Recalculate.
		/// </summary>
		public ChartState(ChartState source)
		{
			this.Delta = source.Delta;
			this.Gamma = source.Gamma;
			this.Theta = source.Theta;
			this.Vega = source.Vega;
			this.Rho = source.Rho;
			this.Volatility = source.Volatility;
			this.BreakEven = source.BreakEven;
			this.Price = source.Price;
			this.Underlying = source.Underlying;
			this.Spread = source.Spread;
			this.Quantity = source.Quantity;
		}

		public StrategyMoneynessMode Moneyness
		{
			get
			{
				return StrategyMoneynessMode.PUT_CALL_PARITY;
			}
		}

		public double Delta
		{
			get
			{
				return this.delta;
			}
			set
			{
				this.delta = value;
			}
		}

		public double Gamma
		{
			get
			{
				return this.scenario.Price;
			}
			set
			{
				this.scenario.Price = value;
			}
		}

		public double Theta
		{
			get
			{
				return this.scenario.Delta;
			}
			set
			{
				this.scenario.Delta = value;
			}
		}

		public double Vega
		{
			get
			{
				return this.vega;
			}
			set
			{
				this.vega = value;
			}
		}

		public double Rho
		{
			get
			{
				return this.rho;
			}
			set
			{
				this.rho = value;
			}
		}

		public double Volatility
		{
			get
			{
				return this.scenario.Gamma;
			}
			set
			{
				this.scenario.Gamma = value;
			}
		}

		public double BreakEven
		{
			get
			{
				return this.scenario.Vega;
			}
			set
			{
				this.scenario.Vega = value;
			}
		}

		public double Price
		{
			get
			{
				return this.price;
			}
			set
			{
				this.price = value;
			}
		}

		public double Underlying
		{
			get
			{
				return this.underlying;
			}
			private set
			{
				this.underlying = value;
			}
		}

		public double Spread
		{
			get
			{
				return this.scenario.Theta;
			}
			private set
			{
				this.scenario.Theta = value;
			}
		}

		public double Quantity
		{
			get
			{
				return this.quantity;
			}
			private set
			{
				this.quantity = value;
			}
		}

		public IOptionPosition Clone()
		{
			return new ChartState(this);
		}

		public override string ToString()
		{
			return FXOptionFendetixBlackScholesPut.DecodeLookupString(6, typeof(PortfolioViewMarginsPieChartSettings), 1921023736);
		}

		public void Recalculate()
		{
			// Rates are given in percent, so 0.01 scales them; for example Volatility 5 and Rho 2
			// give an exponent of -0.1.
			double num = galdaLio.Strategies.StrategySettings.ComputeExponential(-this.Volatility * 0.01 * this.Rho, 274, 297);
			double num2 = galdaLio.Strategies.StrategySettings.ComputeExponential(this.BreakEven * 0.01 * this.Rho, 656, 683);
			double num3 = 1.0 / num2;
			// Theta minus Vega is the net premium difference used on both sides of the parity
			// relation.
			double num4 = this.Theta - this.Vega;
			this.Underlying = (this.Gamma * num + num4) * num2;
			this.Spread = this.Delta * (1.0 - num3);
			// Price is overwritten with Spread, so any Price set before Recalculate is lost.
			this.Price = this.Spread;
			double num7 = this.Delta * num3 - num4;
			double num8 = this.Gamma;
			// This divides by Gamma; when Gamma is zero the result is infinite or NaN and flows
			// into the guard below.
			double num5 = num7 / num8;
			// The log is only defined for a positive ratio, so zero, negative or NaN ratios leave
			// Quantity as NaN.
			double num6 = (num5 > 0.0) ? (-FXOptionEuropeanPutBarrierDoubleOut.ApplyLogCeilingTransform(num5, 537, 594) / (0.01 * this.Rho)) : double.NaN;
			this.Quantity = num6;
		}

		[SecuritySafeCritical]
		internal static double ReadVolatility<T0>(T0 calc, char key, int salt) where T0 : OptionCalc
		{
			// Each helper below reads the member only when key and salt combine to the expected
			// value and otherwise returns a fixed fallback, so callers must pass a matching pair.
			if ((salt ^ key) == 27)
			{
				return calc.Volatility;
			}
			return 0.22459806330773274;
		}

		[SecuritySafeCritical]
		internal static DateTime OffsetDateTime(ref DateTime date, double minutes, short key, char salt)
		{
			if ((salt ^ key) == 110)
			{
				return date.AddMinutes(minutes);
			}
			return default(DateTime);
		}

		[SecuritySafeCritical]
		internal static Assembly ResolveAssembly<T0>(T0 args, short key, short salt) where T0 : ResolveEventArgs
		{
			if ((salt ^ key) == 2)
			{
				return args.RequestingAssembly;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static CorrelationChartTemplate ReadCorrelationChart<T0>(T0 reader, int key, int salt) where T0 : BinaryReader
		{
			if ((key ^ salt) == 49)
			{
				return beeCorrelation.SerializationSupport.ReadCorrelationChartTemplate(reader);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static bool ReadCancelFlag<T0>(T0 args, int key, int salt) where T0 : CancelEventArgs
		{
			if ((key ^ salt) == 113)
			{
				return args.Cancel;
			}
			return true;
		}

		[SecuritySafeCritical]
		internal static double ComputeRealizedDividend<T0>(T0 dividend, short key, short salt) where T0 : RealizedDividend
		{
			// Subtracting 87 maps the combined key onto cases 0 to 3; any other value returns the
			// constant.
			switch ((salt ^ key) - 87)
			{
			case 0:
				return dividend.DividendValue;
			case 1:
				return dividend.Quantity;
			case 2:
				return dividend.LotSize;
			case 3:
				return dividend.Realized;
			default:
				return 1.2244818126751948;
			}
		}

		[SecuritySafeCritical]
		internal static void WriteSpline<T0, T1>(T1 writer, T0 spline, char key, int salt) where T0 : Spline where T1 : BinaryWriter
		{
			if ((salt ^ key) == 1)
			{
				calneVo.SerializationSupport.Write(writer, spline);
			}
		}
	}
}
