/*
 * Holds a list of exchange sessions and answers time questions against them: whether a moment
 * falls in any session, and which session window applies on a given day. Times of unspecified kind
 * are treated as local before any comparison. Serialize writes the list as one length-prefixed
 * binary block: a marker, a format number, a count and each session through SerializationSupport.
 * Deserialize reads the same fields back in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DataFeed
{
	public partial class ExchangeSessionsCollection
	{
		public List<ExchangeSession> Sessions { get; private set; }

		public ExchangeSessionsCollection()
		{
			Sessions = new List<ExchangeSession>();
		}

		/// <summary>
		/// Builds an independent list by passing each ExchangeSession through its copy constructor
		/// and skipping entries of other types; a null rhs gives an empty collection.
		/// </summary>
		public ExchangeSessionsCollection(ExchangeSessionsCollection rhs)
		{
			Sessions = new List<ExchangeSession>();
			if (rhs != null && rhs.Sessions != null)
			{
				foreach (Object session in rhs.Sessions)
				{
					if (session is ExchangeSession)
					{
						Object newSession = new ExchangeSession((ExchangeSession)session);
						if ((ExchangeSession)newSession != null)
						{
							Sessions.Add(newSession as ExchangeSession);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true at the first session that contains dt, so session order only affects speed;
		/// an empty list gives false.
		/// </summary>
		public bool IsInSession(DateTime dt)
		{
			if (dt.Kind == DateTimeKind.Unspecified) dt = DateTime.SpecifyKind(dt, DateTimeKind.Local);

			if (Sessions == null) return false;

			foreach (Object session in Sessions)
			{
				if (session is ExchangeSession)
				{
					if ((session as ExchangeSession).IsInSession(dt)) return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Passes minutesOffset unchanged to each session, so its effect is decided by
		/// ExchangeSession.IsInSession.
		/// </summary>
		public bool IsInSession(DateTime dt, double minutesOffset)
		{
			if (dt.Kind == DateTimeKind.Unspecified) dt = DateTime.SpecifyKind(dt, DateTimeKind.Local);

			if (Sessions == null) return false;

			foreach (Object session in Sessions)
			{
				if (((ExchangeSession)session) != null)
				{
					if (((ExchangeSession)session).IsInSession(dt, minutesOffset)) return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Takes the first session containing analysisDate and moves its start and end times of day
		/// onto analysisDate's calendar date; both outputs are MinValue if none matches.
		/// </summary>
		public void GetCurrentTimeSession(DateTime analysisDate, out DateTime dtStart, out DateTime dtEnd)
		{
			if (Sessions == null || Sessions.Count < 1)
			{
				dtStart = dtEnd = DateTime.MinValue;
				return;
			}

			if (analysisDate.Kind == DateTimeKind.Unspecified) analysisDate = DateTime.SpecifyKind(analysisDate, DateTimeKind.Local);
			analysisDate = analysisDate.ToLocalTime();

			foreach (Object session in Sessions)
			{
				if (session is ExchangeSession)
				{
					if ((session as ExchangeSession).IsInSession(analysisDate))
					{
						DateTime start = (session as ExchangeSession).StartTime.ToLocalTime(), end = (session as ExchangeSession).EndTime.ToLocalTime();
						dtStart = analysisDate.Date.Add(start.TimeOfDay);
						dtEnd = analysisDate.Date.Add(end.TimeOfDay);

						// For an overnight session from 22:00 to 05:00 on day D, dtEnd would be D
						// 05:00, before dtStart, so it becomes D+1 05:00.
						if (dtStart > dtEnd) dtEnd = dtEnd.AddDays(1.0);
						return;
					}
				}
			}

			dtStart = dtEnd = DateTime.MinValue;
		}

		/// <summary>
		/// Unlike GetCurrentTimeSession, returns the stored local start and end of the first
		/// session whose start lies on analysisDate's calendar date, without moving them onto that
		/// date.
		/// </summary>
		public void GetTodayTimeSession(DateTime analysisDate, out DateTime dtStart, out DateTime dtEnd)
		{
			if (Sessions == null || Sessions.Count < 1)
			{
				dtStart = dtEnd = DateTime.MinValue;
				return;
			}

			if (analysisDate.Kind == DateTimeKind.Unspecified) analysisDate = DateTime.SpecifyKind(analysisDate, DateTimeKind.Local);
			analysisDate = analysisDate.ToLocalTime();

			foreach (Object session in Sessions)
			{
				if (session is ExchangeSession)
				{
					DateTime start = (session as ExchangeSession).StartTime.ToLocalTime(), end = (session as ExchangeSession).EndTime.ToLocalTime();

					if (start.Date == analysisDate.Date)
					{
						dtStart = start;
						dtEnd = end;
						return;
					}
				}
			}

			dtStart = dtEnd = DateTime.MinValue;
		}

		/// <summary>
		/// Builds the payload in memory first so its byte length can be written ahead of it; a null
		/// writer writes nothing.
		/// </summary>
		internal void Serialize(BinaryWriter sw)
		{
			if (sw == null) return;

			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(ms))
				{
					writer.Write(53991210);
					writer.Write(1);

					int iCount = (Sessions != null) ? Sessions.Count : 0;
					writer.Write(iCount);

					if (iCount > 0)
						for (int i = 0; i < iCount; ++i)
							SerializationSupport.WriteExchangeSession(writer, Sessions[i]);

					// Write binary data size
					sw.Write((int)ms.Length);

					// Write the binary data
					sw.Write(ms.ToArray());
				}
			}
		}

		/// <summary>
		/// Reads the size prefix and then that many bytes, so the outer stream moves past the whole
		/// block even when the marker check returns null.
		/// </summary>
		internal static ExchangeSessionsCollection Deserialize(BinaryReader sr)
		{
			if (sr == null) return null;

			using (MemoryStream ms = new MemoryStream())
			{
				int size = sr.ReadInt32();
				byte[] data = sr.ReadBytes(size);
				ms.Write(data, 0, data.Length);
				ms.Seek(0, SeekOrigin.Begin);

				using (BinaryReader reader = new BinaryReader(ms))
				{
					if (reader.ReadInt32() != 53991210) return null;

					// The format number is read and discarded.
					reader.ReadInt32();
					ExchangeSessionsCollection retVal = new ExchangeSessionsCollection();
					int count = reader.ReadInt32();

					for (int i = 0; i < count; ++i)
					{
						Object o = SerializationSupport.ReadExchangeSession(reader);
						if ((ExchangeSession)o != null) retVal.Sessions.Add(o as ExchangeSession);
					}

					return retVal;
				}
			}
		}
	}
}
