/*
 * Represents one exchange trading window by its start and end moments and answers whether a given
 * time falls inside it. The start and end setters mark a time as UTC when its kind is Unspecified,
 * while the two IsInSession overloads treat an incoming time of Unspecified kind as Local before
 * converting to UTC. One overload compares full dates, and the other compares only time of day, so
 * one session can stand for a repeating daily window. Save and Load carry the same field sequence
 * through an intermediate MemoryStream, so any change to one must be mirrored in the other.
 */
using System;
using System.IO;

using App.Charting;
using calneVo;

namespace DataFeed
{
    /// <summary>
    /// one-day market hours
    /// </summary>
    public class ExchangeSession
    {
        DateTime _EndTime;
        /// <summary>
        /// The start moment lives inside a holder object, and its Timestamp is passed by reference
        /// to the helper calls, whereas the end moment is a plain field.
        /// </summary>
        private BookSettingsControl.TimestampHolder _StartHolder;

        public ExchangeSession()
        {
            _StartHolder = new BookSettingsControl.TimestampHolder();
            // Assigning through both setters and the field leaves every stored moment at MinValue.
            StartTime = EndTime = _EndTime = DateTime.MinValue;
        }

        public ExchangeSession(DateTime dtStart, DateTime dtEnd)
        {
            _StartHolder = new BookSettingsControl.TimestampHolder();
            StartTime = dtStart;
            EndTime = dtEnd;
        }

        public ExchangeSession(ExchangeSession rhs)
        {
            _StartHolder = new BookSettingsControl.TimestampHolder();
            if (rhs == null)
            {
                StartTime = EndTime = _EndTime = DateTime.MinValue;
                return;
            }

            // The fields are copied directly, bypassing the setters, so the source's DateTimeKind
            // values are kept unchanged.
            _StartHolder.Timestamp = rhs._StartHolder.Timestamp;
            _EndTime = rhs._EndTime;
        }

        public DateTime StartTime
        {
            get { return _StartHolder.Timestamp; }
            set
            {
                // Only a value of Unspecified kind is re-tagged here; Local and Utc values are
                // stored as given.
                if (ChartSourceAssetsSettingsPanel.GetDateTimeKind(ref value, 'Ʋ', 'Ɯ') == DateTimeKind.Unspecified)
                {
                    value = ExchangeSessionsCollection.SpecifyDateKind(value, DateTimeKind.Utc, 'ʑ', 764);
                }
                _StartHolder.Timestamp = value;
            }
        }

        public DateTime EndTime
        {
            get { return _EndTime; }
            set
            {
                if (ChartSourceAssetsSettingsPanel.GetDateTimeKind(ref value, 'a', 'O') == DateTimeKind.Unspecified)
                {
                    value = ExchangeSessionsCollection.SpecifyDateKind(value, DateTimeKind.Utc, 's', 30);
                }
                _EndTime = value;
            }
        }

        public bool IsInSession(DateTime dt)
        {
            // An incoming time of Unspecified kind is taken as Local, unlike the stored start and
            // end, which default to UTC.
            if (ChartSourceAssetsSettingsPanel.GetDateTimeKind(ref dt, 'Æ', 'è') == DateTimeKind.Unspecified)
            {
                dt = ExchangeSessionsCollection.SpecifyDateKind(dt, DateTimeKind.Local, 'Δ', 1017);
            }

            DateTime dtStart = ChartSources.FrmChartOrderQuantity.ToUtcDate(ref _StartHolder.Timestamp, 94, 49);
            DateTime dtEnd = ChartSources.FrmChartOrderQuantity.ToUtcDate(ref _EndTime, 622, 513);

            dt = dt.ToUniversalTime();

            // Both bounds are inclusive and the full date counts, so a time on another day never
            // matches.
            if (dt >= dtStart && dt <= dtEnd)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // for adjusting start end times to timezone of chart
        public bool IsInSession(DateTime dt, double minutesOffset)
        {
            if (ChartSourceAssetsSettingsPanel.GetDateTimeKind(ref dt, 'ʟ', 'ʱ') == DateTimeKind.Unspecified)
            {
                dt = ExchangeSessionsCollection.SpecifyDateKind(dt, DateTimeKind.Local, 'd', 9);
            }

            DateTime dtStart = ChartSources.FrmChartOrderQuantity.ToUtcDate(ref _StartHolder.Timestamp, 6, 105);
            DateTime dtEnd = ChartSources.FrmChartOrderQuantity.ToUtcDate(ref _EndTime, 5, 106);

            // adjust offset minutes
            dtStart = OrderBracketsInfo.AddTimeOffset(ref dtStart, minutesOffset, 1002, 920);
            // The start is passed minutesOffset and the end its negation.
            dtEnd = OrderBracketsInfo.AddTimeOffset(ref dtEnd, -minutesOffset, 648, 762);

            dt = ChartSources.FrmChartOrderQuantity.ToUtcDate(ref dt, 996, 907);

            // From here on the dates are dropped and only time of day is compared.
            TimeSpan tsStart = dtStart.TimeOfDay;
            TimeSpan tsEnd = dtEnd.TimeOfDay;

            TimeSpan ts = dt.TimeOfDay;

            // times spans more than one day
            if (tsStart > tsEnd)
            {
                // Overnight case: start 22:00 and end 04:00 give tsEnd of 28:00. A time of 01:00
                // becomes 25:00 and matches, 23:00 matches unchanged, and 12:00 becomes 36:00 and
                // fails.
                tsEnd = tsEnd.Add(new TimeSpan(1, 0, 0, 0));

                // A time after midnight belongs to the next day of the session.
                if (ts < tsStart)
                {
                    ts = ts.Add(new TimeSpan(1, 0, 0, 0));
                }
            }

            // When start equals end, only that exact time of day matches.
            if (ts >= tsStart && ts <= tsEnd)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal void Save(BinaryWriter writer)
        {
            if (writer == null)
            {
                // A null writer writes nothing and raises no error.
                return;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(stream))
                {
                    // The marker and version come first; Load rejects a block whose first integer
                    // differs from this marker.
                    FrmSymbolsCreation.WriteValue<BinaryWriter>(bw, 202656232, 284, 381);
                    FrmSymbolsCreation.WriteValue<BinaryWriter>(bw, 1, 438, 471);

                    // Each moment is written as its ticks followed by its kind as an int, which is
                    // the order Load reads back.
                    MultiLegOrderRequest.WriteValue<BinaryWriter>(bw, Resources.Images.ComputeTicks(ref _StartHolder.Timestamp, '͐', 810), 'Ò', 254);
                    FrmSymbolsCreation.WriteValue<BinaryWriter>(bw, (int)ChartSourceAssetsSettingsPanel.GetDateTimeKind(ref _StartHolder.Timestamp, 'ʨ', 'ʆ'), 511, 414);

                    MultiLegOrderRequest.WriteValue<BinaryWriter>(bw, Resources.Images.ComputeTicks(ref _EndTime, 'ϐ', 938), 'I', 101);
                    bw.Write((int)_EndTime.Kind);

                    // The whole block is handed to the outer writer only after every field has
                    // been written to the memory stream.
                    calneVo.LoadSave.Write(writer, stream);
                }
            }
        }

        internal static ExchangeSession Load(BinaryReader reader)
        {
            if (reader == null)
            {
                // Null comes back both for a null reader and for a block whose marker does not
                // match.
                return null;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                OpenInterestExport.ReadStream<MemoryStream, BinaryReader>(reader, stream, '̢', '̯');
                // The memory stream is rewound to its beginning so that reading starts at the
                // marker.
                QuantityAmountSelection.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, 1020, 'ϓ');

                using (BinaryReader br = new BinaryReader(stream))
                {
                    if (AssetChartSelectionForm.ReadIntFrom<BinaryReader>(br, 110, 97) != 202656232)
                    {
                        return null;
                    }

                    // version
                    AssetChartSelectionForm.ReadIntFrom<BinaryReader>(br, 686, 673);

                    ExchangeSession session = new ExchangeSession();

                    // Building from raw ticks yields an Unspecified kind, so the stored kind is
                    // applied afterwards.
                    session._StartHolder.Timestamp = new DateTime(CtlHistoryParameters.ReadLongValue<BinaryReader>(br, 'Ƴ', 'ǜ'));
                    DateTimeKind startKind = (DateTimeKind)AssetChartSelectionForm.ReadIntFrom<BinaryReader>(br, 478, 465);

                    session._EndTime = new DateTime(CtlHistoryParameters.ReadLongValue<BinaryReader>(br, '˵', 'ʚ'));
                    DateTimeKind endKind = (DateTimeKind)AssetChartSelectionForm.ReadIntFrom<BinaryReader>(br, 942, 929);

                    if (ChartSourceAssetsSettingsPanel.GetDateTimeKind(ref session._StartHolder.Timestamp, 'Ƴ', 'Ɲ') != startKind)
                    {
                        // Restores the saved kind on the start, mirroring the end-time branch
                        // below, which calls DateTime.SpecifyKind directly.
                        session._StartHolder.Timestamp = ExchangeSessionsCollection.SpecifyDateKind(session._StartHolder.Timestamp, startKind, 'ϸ', 917);
                    }

                    if (session._EndTime.Kind != endKind)
                    {
                        session._EndTime = DateTime.SpecifyKind(session._EndTime, endKind);
                    }

                    return session;
                }
            }
        }
    }
}
