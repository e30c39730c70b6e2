/*
 * Exposes a set of result values (numbers, dates, a flag, arrays and lists) as properties of the
 * nested class b, most of which read or write fields held on the bp object rather than on b
 * itself. Nearly every accessor locks on the b instance, so a reader never sees a value while
 * another thread holding that lock is mid-write. Clear resets everything under one lock so callers
 * observe either the old state or the fully reset one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using galdaLio;
using IxroLio.UI;

namespace IxroLio.Payoff
{
	public partial class ctlSimplePayoff : AbstractPartControl
	{
		private sealed partial class b
		{
			/// <summary>
			/// Each accessor holds the instance lock only for the single field access, so reading
			/// two properties in a row can still see values from different updates.
			/// </summary>
			public double MaxGain
			{
				get
				{
					lock (this)
					{
						return bp.ႳႣ;
					}
				}
				set
				{
					lock (this)
					{
						bp.ႳႣ = value;
					}
				}
			}

			public double MaxLoss
			{
				get
				{
					lock (this)
					{
						return bp.ႳႭ;
					}
				}
				set
				{
					lock (this)
					{
						bp.ႳႭ = value;
					}
				}
			}

			public DateTime OperationDate
			{
				get
				{
					lock (this)
					{
						return bh;
					}
				}
				set
				{
					lock (this)
					{
						bh = value;
					}
				}
			}

			public DateTime EvaluationDate
			{
				get
				{
					lock (this)
					{
						return bp.ႳႨ;
					}
				}
				set
				{
					lock (this)
					{
						bp.ႳႨ = value;
					}
				}
			}

			public bool ResetGraph
			{
				get
				{
					lock (this)
					{
						return bi;
					}
				}
				set
				{
					lock (this)
					{
						bi = value;
					}
				}
			}

			public int PointCount
			{
				get
				{
					return bp.ႳႥ;
				}
				set
				{
					bp.ႳႥ = value;
				}
			}

			/// <summary>
			/// Only a getter exists; the stored array reference itself is returned, so changes a
			/// caller makes to its elements go straight into the shared state.
			/// </summary>
			public double[] MaxRanges
			{
				get
				{
					lock (this)
					{
						return bp.Ⴗ;
					}
				}
			}

			public double[] BreakEvens
			{
				get
				{
					lock (this)
					{
						return bp.Ⴅ;
					}
				}
				set
				{
					lock (this)
					{
						bp.Ⴅ = value;
					}
				}
			}

			public double[] PotentialReturn
			{
				get
				{
					lock (this)
					{
						return bg;
					}
				}
			}

			public double[] Risk
			{
				get
				{
					lock (this)
					{
						return Ⴓ;
					}
				}
				set
				{
					lock (this)
					{
						Ⴓ = value;
					}
				}
			}

			public double[] PriceRange
			{
				get
				{
					lock (this)
					{
						return bp.Ⴄ;
					}
				}
				set
				{
					lock (this)
					{
						bp.Ⴄ = value;
					}
				}
			}

			public IList<double> MaxGainPrices
			{
				get
				{
					lock (this)
					{
						return bj;
					}
				}
				set
				{
					lock (this)
					{
						bj = value;
					}
				}
			}

			public IList<double> MaxLossPrices
			{
				get
				{
					lock (this)
					{
						return bp.ႳႷ;
					}
				}
				set
				{
					lock (this)
					{
						bp.ႳႷ = value;
					}
				}
			}

			/// <summary>
			/// Numeric results become NaN, not zero, so a cleared value stays distinct from a real
			/// zero result.
			/// </summary>
			public void Clear()
			{
				lock (this)
				{
					Ⴅ = double.NaN;
					bp.Ⴓ = double.NaN;
					// The text field is reset to an empty string while the reference fields below
					// are set to null.
					bp.Ⴃ = string.Empty;
					bp.Ⴈ = null;
					bf = null;
					Ⴀ = double.NaN;
					Ⴐ = double.NaN;
					Ⴗ = double.NaN;
					bp.Ⴜ = double.NaN;
					bp.ႳႳ = double.NaN;
					ႳႳ = double.NaN;
					bp.ႳႣ = double.NaN;
					bp.ႳႭ = double.NaN;
					// These six collections are emptied in place rather than replaced, so existing
					// references to them remain valid.
					bk.Clear();
					bn.Clear();
					bl.Clear();
					bm.Clear();
					bo.Clear();
					Ⴍ.Clear();
					bp.Ⴗ = null;
					bp.Ⴅ = null;
					bg = null;
					Ⴓ = null;
					bp.Ⴄ = null;
					bp.Ⴐ = null;
					bj = null;
					bp.ႳႷ = null;
				}
			}
		}
	}
}
