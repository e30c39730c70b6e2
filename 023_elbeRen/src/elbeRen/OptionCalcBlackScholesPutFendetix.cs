using System;
using System.IO;
using DataFeed;

namespace elbeRen
{
	/// <summary>
	/// Summary description for OptionCalcBlackScholesPutFendetix.
	/// </summary>
	public partial class OptionCalcBlackScholesPutFendetix : OptionCalcBlackScholesPut
	{		
		/// <summary>
		/// Stream tag for this class, distinct from the plain put; saved data depends on it staying
		/// unchanged.
		/// </summary>
		internal const Int32 MAGIC_NUMBER = 123983047;
		
		public OptionCalcBlackScholesPutFendetix()
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}

		
		/// <summary>
		/// Copies are always re-tagged as a European Black-Scholes put.
		/// </summary>
		public OptionCalcBlackScholesPutFendetix(OptionCalcBlackScholesPutFendetix rhs)
			: base(rhs)
		{
			m_class = OptionClass.EUROPEAN;
			m_series = OptionSeries.PUT;
			m_method = OptionCalcMethod.BLACKSCHOLES;
			m_futureOption = false;
		}
        
		public override OptionCalc CreateCopy()
		{
			return new OptionCalcBlackScholesPutFendetix(this);
		}

		// returns volatility

		// inputs
		// TargetPrice in units of the underlying
		// AutoSet - if True, after finding volatility to target, fair price will be set
		//           automatically from it
		// Precision - price tolerance is 10^(-Precision-2)
		// end inputs

		public override double CalculateVolatility(double TargetPrice, bool AutoSet, Int32 Precision, double minVolatility,
			double maxVolatility, double underlyingVolatility)
		{
			// The premium comes quoted in units of the underlying and is converted to money per
			// unit; for example, 0.05 at spot 40000 gives 2000. A zero spot leaves it unconverted.
			double tPrice = TargetPrice;
			if (m_underlyingPrice != 0.0)
				tPrice *= m_underlyingPrice;

			return base.CalculateVolatility(tPrice, AutoSet, Precision, minVolatility,
				maxVolatility, underlyingVolatility);
		}
		
		internal override void SaveBinaryWriter(BinaryWriter bw)
		{
			SaveBinaryWriter( bw, MAGIC_NUMBER );
		}
	}
}
