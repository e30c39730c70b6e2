/*
 * Brings a symbol's stored quote series up to date from an online source and returns how many bars
 * the source supplied, or 0. Update splits on TimeFrame: one label downloads daily history from
 * the Yahoo, BSE or Google end-of-day downloader starting at LDate; the other takes intraday bars
 * and a current quote from the Yahoo intraday downloader once the clock has passed Starttime.
 * Downloaded arrays are treated as newest first and are written into QuoteData oldest first,
 * overwriting the stored tail where dates overlap. LoadQuotes is called when IsLoaded is false,
 * and LDate, LastVolume, LastModifiedTicks and IsLoaded are updated as state that later calls
 * read.
 */
using System;
using Helpers;
using Microsoft.VisualBasic.CompilerServices;

namespace torraNix
{
	public partial class Metafile
	{
		/// <summary>
		/// Service must suit the timeframe branch taken, or an exception is thrown; AdjustSplits is
		/// passed unchanged to the daily downloaders.
		/// </summary>
		public long Update(DataProviders.Service Service, bool AdjustSplits, bool Delayed20min)
		{
			// Integer arithmetic below, including array length sums and the packed clock values,
			// throws OverflowException on overflow instead of wrapping.
			checked
			{
				DateTime now;
				if (Converter.CompareText<string, string>(TimeFrame, Quote.DecodeString(null, 2060289784, 7), false, 964, 996) == 0)
				{
					// LDate is read right after RefreshLastDate, so that call has to run first.
					RefreshLastDate();
					DateTime fromDate;
					if (Delayed20min)
					{
						// In delayed mode the start moves back two days, so the download overlaps
						// the stored tail; for example, an LDate of the 10th starts the request at
						// the 8th.
						fromDate = RecordLayout.SubtractTime(ref LDate, new TimeSpan(2, 0, 0, 0), '\u02C1', 650);
					}
					else
					{
						fromDate = LDate;
					}

					Array history = null;
					switch (Service)
					{
						case DataProviders.Service.YahooEOD:
						{
							QuoteDownloader2 yahoo = new QuoteDownloader2();
							// Both dates go through a format-and-parse round trip before reaching
							// the downloader; the end date comes from a fresh timestamp passed
							// through TruncateToDate.
							DateTime startDate = QuoteDownloader.ToDateValue<string>(QuoteRecord.FormatDate(fromDate, 'V', 63), '\u0301', '\u0350');
							now = QuoteDownloader2.CreateTimestamp(332, 258);
							history = yahoo.GetQuoteHistory(Symbol, startDate, QuoteDownloader.ToDateValue<string>(QuoteRecord.FormatDate(QuoteDownloader3.TruncateToDate(ref now, 391, 507), '\u00DB', 178), '\u03ED', '\u03FC'), AdjustSplits);
							// In delayed mode a separate current quote is fetched. If its date is
							// already in the history, nothing is added; otherwise it is prepended
							// as the newest entry. Both paths set header.IsCancelled.
							if (Delayed20min && history is Quote[])
							{
								Quote latest = yahoo.GetLatestQuote(Symbol);
								if (latest != null)
								{
									bool found = false;
									int lastIndex = ((Quote[])history).Length - 1;
									for (int i = 0; i <= lastIndex; i++)
									{
										if (QuoteRecord.CompareDates(((Quote[])history)[i].QDate, latest.QDate, '\u00C9', '\u0081') == 0)
										{
											found = true;
										}
									}
									if (found)
									{
										header.IsCancelled = true;
									}
									else
									{
										// Prepending works in three steps: history grows by one
										// empty slot, shifted gets latest at index 0 and the
										// original entries after it, and then shifted is copied
										// back. For example, [D2, D1] becomes [latest, D2, D1].
										Quote[] shifted = new Quote[((Quote[])history).Length + 1];
										history = (Quote[])Utils.CopyArray(history, new Quote[((Quote[])history).Length + 1]);
										shifted[0] = latest;
										Array.Copy(history, 0, shifted, 1, history.Length - 1);
										Array.Copy(shifted, 0, history, 0, history.Length);
										header.IsCancelled = true;
									}
								}
							}
							else if (Delayed20min && !(history is Quote[]))
							{
								// With no history array, the current quote alone becomes the
								// history.
								Quote latest = yahoo.GetLatestQuote(Symbol);
								if (latest != null)
								{
									history = new Quote[1];
									((Quote[])history)[0] = latest;
								}
							}
							break;
						}
						case DataProviders.Service.BSEEOD:
						{
							QuoteDownloader3 bse = new QuoteDownloader3();
							DateTime startDate = QuoteDownloader.ToDateValue<string>(QuoteRecord.FormatDate(fromDate, '\u0134', 349), 'q', '`');
							now = QuoteDownloader2.CreateTimestamp(829, 883);
							history = bse.DownloadQuotes(Symbol, startDate, QuoteDownloader.ToDateValue<string>(QuoteRecord.FormatDate(QuoteDownloader3.TruncateToDate(ref now, 33, 93), '\u038E', 999), '\u019C', '\u018D'), AdjustSplits);
							// BSE appends the current quote at the end instead of prepending it,
							// and does no date check first; a null history stays null.
							if (Delayed20min && (Quote[])history != null)
							{
								Quote latest = bse.GetQuote(Symbol);
								if (latest != null)
								{
									history = (Quote[])Utils.CopyArray(history, new Quote[((Quote[])history).Length + 1]);
									((Quote[])history)[((Quote[])history).Length - 1] = latest;
									header.IsCancelled = true;
								}
							}
							break;
						}
						case DataProviders.Service.GoogleEOD:
						{
							QuoteDownloader4 google = new QuoteDownloader4();
							DateTime startDate = QuoteDownloader.ToDateValue<string>(QuoteRecord.FormatDate(fromDate, '\u036A', 771), '\u0080', '\u0091');
							now = QuoteDownloader2.CreateTimestamp(459, 389);
							history = google.DownloadQuotes(Symbol, startDate, QuoteDownloader.ToDateValue<string>(QuoteRecord.FormatDate(QuoteDownloader3.TruncateToDate(ref now, 841, 821), '\u0188', 481), '\u00CE', '\u00DF'), AdjustSplits);
							// Same handling as the Yahoo case: a date already present is skipped,
							// and otherwise the current quote is prepended.
							if (Delayed20min && history is Quote[])
							{
								Quote latest = google.FetchQuote(Symbol);
								if (latest != null)
								{
									bool found = false;
									int lastIndex = ((Quote[])history).Length - 1;
									for (int i = 0; i <= lastIndex; i++)
									{
										if (QuoteRecord.CompareDates(((Quote[])history)[i].QDate, latest.QDate, '\u0116', '\u015E') == 0)
										{
											found = true;
										}
									}
									if (found)
									{
										header.IsCancelled = true;
									}
									else
									{
										Quote[] shifted = new Quote[((Quote[])history).Length + 1];
										history = (Quote[])Utils.CopyArray(history, new Quote[((Quote[])history).Length + 1]);
										shifted[0] = latest;
										Array.Copy(history, 0, shifted, 1, history.Length - 1);
										Array.Copy(shifted, 0, history, 0, history.Length);
										header.IsCancelled = true;
									}
								}
							}
							else if (Delayed20min && (Quote[])history == null)
							{
								Quote latest = google.FetchQuote(Symbol);
								if (latest != null)
								{
									history = new Quote[1];
									((Quote[])history)[0] = latest;
								}
							}
							break;
						}
						default:
							// Any other service, YahooIntraday included, is rejected for this
							// timeframe with a message that carries the service's numeric value.
							throw new Exception(QuoteRecord.FormatText<string, string, string>(Quote.DecodeString(null, 2060289552, 0), DailyRecord.ConvertToString((int)Service, '\u03F2', 934), Quote.DecodeString(null, 2060289583, 8), 351, 309));
					}

					if (!IsLoaded)
					{
						LoadQuotes();
					}
					int count;
					if (QuoteData != null)
					{
						count = QuoteData.Length;
					}
					else
					{
						count = 0;
					}
					// A null or empty download returns 0 and leaves QuoteData as it was.
					if (!(history is Quote[]))
					{
						return 0L;
					}
					Quote[] downloaded = (Quote[])history;
					if (downloaded.Length <= 0)
					{
						return 0L;
					}

					int offset = 0;
					// With nothing stored, QuoteData is sized to the download and filled from the
					// last downloaded element back to the first, which turns newest-first input
					// into oldest-first storage; offset stays 0.
					if (QuoteData == null || count <= 0)
					{
						LastModifiedTicks = downloaded.Length;
						QuoteData = (Quote[])Utils.CopyArray(QuoteData, new Quote[downloaded.Length - 1 + offset + 1]);
						for (int i = downloaded.Length - 1; i >= 0; i--)
						{
							Quote quote = new Quote(ref downloaded[i].QDate, ref downloaded[i].QOpen, ref downloaded[i].QHigh, ref downloaded[i].QLow, ref downloaded[i].QClose, ref downloaded[i].QInterest, ref downloaded[i].QVolume);
							QuoteData[count + offset] = quote;
							count++;
						}
						LDate = QuoteData[QuoteData.Length - 1].QDate;
						now = QuoteDownloader2.CreateTimestamp(81, 31);
						// IsLoaded is set only when the newest stored bar is dated today.
						if (QuoteRecord.CompareDates(QuoteDownloader3.TruncateToDate(ref now, 404, 488), LDate, '\u00B9', '\u00F1') == 0)
						{
							IsLoaded = true;
						}
						return downloaded.Length;
					}

					// Aligns the oldest downloaded bar with the stored tail. A match with the
					// second-to-last stored date starts writing two slots back, a match with the
					// last stored date starts one slot back, and otherwise the download is
					// appended. For example, 10 stored bars ending at D and a download [D+2, D+1,
					// D] give offset -1, a new length of 12 and writes to indices 9, 10 and 11.
					if (QuoteData.Length > 1 && QuoteRecord.CompareDates(QuoteData[QuoteData.Length - 2].QDate, downloaded[downloaded.Length - 1].QDate, '\u029C', '\u02D4') == 0)
					{
						offset = -2;
					}
					else if (QuoteRecord.CompareDates(QuoteData[QuoteData.Length - 1].QDate, downloaded[downloaded.Length - 1].QDate, 'i', '!') == 0)
					{
						offset = -1;
					}
					LastModifiedTicks = downloaded.Length;
					QuoteData = (Quote[])Utils.CopyArray(QuoteData, new Quote[QuoteData.Length + downloaded.Length - 1 + offset + 1]);
					for (int i = downloaded.Length - 1; i >= 0; i--)
					{
						Quote quote = new Quote(ref downloaded[i].QDate, ref downloaded[i].QOpen, ref downloaded[i].QHigh, ref downloaded[i].QLow, ref downloaded[i].QClose, ref downloaded[i].QInterest, ref downloaded[i].QVolume);
						QuoteData[count + offset] = quote;
						count++;
					}
					LDate = QuoteData[QuoteData.Length - 1].QDate;
					now = QuoteDownloader2.CreateTimestamp(739, 685);
					if (QuoteRecord.CompareDates(QuoteDownloader3.TruncateToDate(ref now, 626, 526), LDate, '\u03F2', '\u03BA') == 0)
					{
						IsLoaded = true;
					}
					// The return value counts every downloaded bar, including any that overwrote
					// stored ones.
					return downloaded.Length;
				}

				// Any timeframe other than the two labels returns 0 without downloading anything.
				if (Converter.CompareText<string, string>(TimeFrame, Quote.DecodeString(null, 2060288115, 2), false, 561, 529) != 0)
				{
					return 0L;
				}

				float startTime = Starttime;
				now = QuoteDownloader2.CreateTimestamp(918, 984);
				// Three values taken from fresh timestamps are packed as first*10000 + second*100
				// + third, the same form in which Starttime is compared. For example, 9, 35 and 20
				// give 93520. If Starttime is not yet below this value, the method returns 0.
				int clock = QuoteDownloader3.ExtractDatePart(ref now, 134, '\u00CF') * 10000;
				now = QuoteDownloader2.CreateTimestamp(970, 900);
				clock = clock + QuoteDownloader3.ExtractDatePart(ref now, 714, '\u0286') * 100;
				now = QuoteDownloader2.CreateTimestamp(615, 553);
				if (!(startTime < clock + QuoteDownloader3.ExtractDatePart(ref now, 867, '\u032E')))
				{
					return 0L;
				}

				object bars = null;
				// wasLoaded records whether quotes were loaded before this call, so that quotes
				// loaded only for this call can be unloaded if nothing new is merged.
				bool wasLoaded = IsLoaded;
				if (!IsLoaded)
				{
					LoadQuotes();
				}
				// Only YahooIntraday serves this timeframe, and the check runs after LoadQuotes.
				if (Service != DataProviders.Service.YahooIntraday)
				{
					throw new Exception(QuoteRecord.FormatText<string, string, string>(Quote.DecodeString(null, 2060289555, 3), DailyRecord.ConvertToString((int)Service, '\u0279', 557), Quote.DecodeString(null, 2060289569, 6), 605, 567));
				}

				QuoteDownloader downloader = new QuoteDownloader();
				if (QuoteData == null)
				{
					// Bulk bars are fetched only once Starttime plus 500 is below the packed clock
					// built from the first two values, with the third taken as zero. For example,
					// a Starttime of 93000 gives 93500, which is passed at 9 and 36 (93600).
					float openWindow = Starttime + 500f;
					now = QuoteDownloader2.CreateTimestamp(341, 283);
					int hourPart = QuoteDownloader3.ExtractDatePart(ref now, 947, '\u03FA') * 10000;
					now = QuoteDownloader2.CreateTimestamp(532, 602);
					if (openWindow < hourPart + QuoteDownloader3.ExtractDatePart(ref now, 181, '\u00F9') * 100)
					{
						bars = downloader.FetchQuotes(Symbol);
					}
					else if (QuoteData != null)
					{
						// With no stored quotes there is no last date to compare, so nothing is
						// fetched before the window has passed.
						DateTime lastDate = QuoteData[QuoteData.Length - 1].QDate;
						now = QuoteDownloader2.CreateTimestamp(929, 1007);
						bool beforeToday = QuoteRecord.CompareDates(lastDate, QuoteDownloader3.TruncateToDate(ref now, 568, 580), '\u03C6', '\u038E') < 0;
						float laterWindow = Starttime + 500f;
						now = QuoteDownloader2.CreateTimestamp(366, 288);
						int laterHourPart = QuoteDownloader3.ExtractDatePart(ref now, 472, '\u0191') * 10000;
						now = QuoteDownloader2.CreateTimestamp(738, 684);
						if (beforeToday & laterWindow < laterHourPart + QuoteDownloader3.ExtractDatePart(ref now, 471, '\u019B') * 100)
						{
							bars = downloader.FetchQuotes(Symbol);
						}
					}
				}
				else
				{
					// With a stored array, bulk bars are fetched when it is empty and the window
					// has passed, or when its last bar predates today and the window has passed.
					// Otherwise only the current quote is used below.
					bool noneStored = QuoteData.Length == 0;
					float openWindow = Starttime + 500f;
					now = QuoteDownloader2.CreateTimestamp(664, 726);
					int hourPart = QuoteDownloader3.ExtractDatePart(ref now, 5, 'L') * 10000;
					now = QuoteDownloader2.CreateTimestamp(692, 762);
					float clockNow = hourPart + QuoteDownloader3.ExtractDatePart(ref now, 962, '\u038E') * 100;
					if (noneStored & openWindow < clockNow)
					{
						bars = downloader.FetchQuotes(Symbol);
					}
					else if (!noneStored)
					{
						DateTime lastDate = QuoteData[QuoteData.Length - 1].QDate;
						now = QuoteDownloader2.CreateTimestamp(22, 88);
						bool beforeToday = QuoteRecord.CompareDates(lastDate, QuoteDownloader3.TruncateToDate(ref now, 1002, 918), '\u0381', '\u03C9') < 0;
						float laterWindow = Starttime + 500f;
						now = QuoteDownloader2.CreateTimestamp(801, 879);
						int laterHourPart = QuoteDownloader3.ExtractDatePart(ref now, 215, '\u009E') * 10000;
						now = QuoteDownloader2.CreateTimestamp(78, 0);
						if (beforeToday & laterWindow < laterHourPart + QuoteDownloader3.ExtractDatePart(ref now, 998, '\u03AA') * 100)
						{
							bars = downloader.FetchQuotes(Symbol);
						}
					}
				}

				// The current quote is dereferenced at once, so FetchQuote has to return one; its
				// raw volume is kept in currentVolume before being reduced.
				Quote current = downloader.FetchQuote(Symbol);
				float currentVolume = current.QVolume;
				// Turns QVolume into the volume since the previous reading. LastVolume is
				// subtracted when it is set; otherwise the newest fetched bar's volume is
				// subtracted, or the last stored bar's volume when that bar has the same date. For
				// example, a raw 12000 with a LastVolume of 10000 leaves 2000, and LastVolume
				// becomes 12000 for the next call.
				if (LastVolume != 0f)
				{
					current.QVolume = current.QVolume - LastVolume;
				}
				else if (QuoteData == null)
				{
					if (bars is Quote[])
					{
						current.QVolume = current.QVolume - ((Quote[])bars)[0].QVolume;
					}
				}
				else if (QuoteData.Length != 0)
				{
					if (QuoteRecord.CompareDates(QuoteData[QuoteData.Length - 1].QDate, current.QDate, '\u0297', '\u02DF') == 0)
					{
						current.QVolume = current.QVolume - QuoteData[QuoteData.Length - 1].QVolume;
					}
				}
				else if ((Quote[])bars != null)
				{
					current.QVolume = current.QVolume - ((Quote[])bars)[0].QVolume;
				}
				LastVolume = currentVolume;

				// The current quote joins the bars only when no bars were fetched, when the fetch
				// came back empty, or when it has the same date as the newest bar and a later
				// time, in which case it is prepended. Otherwise it is left out.
				if (bars is Quote[])
				{
					if (((Quote[])bars).Length == 0)
					{
						bars = new Quote[1];
						((Quote[])bars)[0] = current;
					}
					else if (QuoteRecord.CompareDates(current.QDate, ((Quote[])bars)[0].QDate, '\u03AD', '\u03E5') == 0 & current.QTime > ((Quote[])bars)[0].QTime)
					{
						Quote[] shifted = new Quote[((Quote[])bars).Length + 1];
						bars = (Quote[])Utils.CopyArray((Quote[])bars, new Quote[((Quote[])bars).Length + 1]);
						shifted[0] = current;
						Array.Copy((Quote[])bars, 0, shifted, 1, ((Quote[])bars).Length - 1);
						Array.Copy(shifted, 0, (Quote[])bars, 0, ((Quote[])bars).Length);
					}
				}
				else
				{
					bars = new Quote[1];
					((Quote[])bars)[0] = current;
				}

				Quote[] newBars = (Quote[])bars;
				int stored;
				if (QuoteData != null)
				{
					stored = QuoteData.Length;
				}
				else
				{
					stored = 0;
				}
				bool lastIsSame;
				if (stored == 0)
				{
					lastIsSame = false;
				}
				else
				{
					// lastIsSame flags a newest bar identical in date and time to the last stored
					// bar; a single such bar means there is nothing new to merge.
					lastIsSame = QuoteRecord.CompareDates(QuoteData[QuoteData.Length - 1].QDate, newBars[0].QDate, '\u0193', '\u01DB') == 0 & QuoteData[QuoteData.Length - 1].QTime == newBars[0].QTime;
				}

				if (!(newBars.Length == 1 & lastIsSame) && newBars != null && newBars.Length > 0)
				{
					if (QuoteData == null)
					{
						// For a first intraday store, the bars are reversed into oldest-first
						// order, LDate is taken from the newest bar and IsLoaded is set.
						QuoteData = (Quote[])Utils.CopyArray(QuoteData, new Quote[newBars.Length - 1 + 1]);
						for (int i = newBars.Length - 1; i >= 0; i--)
						{
							Quote bar = new Quote(ref newBars[i].QDate, ref newBars[i].QTime, ref newBars[i].QOpen, ref newBars[i].QHigh, ref newBars[i].QLow, ref newBars[i].QClose, ref newBars[i].QInterest, ref newBars[i].QVolume);
							QuoteData[stored] = bar;
							stored++;
						}
						LDate = QuoteData[QuoteData.Length - 1].QDate;
						IsLoaded = true;
						return newBars.Length;
					}

					LastModifiedTicks = newBars.Length;
					int skipped = 0;
					// When the stored tail is not older than the newest bar's date, the scan runs
					// from the oldest bar toward the newest and stops at the first bar timed after
					// the stored tail; skipped counts the bars before it. For example, times
					// [1005, 1000, 955, 950] against a stored 955 stop at 1000, so skipped is 2.
					// If no bar is later, skipped stays 0.
					if (QuoteData.Length != 0 && DateTime.Compare(QuoteData[QuoteData.Length - 1].QDate, newBars[0].QDate) >= 0)
					{
						for (int i = newBars.Length - 1; i >= 0; i--)
						{
							if (newBars[i].QTime > QuoteData[QuoteData.Length - 1].QTime)
							{
								skipped = newBars.Length - 1 - i;
								break;
							}
						}
					}
					// Appends all but the skipped oldest bars after the stored tail, newest last;
					// the return value still counts every bar in newBars.
					QuoteData = (Quote[])Utils.CopyArray(QuoteData, new Quote[QuoteData.Length + newBars.Length - 1 - skipped + 1]);
					for (int i = newBars.Length - 1 - skipped; i >= 0; i--)
					{
						Quote bar = new Quote(ref newBars[i].QDate, ref newBars[i].QTime, ref newBars[i].QOpen, ref newBars[i].QHigh, ref newBars[i].QLow, ref newBars[i].QClose, ref newBars[i].QInterest, ref newBars[i].QVolume);
						QuoteData[stored] = bar;
						stored++;
					}
					LDate = QuoteData[QuoteData.Length - 1].QDate;
					IsLoaded = true;
					return newBars.Length;
				}

				// Nothing was merged, so quotes that were loaded only for this call are unloaded
				// again before returning 0.
				if (!wasLoaded)
				{
					UnloadQuotes();
				}
				return 0L;
			}
		}
	}
}
