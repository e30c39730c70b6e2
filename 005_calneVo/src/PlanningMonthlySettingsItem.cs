using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace calneVo
{
    /// <summary>
    /// One monthly plan: the chosen weeks of the month (PlanningWeeksSelection), the chosen
    /// weekdays in them and the time of day. Written like PlanningWeeklySettings.
    /// </summary>
    public class PlanningMonthlySettingsItem
    {
        public PlanningWeeksSelection Weeks { get; set; }
        public List<DayOfWeek> Days { get; set; }
        public TimeSpan Time { get; set; }

        public PlanningMonthlySettingsItem()
        {
            Days = new List<DayOfWeek>();
            Time = new TimeSpan(0L);
        }

        public PlanningMonthlySettingsItem(PlanningMonthlySettingsItem rhs) : this()
        {
            if (rhs == null)
                return;
            Weeks = rhs.Weeks;
            if (rhs.Days != null)
                Days.AddRange(rhs.Days);
            Time = new TimeSpan(rhs.Time.Ticks);
        }

        /// <summary>True when the day lies in one of the chosen weeks of its month.</summary>
        public bool IsInWeeks(DateTime day)
        {
            PlanningWeeksSelection week = (PlanningWeeksSelection)(1 << Math.Min((day.Day - 1) / 7, 3));
            if ((Weeks & week) != 0)
                return true;
            return (Weeks & PlanningWeeksSelection.Last) != 0 && day.AddDays(7).Month != day.Month;
        }

        public DateTime GetNextPlanDateTime()
        {
            DateTime now = DateTime.Now;
            DateTime day = now.Date;
            // Two months ahead always holds every week of the month at least once.
            for (int i = 0; i < 62; i++)
            {
                DateTime dateTime = day.Add(Time);
                if (dateTime > now && Days != null && Days.Contains(dateTime.DayOfWeek) && IsInWeeks(day))
                    return dateTime;
                day = day.AddDays(1.0);
            }
            return DateTime.MaxValue;
        }

        public override string ToString()
        {
            return string.Format("{0} {1} {2}", Weeks, string.Join(",", Days.Select(d => d.ToString())), Time.ToString("c"));
        }

        internal void Save(BinaryWriter binaryWriter)
        {
            if (binaryWriter == null)
                return;
            using (MemoryStream memoryStream = new MemoryStream())
            using (BinaryWriter binaryWriter2 = new BinaryWriter(memoryStream))
            {
                binaryWriter2.Write(61233519);
                binaryWriter2.Write(1);
                binaryWriter2.Write((int)Weeks);
                LoadSave.WriteObject<List<DayOfWeek>>(binaryWriter2, Days);
                binaryWriter2.Write(Time.Ticks);
                LoadSave.Write(binaryWriter, memoryStream);
            }
        }

        internal static PlanningMonthlySettingsItem Load(BinaryReader a)
        {
            if (a == null)
                return null;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                LoadSave.Read(a, memoryStream);
                memoryStream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(memoryStream))
                {
                    if (binaryReader.ReadInt32() != 61233519)
                        return null;
                    binaryReader.ReadInt32();
                    return new PlanningMonthlySettingsItem
                    {
                        Weeks = (PlanningWeeksSelection)binaryReader.ReadInt32(),
                        Days = LoadSave.ReadObject<List<DayOfWeek>>(binaryReader) ?? new List<DayOfWeek>(),
                        Time = new TimeSpan(binaryReader.ReadInt64())
                    };
                }
            }
        }

        #region call wrappers named by other classes' callers

        internal static Color ႤႷ(int salt, int key)
        {
            // Selector 0 is the colour for a value that cannot be scaled, 1 the see-through centre.
            return (key ^ salt) == 1 ? Color.Transparent : Color.Empty;
        }

        internal static string GetNewLine(int salt, int key)
        {
            return Environment.NewLine;
        }

        internal static T2 ႷႳ<T0, T1, T2>(T0 regex, T1 input, T2 replacement, int salt, int key) where T0 : Regex where T1 : class where T2 : class
        {
            return regex.Replace(input as string, replacement as string) as T2;
        }

        internal static T0 ProcessJSON<T0, T1>(T0 format, T1 arg, int salt, int key) where T0 : class where T1 : class
        {
            return string.Format(format as string, arg) as T0;
        }

        #endregion
    }
}
