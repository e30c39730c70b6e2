/*
 * Reads fixed-size quote records out of the text held in File, converted to bytes, and turns them
 * into first and last dates, a Quote list or a bar series. Every reader first sets header.Count
 * from the byte length and header.LastIndex and stops early when that count is not positive. It
 * then steps through the bytes one record of LastIndex bytes at a time, starting at offset
 * LastIndex. Each record is RecCount four-byte values read into a reused float buffer, and which
 * slot means what depends on TimeFrame, IDATime and the StoredFields flags. LoadQuotes caches the
 * GetQuotes result in QuoteData and UnloadQuotes clears it, both keeping IsLoaded in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Helpers;

namespace torraNix
{
    public partial class Metafile
    {
        /// <summary>
        /// Sets FirtDate from the first qualifying record and Lastdate from the last one, through
        /// the ref parameters; the returned object is always the boxed 0, so callers learn nothing
        /// from it. A ref date is left unchanged when header.Count is not positive or when no
        /// record qualifies, and the backward scan runs even if the forward one found nothing.
        /// </summary>
        public object GetFirstAndLastDate (bool FilterZero, ref DateTime FirtDate, ref DateTime Lastdate)
		{
			Stopwatch Stopwatch = new Stopwatch();
			Fields.MeasureElapsed(Stopwatch, 839, 803);

			// header.Count is written as a side effect on the shared header, derived from the byte
			// length divided by the record length LastIndex, minus 2; checked makes an
			// out-of-range result throw OverflowException instead of wrapping.
			byte[] f = Functions.StringToBytes(File);

			// File records start from 0
			this.header.Count = checked((int)My.Resources.Resources.RoundValue(f.Length / (double)this.header.LastIndex - 2d, '¡', 154));
			Fields.MeasureElapsed(Stopwatch, 368, 277);

			// With no records the method returns before either ref date is touched.
			if ( this.header.Count <= 0 )
				return 0;

			// One buffer is reused for every record, sized by the GetMinimum call on RecCount - 1
			// and 7, plus one; each record writes rec[0] to rec[RecCount - 1], so it needs at
			// least RecCount slots or indexing throws.
			float[] rec = new float[checked(Fields.GetMinimum(this.RecCount - 1, 7, '&', 8) + 1)];
			int index = checked(f.Length - 1);
			// Scanning starts at offset LastIndex, so the first LastIndex bytes are never read as
			// a record; with LastIndex 28 and 140 bytes the records start at 28, 56, 84 and 112.
			int loopFrom = this.header.LastIndex;
			int j;
			int ptr;
			int totalRecords;

			//  Get data and date
			for ( int x = loopFrom ; x <= index ; x = checked(x + loopFrom) )
			{
				totalRecords = checked(this.RecCount - 1);

				//  read band1, band2,... e.g. high, low, open, close
				for ( j = 0 ; j <= totalRecords ; j += 1 )
				{
					// Value j of a record sits 4 * j bytes into it; ptr is recomputed for every
					// value, so whatever ReadCompactSingle does to it through ref is discarded.
					ptr = checked(x + j * 4);
					rec[j] = Functions.ReadCompactSingle(ref f, ref ptr);
				}

				//  other remaining arrays default zero
				for ( j = this.RecCount ; j <= rec.Length - 1 ; j += 1 )
				{
					// Slots from RecCount up are zeroed so branches that read up to rec[7] see 0
					// when RecCount is smaller.
					rec[j] = 0f;
				}

				// Only three StoredFields combinations are handled, all with FieldHigh and
				// FieldLow set; a record under any other combination, or under a TimeFrame
				// matching neither text, sets no date and the scan moves on.
				if ( Converter.CompareText(this.TimeFrame, Quote.DecodeString(null, 2060289783, 8), false, 268, 300) == 0 )
				{
					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & this.StoredFields.FieldOpenInterest &
					     this.StoredFields.FieldOpenPrice )
					{
						// FilterZero tests rec[4] here but rec[3] when no open price is stored; in
						// GetQuotes both are passed in the same Quote constructor position.
						if ( FilterZero && rec[4] == 0f )
							continue;

						FirtDate = Functions.SingleToDateTime(ref rec[0]);
						break;
					}

					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					     this.StoredFields.FieldOpenPrice )
					{
						if ( FilterZero && rec[4] == 0f )
							continue;

						FirtDate = Functions.SingleToDateTime(ref rec[0]);
						break;
					}

					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					     !this.StoredFields.FieldOpenPrice )
					{
						if ( FilterZero && rec[3] == 0f )
							continue;

						FirtDate = Functions.SingleToDateTime(ref rec[0]);
						break;
					}
				}
				else if ( Converter.CompareText(this.TimeFrame, Quote.DecodeString(null, 2060288116, 5), false, 173, 141) == 0 &&
				          this.IDATime != 0 )
				{
					// This branch needs IDATime nonzero and applies no zero filter, so the first
					// record under a matching flag set is taken even when its values are zero.
					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & this.StoredFields.FieldOpenInterest &
					     this.StoredFields.FieldOpenPrice )
					{
						FirtDate = Functions.SingleToDateTime(ref rec[0]);
						break;
					}

					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					     this.StoredFields.FieldOpenPrice )
					{
						FirtDate = Functions.SingleToDateTime(ref rec[0]);
						break;
					}

					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					     !this.StoredFields.FieldOpenPrice )
					{
						FirtDate = Functions.SingleToDateTime(ref rec[0]);
						break;
					}
				}
			}

			// The backward scan starts one record length before the end and stops below LastIndex
			// - 1; with 140 bytes and LastIndex 28 it visits 112, 84, 56 and 28, the forward
			// records in reverse.
			int lastFrom = checked(f.Length - this.header.LastIndex);
			int lastTo = checked(this.header.LastIndex - 1);
			int step = checked(0 - this.header.LastIndex);

			// Walk the records backwards for the last date
			for ( int x = lastFrom ; x >= lastTo ; x = checked(x + step) )
			{
				totalRecords = checked(this.RecCount - 1);

				for ( j = 0 ; j <= totalRecords ; j += 1 )
				{
					ptr = checked(x + j * 4);
					rec[j] = Functions.ReadCompactSingle(ref f, ref ptr);
				}

				for ( j = this.RecCount ; j <= rec.Length - 1 ; j += 1 )
				{
					rec[j] = 0f;
				}

				// Same flag combinations and zero filter as the forward scan, but a match returns
				// at once, so Lastdate comes from the last qualifying record.
				if ( Converter.CompareText(this.TimeFrame, Quote.DecodeString(null, 2060289788, 3), false, 147, 179) == 0 )
				{
					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & this.StoredFields.FieldOpenInterest &
					     this.StoredFields.FieldOpenPrice )
					{
						if ( FilterZero && rec[4] == 0f )
							continue;

						Lastdate = Functions.SingleToDateTime(ref rec[0]);
						return 0;
					}

					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					     this.StoredFields.FieldOpenPrice )
					{
						if ( FilterZero && rec[4] == 0f )
							continue;

						Lastdate = Functions.SingleToDateTime(ref rec[0]);
						return 0;
					}

					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					     !this.StoredFields.FieldOpenPrice )
					{
						if ( FilterZero && rec[3] == 0f )
							continue;

						Lastdate = Functions.SingleToDateTime(ref rec[0]);
						return 0;
					}
				}
				else if ( Converter.CompareText(this.TimeFrame, Quote.DecodeString(null, 2060288118, 7), false, 950, 918) == 0 &&
				          this.IDATime != 0 )
				{
					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & this.StoredFields.FieldOpenInterest &
					     this.StoredFields.FieldOpenPrice )
					{
						Lastdate = Functions.SingleToDateTime(ref rec[0]);
						return 0;
					}

					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					     this.StoredFields.FieldOpenPrice )
					{
						Lastdate = Functions.SingleToDateTime(ref rec[0]);
						return 0;
					}

					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					     !this.StoredFields.FieldOpenPrice )
					{
						Lastdate = Functions.SingleToDateTime(ref rec[0]);
						return 0;
					}
				}
			}

			// Reached when no record qualifies from the end, so Lastdate keeps the caller's value.
			return 0;
		}

		/// <summary>
		/// Builds one Quote per record whose TimeFrame and flag combination match a branch; other
		/// records are dropped, and an empty list comes back when header.Count is not positive.
		/// File is converted to bytes again on every call.
		/// </summary>
		public List<Quote> GetQuotes ()
		{
			List<Quote> finalResult = new List<Quote>();
			byte[] f = Functions.StringToBytes(File);
			// Recomputes header.Count the same way as GetFirstAndLastDate.
			this.header.Count = checked((int)My.Resources.Resources.RoundValue(f.Length / (double)this.header.LastIndex - 2d, '\r', 54));

			if ( this.header.Count <= 0 )
				return finalResult;

			float[] rec = new float[checked(Fields.GetMinimum(this.RecCount - 1, 7, 'Ì', 226) + 1)];
			int index = checked(f.Length - 1);
			int loopFrom = this.header.LastIndex;
			int j;
			int ptr;
			int totalRecords;
			DateTime date;

			for ( int x = loopFrom ; x <= index ; x = checked(x + loopFrom) )
			{
				totalRecords = checked(this.RecCount - 1);

				//  read band1, band2,... e.g. high, low, open, close
				for ( j = 0 ; j <= totalRecords ; j += 1 )
				{
					ptr = checked(x + j * 4);
					rec[j] = Functions.ReadCompactSingle(ref f, ref ptr);
				}

				//  other remaining arrays default zero
				for ( j = this.RecCount ; j <= rec.Length - 1 ; j += 1 )
				{
					rec[j] = 0f;
				}

				if ( Converter.CompareText(this.TimeFrame, Quote.DecodeString(null, 2060289783, 8), false, 151, 183) == 0 )
				{
					if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & this.StoredFields.FieldOpenInterest &
					     this.StoredFields.FieldOpenPrice )
					{
						date = Functions.SingleToDateTime(ref rec[0]);
						// With all fields stored, rec[6] is passed before rec[5].
						finalResult.Add(new Quote(ref date, ref rec[1], ref rec[2], ref rec[3], ref rec[4], ref rec[6], ref rec[5]));
					}
					else if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					          this.StoredFields.FieldOpenPrice )
					{
						date = Functions.SingleToDateTime(ref rec[0]);
						// A ref argument needs a variable, so zero values are passed through
						// locals instead of the literal 0f.
						float zero = 0f;
						finalResult.Add(new Quote(ref date, ref rec[1], ref rec[2], ref rec[3], ref rec[4], ref zero, ref rec[5]));
					}
					else if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					          !this.StoredFields.FieldOpenPrice )
					{
						date = Functions.SingleToDateTime(ref rec[0]);
						float zero1 = 0f;
						float zero2 = 0f;
						// Without an open price the first value position gets zero and rec[1] to
						// rec[3] move one place right, with rec[4] last.
						finalResult.Add(new Quote(ref date, ref zero1, ref rec[1], ref rec[2], ref rec[3], ref zero2, ref rec[4]));
					}
				}
				else if ( Converter.CompareText(this.TimeFrame, Quote.DecodeString(null, 2060288115, 2), false, 426, 394) == 0 )
				{
					// With IDATime zero only rec[0] to rec[2] are used, rec[1] being given twice,
					// in the second and sixth value positions, whatever the StoredFields flags
					// say.
					if ( this.IDATime == 0 )
					{
						date = Functions.SingleToDateTime(ref rec[0]);
						float zero1 = 0f;
						float zero2 = 0f;
						float zero3 = 0f;
						float zero4 = 0f;
						finalResult.Add(new Quote(ref date, ref rec[1], ref zero1, ref zero2, ref zero3, ref rec[1], ref zero4, ref rec[2]));
					}
					else if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & this.StoredFields.FieldOpenInterest &
					          this.StoredFields.FieldOpenPrice )
					{
						date = Functions.SingleToDateTime(ref rec[0]);
						// The last two values are passed as rec[7] then rec[6].
						finalResult.Add(new Quote(ref date, ref rec[1], ref rec[2], ref rec[3], ref rec[4], ref rec[5], ref rec[7], ref rec[6]));
					}
					else if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					          this.StoredFields.FieldOpenPrice )
					{
						date = Functions.SingleToDateTime(ref rec[0]);
						float zero = 0f;
						finalResult.Add(new Quote(ref date, ref rec[1], ref rec[2], ref rec[3], ref rec[4], ref rec[5], ref zero, ref rec[6]));
					}
					else if ( this.StoredFields.FieldHigh & this.StoredFields.FieldLow & !this.StoredFields.FieldOpenInterest &
					          !this.StoredFields.FieldOpenPrice )
					{
						date = Functions.SingleToDateTime(ref rec[0]);
						float zero1 = 0f;
						float zero2 = 0f;
						finalResult.Add(new Quote(ref date, ref rec[1], ref zero1, ref rec[2], ref rec[3], ref rec[4], ref zero2, ref rec[5]));
					}
				}
			}

			return finalResult;
		}

		/// <summary>
		/// Reads every quote of the data file into QuoteData and marks the file as loaded.
		/// </summary>
		public void LoadQuotes()
		{
			// GetQuotes rereads File in full; IsLoaded is set only after QuoteData is assigned, so
			// an exception leaves both unchanged.
			QuoteData = GetQuotes().ToArray();
			this.IsLoaded = true;
		}

		/// <summary>
		/// The quotes of the data file as a bar series, oldest first; quotes that hold a time get
		/// it added to their date. With FilterZero set, quotes whose close is zero are left out.
		/// </summary>
		public DataFeed.BarSerie GetBarSerie(bool FilterZero)
		{
			DataFeed.BarSerie serie = new DataFeed.BarSerie();
			foreach (Quote q in GetQuotes())
			{
				if (FilterZero && q.QClose == 0f)
					continue;
				// A zero QTime means the quote has no time part, so the date is used alone.
				DateTime time = q.QTime == 0f ? q.QDate : Functions.GetTotalDateTime(q.QDate, q.QTime);
				QuoteDownloader3.AppendBar(serie, new DataFeed.Bar(time, q.QOpen, q.QHigh, q.QLow, q.QClose, q.QVolume), 0, 0);
			}
			return serie;
		}

		/// <summary>
		/// Drops the cached array and clears IsLoaded; GetQuotes and GetBarSerie do not read
		/// QuoteData and keep working afterwards.
		/// </summary>
		public void UnloadQuotes()
		{
			QuoteData = null;
			this.IsLoaded = false;
		}
	}
}
