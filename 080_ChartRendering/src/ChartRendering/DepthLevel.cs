/*
 * Holds one market depth level that can be copied, filled from a MarketDepthItem, reset to
 * sentinel values and tested for emptiness. LoadFrom overwrites only fields that pass their
 * checks, so calling Reset first leaves unfilled fields as NaN or int.MinValue. The static helpers
 * make their call only when key XOR salt equals a fixed constant.
 */
using System.Data.SQLite;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DataFeed;

namespace ChartRendering
{
	internal sealed class DepthLevel
	{
		/// <summary>
		/// Copies Sequence too, which LoadFrom never sets.
		/// </summary>
		public void CopyFrom(DepthLevel l)
		{
			this.Price = l.Price;
			this.Volume = l.Volume;
			this.OfferCount = l.OfferCount;
			this.Sequence = l.Sequence;
		}

		/// <summary>
		/// A null item leaves the level unchanged, and rejected fields keep their previous values.
		/// </summary>
		public void LoadFrom(MarketDepthItem mdi)
		{
			if (mdi == null)
			{
				return;
			}
			if (PointAndFigureRenderer.IsValidPriceValue(mdi.Price, 774, 859))
			{
				this.Price = mdi.Price;
			}
			if (PointAndFigureRenderer.IsValidPriceValue(mdi.Size, 840, 789))
			{
				this.Volume = mdi.Size;
			}
			if (mdi.Offers >= 0)
			{
				this.OfferCount = mdi.Offers;
			}
		}

		public void Reset()
		{
			// IsEmpty requires a negative OfferCount, and LoadFrom only accepts counts of zero or
			// more.
			this.OfferCount = int.MinValue;
			this.Price = (this.Volume = double.NaN);
		}

		public bool IsEmpty()
		{
			if (DateConversionExtensions.IsNotZero(this.Price))
			{
				return false;
			}
			if (DateConversionExtensions.IsNotZero(this.Volume))
			{
				return false;
			}
			return this.OfferCount < 0;
		}

		internal static Point ToScreenPoint<T0>(T0 control, Point point, short key, int salt) where T0 : Control
		{
			if ((key ^ salt) - 17 == 0)
			{
				return control.PointToScreen(point);
			}
			// Any other key and salt returns the point unchanged.
			return point;
		}

		internal static SQLiteDataReader ExecuteQuery<T0>(T0 command, int key, int salt) where T0 : System.Data.Common.DbCommand
		{
			if ((key ^ salt) - 21 == 0)
			{
				return (SQLiteDataReader)command.ExecuteReader();
			}
			return null;
		}

		internal static long DecrementCounter(ref long location, int key, char salt)
		{
			if ((key ^ salt) - 103 == 0)
			{
				return Interlocked.Decrement(ref location);
			}
			// On a mismatch, location is untouched and 12 is returned.
			return 12L;
		}

		public int Sequence;

		public int OfferCount;

		public double Price;

		public double Volume;

		internal sealed class ScaleState
		{
			internal ScaleState()
			{
			}

			internal bool IsAutoScale;

			internal bool IsLogScale;

			internal float MinValue;

			internal float MaxValue;
		}
	}
}
