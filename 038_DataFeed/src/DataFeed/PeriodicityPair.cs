/*
 * Represents a chart timeframe as a Periodicity unit plus an interval count, and provides shared
 * preset instances and a list of common presets. Instances are ordered first by unit and then by
 * interval. Equality and hashing use both fields. Titles and second counts come from
 * ChartSelection. Persistence writes a magic number, a version, the unit and the interval into a
 * memory buffer, which goes to calneVo.LoadSave.Write together with the outer writer; reading
 * reverses these steps.
 */
using System;
using System.IO;

namespace DataFeed
{
	public class PeriodicityPair : IComparable
	{
		private Periodicity m_periodicity = Periodicity.Daily;
		/// <summary>
		/// With the default unit, a parameterless instance stands for one day.
		/// </summary>
		private int m_interval = 1;

		/// <summary>
		/// ReadBinaryReader compares the first int it reads with this value and returns null when
		/// they differ.
		/// </summary>
		private const int MAGIC_NUMBER = 997981161;
		private const int BINARYWRITER_VERSION = 1;
		
		public static readonly PeriodicityPair tf10Seconds;
		public static readonly PeriodicityPair tf1Minute;
		public static readonly PeriodicityPair tf5Minutes;
		public static readonly PeriodicityPair tf10Minutes;		
		public static readonly PeriodicityPair tf15Minutes;		
		public static readonly PeriodicityPair tf30Minutes;
		public static readonly PeriodicityPair tf1Hour;
		public static readonly PeriodicityPair tf2Hours;
		public static readonly PeriodicityPair tf4Hours;
		public static readonly PeriodicityPair tfDaily;
		public static readonly PeriodicityPair tfWeekly;
		public static readonly PeriodicityPair tfMonthly;

		/// <summary>
		/// Lists the presets from one minute up to monthly; tf10Seconds is left out.
		/// </summary>
		public static readonly PeriodicityPair[] COMMON_TIMEFRAMES;

		/// <summary>
		/// The presets are created before the array so that every element of COMMON_TIMEFRAMES
		/// refers to a constructed instance.
		/// </summary>
		static PeriodicityPair()
		{
			tf10Seconds = new PeriodicityPair(Periodicity.Second, 10);
			tf1Minute = new PeriodicityPair(Periodicity.Minutely, 1);
			tf5Minutes = new PeriodicityPair(Periodicity.Minutely, 5);
			tf10Minutes = new PeriodicityPair(Periodicity.Minutely, 10);
			tf15Minutes = new PeriodicityPair(Periodicity.Minutely, 15);
			tf30Minutes = new PeriodicityPair(Periodicity.Minutely, 30);
			tf1Hour = new PeriodicityPair(Periodicity.Hourly, 1);
			tf2Hours = new PeriodicityPair(Periodicity.Hourly, 2);
			tf4Hours = new PeriodicityPair(Periodicity.Hourly, 4);
			tfDaily = new PeriodicityPair(Periodicity.Daily, 1);
			tfWeekly = new PeriodicityPair(Periodicity.Weekly, 1);
			tfMonthly = new PeriodicityPair(Periodicity.Monthly, 1);

			COMMON_TIMEFRAMES = new PeriodicityPair[] { 
				tf1Minute,
				tf5Minutes,
				tf10Minutes,
				tf15Minutes,
				tf30Minutes,
				tf1Hour,
				tf2Hours,
				tf4Hours,
				tfDaily,
				tfWeekly,
				tfMonthly };
		}

		public Periodicity Periodicity
		{
			set { m_periodicity = value; }
			get { return m_periodicity; }
		}

		public int Interval
		{
			set
			{
				// Zero or negative values are ignored and the previous interval stays; the
				// two-argument constructor does not apply this check.
				if (value <= 0)
					return;

				m_interval = value; 
			}
			get { return m_interval; }
		}

		public int Seconds
		{
			get {return ChartSelection.GetPeriodicity(m_periodicity, m_interval);}
		}

		public PeriodicityPair()
		{
		}

		/// <summary>
		/// A null source leaves the defaults of Daily and 1.
		/// </summary>
		public PeriodicityPair(PeriodicityPair rhs)
		{
			if (rhs == null)
				return;

			m_periodicity = rhs.m_periodicity;
			m_interval = rhs.m_interval;
		}

		public PeriodicityPair(Periodicity p, int i)
		{
			m_periodicity = p;
			m_interval = i;
		}

		public override string ToString()
		{
			return ChartSelection.GetPeriodicityTitle(m_periodicity, m_interval);
		}

		public static string GetTitle(Periodicity periodicity, int interval)
		{
			return ChartSelection.GetPeriodicityTitle(periodicity, interval);
		}

		/// <summary>
		/// This class does not overload ==, so the null tests compare references. If either side is
		/// null the result is false. With equal units the intervals decide, so (Minutely, 5) &lt;
		/// (Minutely, 15) is true.
		/// </summary>
		public static bool operator <(PeriodicityPair lhs, PeriodicityPair rhs)
		{
			if (lhs == null)
				return false;

			if (rhs == null)
				return false;

			if (lhs.Periodicity < rhs.Periodicity)
				return true;

			if (lhs.Periodicity > rhs.Periodicity)
				return false;

			return lhs.Interval < rhs.Interval;
		}

		/// <summary>
		/// This is not the mirror of &lt;: a null left side gives true and a null right side gives
		/// false.
		/// </summary>
		public static bool operator >(PeriodicityPair lhs, PeriodicityPair rhs)
		{
			if (lhs == null)
				return true;

			if (rhs == null)
				return false;

			if (lhs.Periodicity > rhs.Periodicity)
				return true;

			if (lhs.Periodicity < rhs.Periodicity)
				return false;

			return lhs.Interval > rhs.Interval;
		}

		public bool Equals(PeriodicityPair other)
		{
			if (other == null)
				return false;

			// This is a reference-equality shortcut because == is not overloaded.
			if (this == other)
				return true;

			return	m_periodicity.Equals(other.Periodicity) &&
					m_interval.Equals(other.Interval);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (this == obj)
				return true;

			// The type must match exactly, so an instance of a derived type never equals a
			// PeriodicityPair.
			if (obj.GetType().Equals(typeof(PeriodicityPair)))
				return Equals((PeriodicityPair)obj);

			return false;
		}

		/// <summary>
		/// Anything that is not equal and not smaller returns 1, including null and objects of
		/// other types, because &lt; returns false for null.
		/// </summary>
		int IComparable.CompareTo(object obj)
		{
			if (Equals(obj))
				return 0;

			if (this < (obj as PeriodicityPair))
				return -1;

			return 1;
		}

		public override int GetHashCode()
		{
			// The anonymous type combines the same two values that Equals compares, which keeps
			// hashing consistent with equality.
			return (new { Periodicity, Interval }.GetHashCode());
		}

		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;

			// The fields are written to a separate buffer first so they can be passed to LoadSave
			// as one block.
			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter bw2 = new BinaryWriter(ms))
				{
					bw2.Write(MAGIC_NUMBER);

					// Save a version number
					bw2.Write(BINARYWRITER_VERSION);

					bw2.Write((int)m_periodicity);
					bw2.Write(m_interval);

					calneVo.LoadSave.Write(bw, ms);
				}
			}
		}

		internal static PeriodicityPair ReadBinaryReader(BinaryReader br)
		{
			PeriodicityPair rhs = null;

			if (br == null)
				return rhs;

			using (MemoryStream ms = new MemoryStream())
			{
				// LoadSave fills the buffer, so it must be rewound before its contents are parsed.
				calneVo.LoadSave.Read(br, ms);

				ms.Seek(0, SeekOrigin.Begin);

				using (BinaryReader br2 = new BinaryReader(ms))
				{
					// After the magic number, the version int is read and discarded only to
					// advance to the unit and interval.
					int nMaginNumber = br2.ReadInt32();
					if (nMaginNumber != MAGIC_NUMBER)
						return rhs;

					// Read the version number
					br2.ReadInt32();

					rhs = new PeriodicityPair();

					rhs.m_periodicity = (Periodicity)br2.ReadInt32();
					rhs.m_interval = br2.ReadInt32();
				}
			}

			return rhs;
		}
	}
}
