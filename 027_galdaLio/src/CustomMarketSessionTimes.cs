/*
 * Holds an optional time-of-day window, tests whether a time falls inside it, and saves or
 * restores it as a keyed, versioned block. Each time is stored as a presence flag plus ticks,
 * packed in a memory buffer that LoadSave writes or reads as one unit.
 */
using System;
using System.IO;
using calneVo;

namespace galdaLio
{
    public class CustomMarketSessionTimes
    {
        private TimeSpan? endTime;

        /// <summary>
        /// A null source leaves both bounds unset, so the copy then counts every time as in
        /// session.
        /// </summary>
        public CustomMarketSessionTimes(CustomMarketSessionTimes rhs)
        {
            if (rhs != null)
            {
                StartTime = rhs.StartTime;
                EndTime = rhs.EndTime;
            }
        }

        public CustomMarketSessionTimes()
        {
        }

        public TimeSpan? StartTime { get; set; }

        public TimeSpan? EndTime
        {
            get => endTime;
            set => endTime = value;
        }

        /// <summary>
        /// Both bounds are inclusive, and an unset start means in session whatever the end. With a
        /// 09:30–16:00 window, 16:00 returns true, while 16:00:01 and 09:29 return false.
        /// </summary>
        public bool IsInSession(TimeSpan analysisTime)
        {
            if (StartTime == null) return true;
            if (StartTime != null && analysisTime < StartTime) return false;
            if (EndTime == null) return true;
            if (analysisTime > EndTime) return false;

            return true;
        }

        /// <summary>
        /// Returns null for a null reader or a wrong key. The version value is read but not
        /// checked.
        /// </summary>
        internal static CustomMarketSessionTimes ReadBinary(BinaryReader r)
        {
            if (r == null) return null;

            // create a stream
            using (var ms = new MemoryStream())
            {
                // read the stored content into the stream
                LoadSave.ReadContent(r, ms);
                // Rewind so the inner reader starts at the beginning of the loaded content.
                ms.Seek(0, SeekOrigin.Begin);

                // create a new stream reader
                using (var nr = new BinaryReader(ms))
                {
                    // check key
                    if (nr.ReadInt32() != 760953977)
                        return null;

                    // version
                    nr.ReadInt32();

                    var win = new CustomMarketSessionTimes();

                    // start time
                    if (nr.ReadBoolean())
                        win.StartTime = TimeSpan.FromTicks(nr.ReadInt64());

                    // end time
                    if (nr.ReadBoolean())
                        win.EndTime = TimeSpan.FromTicks(nr.ReadInt64());

                    return win as CustomMarketSessionTimes;
                }
            }
        }

        /// <summary>
        /// Fields go out in the same order ReadBinary reads them, because the format has no field
        /// names. Any change must be made in both methods.
        /// </summary>
        internal void WriteBinary(BinaryWriter w)
        {
            if (w == null) return;

            // create a stream
            using (var ms = new MemoryStream())
            {
                // create a new stream writer
                using (var nw = new BinaryWriter(ms))
                {
                    // key
                    nw.Write(760953977);

                    // version
                    nw.Write(1);

                    // start time
                    nw.Write(StartTime != null);
                    if (StartTime != null) nw.Write(((TimeSpan)StartTime).Ticks);

                    // end time
                    nw.Write(EndTime != null);
                    if (EndTime != null) nw.Write(((TimeSpan)EndTime).Ticks);

                    LoadSave.Write(w, ms);
                }
            }
        }
    }
}
