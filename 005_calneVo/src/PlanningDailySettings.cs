/*
 * Holds a daily time of day, computes the next date and time it falls on, and writes or reads it
 * as a binary record. Save builds the record in a memory buffer as a marker number, a version
 * number and the tick count, then passes that buffer with the outer writer to LoadSave.Write; Load
 * fills a buffer through LoadSave.Read and reads the same fields back in the same order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace calneVo
{
    public partial class PlanningDailySettings
    {
        /// <summary>
        /// Time of day measured from midnight; it is not range-checked, so a value of 25 hours
        /// lands at 01:00 two days on.
        /// </summary>
        public TimeSpan Time { get; set; }

        public PlanningDailySettings()
        {
            Time = new TimeSpan(0);
        }



        /// <summary>
        /// Copies only the tick count; a null source gives midnight, the same as the default
        /// constructor.
        /// </summary>
        public PlanningDailySettings(PlanningDailySettings rhs)
        {
            if (rhs != null)
            {
                Time = new TimeSpan(rhs.Time.Ticks);
            }
            else
            {
                Time = new TimeSpan(0);
            }
        }



        public DateTime GetNextPlanDateTime()
        {
            DateTime nextPlanDateTime;

            var now = DateTime.Now;

            nextPlanDateTime = now.Date.Add(Time);

            // A time already passed today moves to tomorrow, while a time equal to now is kept;
            // e.g. 08:00 checked at 09:30 gives 08:00 tomorrow.
            if (nextPlanDateTime < now)
            {
                nextPlanDateTime = nextPlanDateTime.AddDays(1);
            }

            return nextPlanDateTime;
        }



        public override string ToString()
        {
            // The "c" format gives the invariant form, e.g. "(08:30:00)".
            return String.Format("({0})", Time.ToString("c"));
        }



        #region Load & Save

        internal void Save(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            using (var stream = new MemoryStream())
            using (var binWriter = new BinaryWriter(stream))
            {
                binWriter.Write(43495146);
                binWriter.Write(1);
                binWriter.Write(Time.Ticks);
                LoadSave.Write(writer, stream);
            }
        }

        internal static PlanningDailySettings Load(BinaryReader reader)
        {
            if (reader == null)
            {
                return (null);
            }

            PlanningDailySettings settings = null;

            using (var stream = new MemoryStream())
            {
                LoadSave.Read(reader, stream);
                stream.Seek(0, SeekOrigin.Begin);

                using (var binReader = new BinaryReader(stream))
                {
                    // A different leading marker means the record is not one of these settings, so
                    // null is returned.
                    if (binReader.ReadInt32() != 43495146)
                    {
                        return (null);
                    }

                    // The version number is read and discarded only to move on to the ticks.
                    binReader.ReadInt32();

                    settings = new PlanningDailySettings()
                    {
                        Time = new TimeSpan(binReader.ReadInt64())
                    };
                }
            }

            return (settings);
        }

        #endregion
    }
}
