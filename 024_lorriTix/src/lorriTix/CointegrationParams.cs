/*
 * Holds a set of integer period and bar-count settings with default values, and lets one whole set
 * be copied field by field into a new instance.
 */
#region Imports

using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

using beeSettings;
using DataFeed;
using lorriTix.Resources;
using lorriTix.Resources.Forms;
#endregion


namespace lorriTix
{
	public partial class CointegrationParams
	{
		/// <summary>
		/// These defaults stay in effect after the parameterless constructor and after copying from
		/// null.
		/// </summary>
		public int paramScorePeriods = 200;
		public int paramStatisticsPeriods = 250;
		public int paramRSquaredPeriod = 21;
		public int paramSineWavePeriod = 12;
		public int paramRSIPeriod = 14;
		public int paramMACDShortCycle = 13;
		public int paramMACDLongCycle = 26;
		public int paramMACDSignal = 9;
		public int paramNumBars = 250;
		public int paramNumBarsZoomed = 500;

		public CointegrationParams()
		{
		}

		public CointegrationParams(
			CointegrationParams rhs
			)
		{
			// A null rhs leaves the new instance with the defaults instead of throwing.
			if( rhs == null )
			{
				return;
			}
			// The fields are ints, so each is copied by value and later changes to rhs do not
			// reach this instance.
			this.paramScorePeriods = rhs.paramScorePeriods;
			this.paramStatisticsPeriods = rhs.paramStatisticsPeriods;
			this.paramRSquaredPeriod = rhs.paramRSquaredPeriod;
			this.paramSineWavePeriod = rhs.paramSineWavePeriod;
			this.paramRSIPeriod = rhs.paramRSIPeriod;
			this.paramMACDShortCycle = rhs.paramMACDShortCycle;
			this.paramMACDLongCycle = rhs.paramMACDLongCycle;
			this.paramMACDSignal = rhs.paramMACDSignal;
			this.paramNumBars = rhs.paramNumBars;
			this.paramNumBarsZoomed = rhs.paramNumBarsZoomed;
		}
	}
}
