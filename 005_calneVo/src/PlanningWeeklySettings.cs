/*
 * Holds a weekly schedule made of a set of weekdays and a time of day, and works out the next
 * moment that schedule fires from the current local time. Save writes a marker, a second integer,
 * the day list and the time ticks into a buffered block. Load reads that block back in the same
 * order and rejects it when the marker does not match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace calneVo
{
    public partial class PlanningWeeklySettings
    {
        public List<DayOfWeek> Days
        {
            get
            {
                return this.days;
            }
            set
            {
                this.days = value;
            }
        }

        private List<DayOfWeek> days;
        public TimeSpan Time { get; set; }

        public PlanningWeeklySettings()
        {
            this.Days = new List<DayOfWeek>();
            this.Time = new TimeSpan(0L);
        }

        /// <summary>
        /// Copies rhs into a new day list, so later changes to either list do not affect the other.
        /// A null rhs or a null rhs.Days leaves the list empty, and a null rhs also leaves the time
        /// at zero.
        /// </summary>
        public PlanningWeeklySettings(PlanningWeeklySettings rhs)
        {
            this.Days = new List<DayOfWeek>();
            if (rhs != null)
            {
                if (rhs.Days != null)
                {
                    this.Days.AddRange(rhs.Days);
                }
                this.Time = new TimeSpan(rhs.Time.Ticks);
                return;
            }
            this.Time = new TimeSpan(0L);
        }

        /// <summary>
        /// Walks today and the next seven days, adding Time to each midnight and keeping only
        /// moments after now whose weekday is in Days. Eight days are needed so a weekday whose
        /// time has already passed today is still found a week later. For example, at Monday 10:00
        /// with Days {Monday} and Time 09:00, today's slot has passed and next Monday 09:00 is
        /// returned.
        /// </summary>
        public DateTime GetNextPlanDateTime()
        {
            List<DateTime> list = new List<DateTime>();
            DateTime now = DateTime.Now;
            DateTime day = now.Date;
            for (int i = 0; i < 8; i++)
            {
                DateTime dateTime = day.Add(this.Time);
                if (dateTime > now)
                {
                    if (this.Days.Contains(dateTime.DayOfWeek))
                    {
                        list.Add(dateTime);
                    }
                }
                day = day.AddDays(1.0);
            }
            // No selected days gives DateTime.MaxValue rather than an exception from Min.
            if (list.Count < 1)
            {
                return DateTime.MaxValue;
            }
            return list.Min<DateTime>();
        }

        public override string ToString()
        {
            string format = PlanningSerializationSupport.DecryptString(typeof(PlanningSettings.Ⴃ), 419595139, typeof(StrategySettings), 6);
            string dayList = string.Join(PlanningSerializationSupport.DecryptString(typeof(ThreadSafeDouble), 419595144, typeof(PlanningSettings.k), 2), from day in this.Days
                                                                                                             select day.ToString());
            return string.Format(format, dayList, this.Time.ToString(SecureLoadSave.Ⴅ(1091357407, '$', 0)));
        }

        /// <summary>
        /// Fields go into a memory buffer first, and LoadSave.Write then writes that buffer to the
        /// caller's writer as one block.
        /// </summary>
        internal void Save(BinaryWriter binaryWriter)
        {
            if (binaryWriter == null)
            {
                return;
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter binaryWriter2 = new BinaryWriter(memoryStream))
                {
                    binaryWriter2.Write(49880606);
                    binaryWriter2.Write(1);
                    LoadSave.WriteObject<List<DayOfWeek>>(binaryWriter2, this.Days);
                    binaryWriter2.Write(this.Time.Ticks);
                    LoadSave.Write(binaryWriter, memoryStream);
                }
            }
        }

        internal static PlanningWeeklySettings Load(BinaryReader a)
        {
            if (a == null)
            {
                return null;
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                LoadSave.Read(a, memoryStream);
                memoryStream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(memoryStream))
                {
                    // XOR with the marker is zero only when the stored value equals the marker
                    // Save writes.
                    int num = binaryReader.ReadInt32() ^ 49880606;
                    if (num != 0)
                    {
                        return null;
                    }
                    // Skips the second integer Save writes after the marker, so the day list and
                    // ticks can be read next in Save's order.
                    binaryReader.ReadInt32();
                    return new PlanningWeeklySettings
                    {
                        Days = LoadSave.ReadObject<List<DayOfWeek>>(binaryReader),
                        Time = new TimeSpan(binaryReader.ReadInt64())
                    };
                }
            }
        }
    }
}
