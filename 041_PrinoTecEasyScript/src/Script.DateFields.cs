/*
 * Turns a script field name into a numeric series built from the bar timestamps in Results.dates,
 * or into a Variable that wraps such a series. ResolveField normalizes the name and picks a
 * builder. Each date builder asks TechnicalAnalysis.AddField for a field sized to the record
 * count, passing the shared Fields collection, then fills one value per timestamp at the same
 * index. ResolveVariable2 calls ResolveField and wraps non-empty data. Every date builder returns
 * null when there are no dates, so a null result can mean an unknown name or missing data.
 */
using System;
using System.Collections.Concurrent;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        /// <summary>
        /// Maps a field name to a freshly built TaSdkField, or returns null when no name matches.
        /// </summary>
        internal TaSdkField ResolveField(string name)
        {
            // Trimming and upper-casing first makes the match ignore case and surrounding spaces,
            // so each decoded name below only needs one form.
            name = name.Trim().ToUpper();
            // The checks run in order and the first match wins; several different decoded names
            // lead to the same builder, so more than one spelling can resolve to one field.
            if (name == Engine.TradeSimulator2.DecodeStringFromIntKey(606461967, 4, 5))
                return BuildDayField();
            if (name == BacktestErrorArgs.ResolveCachedText(0, null, 1371956809, 12L))
                return BuildDateField();
            if (name == Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis.PercentChangeCalculator), 13L, 857716606, 3))
                return BuildTimeField();
            if (name == Engine.ScriptState.DecodeText(1, null, 289583503))
                return BuildYearField();
            if (name == StringTables.DecodeString(1, 1232954770, '·'))
                return BuildHaLowField();
            if (name == Engine.TradeSimulator2.DecodeStringFromIntKey(606461956, 12, 8))
                return BuildDayOfWeekField();
            if (name == StringTables.DecodeString(4, 1232954796, 'Ì'))
                return BuildHaHighField();
            if (name == Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis.BollingerPriceSeries), 15L, 857716583, 3))
                return BuildVolumeField();
            if (name == BacktestErrorArgs.ResolveCachedText(6, null, 1371956822, 4L))
                return BuildHaOpenField();
            if (name == Engine.TradeSimulator.DecodeLookup(1743618204, null, 0))
                return BuildTicksCountField();
            if (name == Engine.TradeSimulator2.DecodeStringFromIntKey(606461983, 0, 7))
                return BuildHaHighField();
            if (name == Engine.ScriptState.DecodeText(1, name, 289583494))
                return BuildHaOpenField();
            if (name == Engine.TradeSimulator.DecodeLookup(1743618198, null, 2))
                return BuildMonthField();
            if (name == Engine.TradeSimulator.DecodeLookup(1743618221, null, 2))
                return BuildHaLowField();
            if (name == BacktestErrorArgs.ResolveCachedText(1, null, 1371956824, 3L))
                return BuildHaCloseField();
            if (name == Engine.TradeSimulator2.DecodeStringFromIntKey(606462959, 1, 0))
                return BuildHaCloseField();
            // Callers must treat null as "not a known field or no data available", since the
            // builders also return null.
            return null;
        }
        /// <summary>
        /// Wraps a resolved field in a Variable, returning null unless the field exists and holds
        /// at least one value.
        /// </summary>
        internal Variable ResolveVariable2(string key) 
        {
            var data = ResolveField(key);
            if (data != null)
            {
                if (data.Data != null)
                {
                    // An empty data array is treated like an unknown name, so no Variable is ever
                    // created over zero records.
                    if (data.Data.Length >= 1)
                    {
                        // The key is normalized again because ResolveField does not hand back its
                        // normalized copy.
                        var name = key.Trim().ToUpper();
                        // Four decoded names are mapped to the upper-cased predefined Heikin-Ashi
                        // names, so those variables get a fixed canonical name whatever spelling
                        // the script used.
                        if (name == Engine.ScriptState.DecodeText(6, null, 289583489))
                            return new Variable(PredefinedFieldsNames[PredefinedRecorsetFields.HeikinAshiOpen].ToUpper(), data.Data, ref Variables2);
                        if (name == Engine.TradeSimulator2.DecodeStringFromIntKey(606461983, 11, 7))
                            return new Variable(PredefinedFieldsNames[PredefinedRecorsetFields.HeikinAshiHigh].ToUpper(), data.Data, ref Variables2);
                        if (name == Engine.TradeSimulator.DecodeLookup(1743618221, null, 2))
                            return new Variable(PredefinedFieldsNames[PredefinedRecorsetFields.HeikinAshiLow].ToUpper(), data.Data, ref Variables2);
                        if (name == Engine.TradeSimulator2.DecodeStringFromIntKey(606462953, 12, 6))
                            return new Variable(PredefinedFieldsNames[PredefinedRecorsetFields.HeikinAshiClose].ToUpper(), data.Data, ref Variables2);
                        // Any other key keeps the caller's original spelling, untrimmed and in its
                        // original case; Variables2 is passed by ref, so the constructor may
                        // replace that shared reference.
                        return new Variable(key, data.Data, ref Variables2);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Encodes each timestamp's calendar date as one number, year times 10000 plus month times
        /// 100 plus day.
        /// </summary>
        private TaSdkField BuildDateField()
        {
            // Both a null and an empty date array yield null, so AddField is never called with a
            // zero count.
            if (Results.dates == null) return null;
            var recordsCounter = Results.dates.Length;
            if (recordsCounter < 1)
                return null;
            var data = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Date], recordsCounter, Fields);
            for (int i=0; i<recordsCounter; i++)
            {                
                var rc_ca = Results.dates[i];
                var year = rc_ca.Year;
                var month = rc_ca.Month;
                var day = rc_ca.Day;
                // For month 3 and day 9 the last four digits are 0309, so the value is the year
                // times 10000 plus 309; sorting these numbers sorts by date.
                data.Data[i] = (year * 10000) + (month * 100) + day;
            }
            return data;
        }
        /// <summary>
        /// Encodes each timestamp's time of day as hour times 100 plus minute.
        /// </summary>
        private TaSdkField BuildTimeField()
        {
            if (Results.dates == null) return null;
            var recordsCounter = Results.dates.Length;
            if (recordsCounter < 1)
                return null;
            var data = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Time], recordsCounter, Fields);
            for (int i = 0; i < recordsCounter; i++)
            {
                var rc_ca = Results.dates[i];
                var hour = rc_ca.Hour;
                var minute = rc_ca.Minute;
                // Hour 14 and minute 5 give 1405; seconds are dropped, and midnight gives 0.
                data.Data[i] = (hour * 100) + minute;
            }
            return data;
        }
        /// <summary>
        /// Stores the day of the month for each timestamp, in the range 1 to 31.
        /// </summary>
        private TaSdkField BuildDayField()
        {
            if (Results.dates == null) return null;
            var recordsCounter = Results.dates.Length;
            if (recordsCounter < 1)
                return null;
            var data = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Day], recordsCounter, Fields);
            for (int i = 0; i < recordsCounter; i++)
            {
                var rc_ca = Results.dates[i];
                data.Data[i] = rc_ca.Day;
            }
            return data;
        }
        /// <summary>
        /// Stores the month number for each timestamp, in the range 1 to 12.
        /// </summary>
        private TaSdkField BuildMonthField()
        {
            if (Results.dates == null) return null;
            var recordsCounter = Results.dates.Length;
            if (recordsCounter < 1)
                return null;
            var data = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Month], recordsCounter, Fields);
            for (int i = 0; i < recordsCounter; i++)
            {
                var rc_ca = Results.dates[i];
                data.Data[i] = rc_ca.Month;
            }
            return data;
        }
        /// <summary>
        /// Stores the full year number for each timestamp.
        /// </summary>
        private TaSdkField BuildYearField()
        {
            if (Results.dates == null) return null;
            var recordsCounter = Results.dates.Length;
            if (recordsCounter < 1)
                return null;
            var data = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Year], recordsCounter, Fields);
            for (int i = 0; i < recordsCounter; i++)
            {
                var rc_ca = Results.dates[i];
                data.Data[i] = rc_ca.Year;
            }
            return data;
        }
        /// <summary>
        /// Stores the numeric value of each timestamp's DayOfWeek.
        /// </summary>
        private TaSdkField BuildDayOfWeekField()
        {
            if (Results.dates == null) return null;
            var recordsCounter = Results.dates.Length;
            if (recordsCounter < 1)
                return null;
            var data = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.DayOfWeek], recordsCounter, Fields);
            for (int i = 0; i < recordsCounter; i++)
            {
                var rc_ca = Results.dates[i];
                // With System.DayOfWeek the cast gives Sunday as 0 through Saturday as 6.
                data.Data[i] = (int)rc_ca.DayOfWeek;
            }
            return data;
        }
    }

}
