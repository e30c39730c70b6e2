/*
 * Holds a schedule's auto-run flag, its frequency and a daily, weekly or monthly rule set, and
 * reports when the next planned run falls. GetNextPlanDateTime and ToString both choose the rule
 * set that matches Frequency, and DateTime.MaxValue stands for "no run planned". Write and Read
 * must stay in step: Write buffers a marker, a format version, the flag, the frequency, the three
 * rule sets and the ID, and Read consumes the same fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace calneVo
{
	public partial class PlanningSettings
	{
		public Guid ID { get; set; }
		public bool AutoRun { get; set; }
		public PlanningFrequency Frequency { get; set; }

		public PlanningDailySettings DailySettings { get; set; }
		public PlanningWeeklySettings WeeklySettings { get; set; }
		
		public List<PlanningMonthlySettingsItem> MonthlySettings { get; set; }

		/// <summary>
		/// New settings get a fresh ID, start disabled and default to daily with empty rule sets.
		/// </summary>
		public PlanningSettings()
		{
			ID = Guid.NewGuid();
			AutoRun = false;

			Frequency = PlanningFrequency.Daily;
			DailySettings = new PlanningDailySettings();
			WeeklySettings = new PlanningWeeklySettings();
			MonthlySettings = new List<PlanningMonthlySettingsItem>();
		}

		/// <summary>
		/// Makes a deep copy through each rule set's copy constructor, so edits to the copy don't
		/// reach rhs, but the ID is shared. A null rhs gives the parameterless defaults, and null
		/// rule sets in rhs leave the empty ones created above.
		/// </summary>
		public PlanningSettings(PlanningSettings rhs)
		{
			DailySettings = new PlanningDailySettings();
			WeeklySettings = new PlanningWeeklySettings();
			MonthlySettings = new List<PlanningMonthlySettingsItem>();

			if (rhs != null)
			{
				ID = rhs.ID;
				AutoRun = rhs.AutoRun;
				Frequency = rhs.Frequency;

				if (rhs.DailySettings != null)
					DailySettings = new PlanningDailySettings(rhs.DailySettings);
				if (rhs.WeeklySettings != null)
					WeeklySettings = new PlanningWeeklySettings(rhs.WeeklySettings);

				if (rhs.MonthlySettings != null)
				{
					foreach (object obj in rhs.MonthlySettings)
					{
						// Null entries fail this type test and are left out of the copy.
						if (obj is PlanningMonthlySettingsItem item)
							MonthlySettings.Add(new PlanningMonthlySettingsItem(item));
					}
				}
			}
			else
			{
				ID = Guid.NewGuid();
				AutoRun = false;

				Frequency = PlanningFrequency.Daily;
			}
		}

		/// <summary>
		/// Returns DateTime.MaxValue when auto-run is off, the active rule set is null, or
		/// Frequency is none of the three handled values.
		/// </summary>
		public DateTime GetNextPlanDateTime()
		{
			if (!AutoRun)
				return DateTime.MaxValue;

			switch (Frequency)
			{
				case PlanningFrequency.Daily:
					{
						if (DailySettings == null)
							return DateTime.MaxValue;

						return DailySettings.GetNextPlanDateTime();
					}

				case PlanningFrequency.Weekly:
					{
						if (WeeklySettings == null)
							return DateTime.MaxValue;

						return WeeklySettings.GetNextPlanDateTime();
					}

				case PlanningFrequency.Monthly:
					{
						if (MonthlySettings == null)
							return DateTime.MaxValue;

						// Keeps the earliest monthly date: for items giving the 10th and the 3rd
						// of next month, the 3rd wins.
						DateTime latestMonth = DateTime.MaxValue;

						DateTime MAX_VALID_DATE = new DateTime(9999, 1, 1, 0, 0, 0, DateTimeKind.Local);

						foreach (object obj in MonthlySettings)
						{
							if (!(obj is PlanningMonthlySettingsItem item))
								continue;
							DateTime day = item.GetNextPlanDateTime();
							if (day >= latestMonth)
								continue;

							// Dates in year 9999 or later count as no run and never become the
							// result.
							if (day >= MAX_VALID_DATE)
								continue;

							latestMonth = day;
						}

						// An item reporting DateTime.MinValue ends up here and turns the whole
						// result into "no run".
						if (latestMonth == DateTime.MinValue)
							return DateTime.MaxValue;

						return latestMonth;
					}
			}

			return DateTime.MaxValue;
		}

		public override string ToString()
		{
			// The settings object matching the Frequency is described; empty if it is missing.
			if (Frequency == PlanningFrequency.Daily && DailySettings != null)
				return DailySettings.ToString();
			if (Frequency == PlanningFrequency.Weekly && WeeklySettings != null)
				return WeeklySettings.ToString();
			if (Frequency == PlanningFrequency.Monthly && MonthlySettings != null && MonthlySettings.Count > 0)
				return string.Join(";", MonthlySettings.Select((a) => a.ToString()));

			return string.Empty;
		}
		
		internal void Write(BinaryWriter writer)
		{
			int num;
			if (writer == null)
				return;
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter dataWriter = new BinaryWriter(stream))
				{
					// Read rejects the data unless this marker comes first. Version 2 adds the
					// trailing ID.
					dataWriter.Write(78244556);
					dataWriter.Write(2);
					dataWriter.Write(AutoRun);
					dataWriter.Write((int) Frequency);
					PlanningSerializationSupport.Write(dataWriter, DailySettings);
					PlanningSerializationSupport.Write(dataWriter, WeeklySettings);
					int count = 0;
					if (MonthlySettings != null)
						count = MonthlySettings.Count;
					// A null list is written as count 0, which Read turns back into an empty list.
					dataWriter.Write(count);
					if (count > 0)
					{
						for (num = 0; num < count; num++)
							PlanningSerializationSupport.Write(dataWriter, MonthlySettings[num]);
					}
					dataWriter.Write(ID.ToByteArray());
					// The fields are buffered first and then handed to LoadSave.Write as one
					// block.
					LoadSave.Write(writer, stream);
				}
			}
		}

		internal static PlanningSettings Read(BinaryReader reader)
		{
			int num;
			if (reader == null)
				return null;
			using (MemoryStream stream = new MemoryStream())
			{
				// LoadSave.Read fills the buffer, which must be rewound before parsing.
				LoadSave.Read(reader, stream);
				stream.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader dataReader = new BinaryReader(stream))
				{
					if (dataReader.ReadInt32() != 78244556)
						return null;

					int version = dataReader.ReadInt32();

					// The initializer reads fields in the order Write emits them. Reordering
					// either side shifts every later field.
					PlanningSettings planningSettings = new PlanningSettings()
					{
						AutoRun = dataReader.ReadBoolean(),
						Frequency = (PlanningFrequency) dataReader.ReadInt32(),
						DailySettings = PlanningSerializationSupport.ReadPlanningDailySettings(dataReader),
						WeeklySettings = PlanningSerializationSupport.ReadPlanningWeeklySettings(dataReader)
					};

					int count = dataReader.ReadInt32();
					if (count > 0)
					{
						for (num = 0; num < count; num++)
						{
							// Items that don't come back as PlanningMonthlySettingsItem are
							// dropped, so the list can end up shorter than count.
							object obj = PlanningSerializationSupport.ReadPlanningMonthlySettingsItem(dataReader);
							if (obj is PlanningMonthlySettingsItem item)
								planningSettings.MonthlySettings.Add(item);
						}
					}

					// Version 1 data has no stored ID, so it keeps the fresh Guid from the
					// constructor.
					if (version > 1)
						planningSettings.ID = new Guid(dataReader.ReadBytes(16));
					return planningSettings;
				}
			}
		}
	}
}
