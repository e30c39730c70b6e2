/*
 * Defines the abstract base for one price bar: a date, open, high, low, close, volume and tick
 * count, all kept in a single protected struct. The public properties route through protected
 * virtual Get/Set methods, so subclasses can override how each value is read or written. The bulk
 * GetValues/SetValues methods and GetHighLow read and write the struct directly and skip those
 * virtual hooks. CompareTo orders bars by date, and the static readers first copy bar data into a
 * memory stream, then try Bar and then ReadOnlyBar to decode it.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace DataFeed
{
	public abstract class BarInterface : IComparable
	{
		/// <summary>
		/// Holds every bar value in one struct so that a whole bar can be copied in one assignment,
		/// as the copy constructor does.
		/// </summary>
		protected struct BarData
		{
			public DateTime Date;
			public double Open;
			public double High;
			public double Low;
			public double Close;
			public double Volume;
			public long TickCount;
		};

		/// <summary>
		/// Shared storage behind every accessor. Subclasses reach it directly or through the
		/// virtual Get/Set methods.
		/// </summary>
		protected BarData m_data;

		//--------------------------------------------------------
		// Binary writek to stream properties define
		// 
		//--------------------------------------------------------
		protected const int BINARYWRITER_VERSION				= 2;

		//--------------------------------------------------------
		// Virtual function interface
		//--------------------------------------------------------
		public abstract BarInterface Clone ();

		/// <summary>
		/// Each property forwards to its protected virtual getter and setter, so an override of,
		/// say, GetDate changes what Date returns.
		/// </summary>
		public virtual DateTime Date
		{
			get => GetDate ();
            set { SetDate (value); }
        }

		public virtual double Open
		{
			get { return GetOpen (); }
			set { SetOpen (value); }
		}

		public virtual double High
		{
			get { return GetHigh (); }
			set { SetHigh (value); }
		}

		public virtual double Low
		{
			get => GetLow ();
            set { SetLow (value); }
        }

		public virtual double Close
		{
			get { return GetClose (); }
			set { SetClose (value); }
		}

		public virtual double Volume
		{
			get => GetVolume ();
            set { SetVolume (value); }
        }

		public virtual long TickCount
		{
			get { return GetTickCount (); }
			set { SetTickCount (value); }
		}

        /// <summary>
        /// Resets TickCount to 0 and leaves the other fields untouched. Subclasses can override
        /// this to reset more state.
        /// </summary>
        protected virtual void INT_ProtoBeforeDeserialization()
        {
            m_data.TickCount = 0;
        }
        private void ProtoBeforeDeserialization ()
		{
            INT_ProtoBeforeDeserialization ();
		}

		//--------------------------------------------------------
		// Constructor
		//--------------------------------------------------------
		public BarInterface (DateTime dtDate , double dOpen , double dHigh , double dLow , double dClose , double lVolume)
		{
			// This overload has no tick count, so TickCount is set to 0.
			m_data.Date = dtDate;
			m_data.Open = dOpen;
			m_data.High = dHigh;
			m_data.Low = dLow;
			m_data.Close = dClose;
			m_data.Volume = lVolume;
			m_data.TickCount = 0;
		}

		public BarInterface (DateTime dtDate , double dOpen , double dHigh , double dLow , double dClose , double lVolume , long lTickCount)
		{
			m_data.Date = dtDate;
			m_data.Open = dOpen;
			m_data.High = dHigh;
			m_data.Low = dLow;
			m_data.Close = dClose;
			m_data.Volume = lVolume;
			m_data.TickCount = lTickCount;
		}

		/// <summary>
		/// Struct assignment copies all seven fields by value, so later changes to src do not
		/// affect this bar. A null src leaves the defaults: DateTime.MinValue and zeros.
		/// </summary>
		public BarInterface (BarInterface src)
		{
            if (src != null)
                m_data = src.m_data;
		}
		//--------------------------------------------------------
		/// <summary>
		/// 複数Getをすれば、不整合が起きるかもしれない
		/// そのため一回のgetで全プロパティをGetできる関数を用意した
		/// </summary>
		public virtual void GetValues (out DateTime dt , out double open , out double high , out double low , out double close , out double volume)
		{
            // Reads m_data directly in one call rather than through the properties, so any
            // overridden getters in a subclass are not used here.
            dt = m_data.Date;
            open = m_data.Open;
            high = m_data.High;
            low = m_data.Low;
            close = m_data.Close;
            volume = m_data.Volume;
		}

		public virtual void GetValues (out DateTime dt , out double open , out double high , out double low , out double close , out double volume , out long tickCount)
		{
            dt = m_data.Date;
            open = m_data.Open;
            high = m_data.High;
            low = m_data.Low;
            close = m_data.Close;
            volume = m_data.Volume;
            tickCount = m_data.TickCount;
		}

		//--------------------------------------------------------
		/// <summary>
		/// 複数のSetをすれば、不整合が起きるかもしれない
		/// そのため一回のSetでプロパティを一括設定する
		/// </summary>
		public virtual void SetValues (DateTime dt , double open , double high , double low , double close , double volume)
		{
            // This overload leaves TickCount as it was. Use the seven-argument overload to replace
            // it as well.
            m_data.Date = dt;
            m_data.Open = open;
            m_data.High = high;
			m_data.Low = low;
            m_data.Close = close;
            m_data.Volume = volume;
		}

		/// <summary>
		/// Like the six-argument overload, but it also overwrites TickCount.
		/// </summary>
		public virtual void SetValues (DateTime dt , double open , double high , double low , double close , double volume , long tickCount)
		{
            m_data.Date = dt;
            m_data.Open = open;
            m_data.High = high;
			m_data.Low = low;
            m_data.Close = close;
            m_data.Volume = volume;
            m_data.TickCount = tickCount;
		}

		//--------------------------------------------------------
		/// <summary>
		/// High LowだけよくCloseを挿入するコードを書いた
		/// </summary>
		//--------------------------------------------------------
		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		public virtual void GetHighLow (out double high , out double low)
		{
			// Returns both extremes from the same struct in one call instead of two separate
			// property reads.
			high = m_data.High;
			low = m_data.Low;
		}

		//--------------------------------------------------------
		// I/F Implement
		//--------------------------------------------------------
		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual DateTime GetDate ()
		{
			return m_data.Date;
		}

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual double GetOpen ()
		{
			return m_data.Open;
		}

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual double GetHigh ()
		{
			return m_data.High;
		}

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual double GetLow ()
		{
			return m_data.Low;
		}

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual double GetClose ()
		{
			return m_data.Close;
		}

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual double GetVolume ()
		{
			return m_data.Volume;
		}

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual long GetTickCount ()
		{
			return m_data.TickCount;
		}

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual void SetDate (DateTime dt)
		{
            m_data.Date = dt;
        }

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual void SetOpen (double o)
		{
            m_data.Open = o;
        }

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual void SetHigh (double h)
		{
            m_data.High = h;
        }

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual void SetLow (double l)
		{
            m_data.Low = l;
        }

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual void SetClose (double c)
		{
            m_data.Close = c;
        }

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual void SetVolume (double v)
		{
            m_data.Volume = v;
        }

		[MethodImpl (MethodImplOptions.AggressiveInlining)]
		protected virtual void SetTickCount (long t)
		{
            m_data.TickCount = t;
        }

		/// <summary>
		/// Orders bars by their Date property. Any object that is not a BarInterface, null
		/// included, gives 1, so this bar sorts after it.
		/// </summary>
		public int CompareTo (object obj)
		{
			BarInterface b = obj as BarInterface;
			if (b == null)
            {
                return 1;
			}
			// For example, a bar dated 10:00 compared with one dated 10:05 gives a negative
			// result, so the 10:00 bar sorts first.
			DateTime dt = Date;
            return dt.CompareTo(b.Date);
		}

		//--------------------------------------------------------
		// BinaryWriter/Reader関連
		//--------------------------------------------------------
		internal virtual void SaveBinaryWriter (BinaryWriter bw)
		{
		}

		/// <summary>
		/// A null reader gives null. Otherwise the bar data is copied into a temporary MemoryStream
		/// by the helper with fixed arguments, decoded by the MemoryStream overload, and the stream
		/// is disposed in finally, even when decoding throws.
		/// </summary>
		internal static BarInterface ReadBinaryReader (BinaryReader br)
		{
			if (br == null)	return null;

			MemoryStream ms = new MemoryStream ();
			try
			{
				SerializationHelpers2.ReadIntoMemory<MemoryStream , BinaryReader> (br , ms , 'Ǝ' , 459);

				return ReadBinaryReader (ms);
			}
			finally
			{
				if (ms != null)
				{
					ms.Dispose ();
				}
			}
		}

		/// <summary>
		/// Tries Bar first and returns its result when it is not null. Only a null from Bar makes
		/// it fall back to ReadOnlyBar, which gets the same stream, so changing this order changes
		/// which type a stream that both can read comes back as.
		/// </summary>
		internal static BarInterface ReadBinaryReader (MemoryStream ms)
		{
			if (ms == null)
				return null;

			BarInterface b = Bar.ReadBinaryReader (ms);
			if (b != null)
			{
				return b;
			}

			return ReadOnlyBar.ReadBinaryReader (ms);
		}
	}
}
