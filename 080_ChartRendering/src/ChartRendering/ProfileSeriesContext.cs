using System;
using System.Collections.Generic;

namespace ChartRendering
{
	internal sealed class ProfileSeriesContext
	{
		private double scale;
		private ChartRenderHelper.ItemBatch batch;
		/// <summary>
		/// MinValue marks a series that has never been updated.
		/// </summary>
		private DateTime lastUpdated = DateTime.MinValue;
		/// <summary>
		/// Level starts at -1 until a value is set.
		/// </summary>
		private int level = -1;

		public int Index()
		{
			// Index is the batch's Count itself, so setting it changes which items the batch
			// treats as in use.
			return this.batch.Count;
		}

		public void SetIndex(int value)
		{
			this.batch.Count = value;
		}

		public DateTime LastUpdated()
		{
			return this.lastUpdated;
		}

		public void SetLastUpdated(DateTime value)
		{
			this.lastUpdated = value;
		}

		public int Level()
		{
			return this.level;
		}

		public void SetLevel(int value)
		{
			this.level = value;
		}

		public List<SeriesCache> Items()
		{
			return this.batch.Items;
		}

		public void SetItems(List<SeriesCache> value)
		{
			this.batch.Items = value;
		}

		public double Scale()
		{
			return this.scale;
		}

		public void SetScale(double value)
		{
			this.scale = value;
		}

		public bool MatchesState(ProfileSeriesContext other)
		{
			if (other == null)
			{
				return false;
			}
			if (this.Index() != other.Index())
			{
				return false;
			}
			// States match only when both index and last update time agree; a null other never
			// matches.
			return !ResourceStrings.AreDatesDifferent(this.LastUpdated(), other.LastUpdated(), 'ȱ', 566);
		}

		public ProfileSeriesContext()
		{
		}
	}
}
