/*
 * Loads bar history from m_records into the Results arrays, the Fields collection and the
 * Variables2 table, then lays inputVariables over that table. LoadSymbolData hands the arrays that
 * Candlestick.CopyBarArrays extracts straight to new fields. LoadTrimmedSymbolData first cuts the
 * item list to its last BarCount entries, then copies each bar into freshly sized fields. Both
 * methods return false before Results or Fields are changed when no bars exist or an extracted
 * array is null, and on success they rebuild Fields from empty. MergeVariableValues adds two
 * variables' data into a third and then combines their scalar Value.
 */
using Engine;
using DataFeed;
using System.Collections.Generic;
using System;

namespace PrinoTec.EasyScript 
{
    public partial class Script {

        /// <summary>
        /// Returns true only when every extracted array is non-null and the length check passes. On
        /// any false return, Results, Fields and Variables2 keep their previous contents.
        /// </summary>
        public bool LoadSymbolData(
          int totalBarsInSeries)
        {
            double[] a = null, b = null, e = null, f = null, r = null;
            double[] s, t;
            int v;
            int x;

            s = null;
            t = null;

            // With a positive totalBarsInSeries, the bar count from m_records and that total are
            // passed together to ComputeExtremum. Otherwise the raw count from GetBarSerieCount is
            // used.
            if (totalBarsInSeries > 0)
                v = MathHelpers.ComputeExtremum(StringTables.GetBarSerieCount(m_records, 'ç', 239), totalBarsInSeries, 198, 251);
            else
                v = StringTables.GetBarSerieCount(m_records, 'ϑ', 985);

            // A count of zero or less stops here, before any array is built.
            if (v < 1)
                return false;

            // Fills the seven arrays by reference for v bars. Any array left null makes the method
            // fail below.
            Candlestick.CopyBarArrays(m_records, v, ref a, ref b, ref e, ref f, ref r, ref s, ref t, 841, 784);
            
            if (a == null) 
                return false;
            if (b == null)
                return false;
            if (e == null)
                return false;
            if (f == null)
                return false;
            if (r == null)
                return false;
            if (s == null)
                return false;
            if (t == null)
                return false;

            // The arrays b through t must each hold exactly v values, because the loops below
            // index up to v - 1.
            if (v != b.Length || v != e.Length || v != f.Length || v != r.Length || v != s.Length || v != t.Length)
                return false;

            Results.opens = a;
            Results.highs = b;
            Results.lows = e;

            Results.closes = f;
            Results.volumes = r;
            Results.medians = s;
            Results.typicalPrices = t;

            Results.dates = new DateTime[v];

            // Fields is emptied and ClearAll runs before any field is added, so the fields built
            // below start from an empty collection.
            Fields.Clear();
            ClearAll();

            x = v;

            TaSdkField TimeStampField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.DateTimeTicks], a, Fields);
            TaSdkField OpenField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Open], b, Fields);
            TaSdkField HighField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.High], e, Fields);
            TaSdkField LowField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Low], f, Fields);
            TaSdkField CloseField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Close], r, Fields);

            TaSdkField BarNumberField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.BarNumber], x, Fields);
            x = TimeStampField.DataLength;

            // Each timestamp value is read as a tick count and cast to long to build the matching
            // entry in Results.dates. The bar number is first set to its zero-based index.
            for (var i = 0; i < v; i++)
            {
                DateTime timeStamp = new DateTime((long)TimeStampField[i]);

                Results.dates[i] = timeStamp;

                BarNumberField.Data[i] = i;
            }

            // Adds one to every bar number, so bars are numbered from 1. For example, v = 3 gives
            // 1, 2, 3.
            if (StrategyHelpers.HasVectorAcceleration(612, 542))
            {
                var VectorCount = System.Numerics.Vector<double>.Count;
                int n = 0;
                // Whole vectors are processed while at least VectorCount slots remain. With
                // VectorCount 4 and v = 10, slots 0 to 7 are done here and the tail loop handles 8
                // and 9.
                for (; n <= v - VectorCount; n += VectorCount)
                {
                    System.Numerics.Vector<double> LHSVector = new System.Numerics.Vector<double>(BarNumberField.Data, n);
                    LHSVector += System.Numerics.Vector<double>.One;
                    LHSVector.CopyTo(BarNumberField.Data, n);
                }

                for (; n < v; ++n)
                    ++BarNumberField.Data[n];
            }
            else
            {
                for (int i = 0; i < v; i++)
                    BarNumberField.Data[i]++;
            }

            // Each Variable is built from its field and registered into Variables2 through the ref
            // parameter.
            new Variable(TimeStampField, ref Variables2);
            new Variable(OpenField, ref Variables2);

            new Variable(HighField, ref Variables2);
            new Variable(LowField, ref Variables2);

            new Variable(CloseField, ref Variables2);
            new Variable(BarNumberField, ref Variables2);

            // The update delegate returns the input value, so an input whose key already exists,
            // including a field name just added, replaces that entry.
            foreach (var kvp in inputVariables)
            {
                Variables2.AddOrUpdate(kvp.Key, kvp.Value, (key, val) => {

                    return kvp.Value;
                });

            }

            return true;
        }

        /// <summary>
        /// Unlike LoadSymbolData, this method sizes the fields by bar count and fills them bar by
        /// bar from the trimmed list.
        /// </summary>
        bool LoadTrimmedSymbolData()
        {
            int a = StringTables.GetBarSerieCount(m_records, '\u0311', 793);
            if (a < 1)
                return false;
            var historicalData = m_records.GetItems(BarCount);

            // Drops items from the front of the list so that at most BarCount remain. For example,
            // 120 items with BarCount 100 removes the first 20.
            var RemoveBars = historicalData.Count - BarCount;
            if (RemoveBars > 0)
                historicalData.RemoveRange(0, RemoveBars);

            int m_barCount = historicalData.Count;

            double[] o = null;
            double[] p = null;
            double[] q = null;
            double[] s = null;
            double[] t = null;
            double[] u = null;
            double[] v = null;

            // The trimmed list is wrapped in a new BarSerie so that CopyBarArrays works only on
            // the kept bars. A count of -1 is passed here instead of a bar count.
            BarSerieInterface series = new BarSerie();
            series.SetFromList(historicalData);

            Candlestick.CopyBarArrays(series, -1, 
                ref o, ref p, ref q, ref s, ref t, ref u, ref v, 325, 284);

            if (o == null)
                return false;
            if (p == null)
                return false;
            if (q == null)
                return false;
            if (s == null)
                return false;
            if (t == null)
                return false;
            if (u == null)
                return false;
            if (v == null)
                return false;

            Results.opens = o;
            Results.highs = p;
            Results.lows = q;

            Results.closes = s;
            Results.volumes = t;
            Results.medians = u;
            Results.typicalPrices = v;

            Results.dates = new DateTime[m_barCount];

            Fields.Clear();
            ClearAll();

            TaSdkField TimeStampField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.DateTimeTicks], m_barCount, Fields);

            TaSdkField OpenField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Open], m_barCount, Fields);
            TaSdkField HighField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.High], m_barCount, Fields);

            TaSdkField LowField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Low], m_barCount, Fields);
            TaSdkField CloseField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.Close], m_barCount, Fields);

            TaSdkField BarNumberField = TechnicalAnalysis.AddField(PredefinedFieldsNames[PredefinedRecorsetFields.BarNumber], m_barCount, Fields);

            // The loops below are bounded by the timestamp field's actual DataLength rather than
            // the list count.
            m_barCount = TimeStampField.DataLength;

            DateTime datetime = default(DateTime);
            double open = 0, high = 0, low = 0, close = 0, unusedValue = 0;
            long unusedCount = 0;

            int i = 0;
            // Each bar's date, open, high, low and close are unpacked into the fields. The two
            // trailing values from GetBarValues are discarded.
            foreach (var bar in historicalData)
            {
                BarNumberField.Data[i] = i;

                Variable.GetBarValues(bar, ref datetime, ref open, 
                    ref high, ref low, 
                    ref close, ref unusedValue, ref unusedCount, 812, 886);

                TimeStampField.Data[i] = datetime.Ticks;

                Results.dates[i] = datetime;

                OpenField.Data[i] = open;
                HighField.Data[i] = high;
                LowField.Data[i] = low;
                CloseField.Data[i] = close;
                ++i;
            }

            // Same vector-plus-tail increment as in LoadSymbolData, which turns the zero-based
            // indices into 1-based bar numbers.
            if (StrategyHelpers.HasVectorAcceleration(952, 962))
            {
                var VectorCount = System.Numerics.Vector<double>.Count;
                int n = 0;
                for (; n <= m_barCount - VectorCount; n += VectorCount)
                {
                    System.Numerics.Vector<double> LHSVector = new System.Numerics.Vector<double>(BarNumberField.Data, n);
                    LHSVector += System.Numerics.Vector<double>.One;
                    LHSVector.CopyTo(BarNumberField.Data, n);
                }

                for (; n < m_barCount; ++n)
                    ++BarNumberField.Data[n];
            }
            else
            {
                for (int j = 0; j < m_barCount; j++)
                    BarNumberField.Data[j]++;
            }

            new Variable(TimeStampField, ref Variables2);
            new Variable(BarNumberField, ref Variables2);

            new Variable(OpenField, ref Variables2);
            new Variable(HighField, ref Variables2);

            new Variable(LowField, ref Variables2);
            new Variable(CloseField, ref Variables2);

            foreach (var kvp in inputVariables)
            {
                Variables2.AddOrUpdate(kvp.Key, kvp.Value, (key, val) =>
                {
                    return kvp.Value;
                });
            }

            return true;
        }

        /// <summary>
        /// Adds the data of a and b into e. The vectorized path is used only for more than 50
        /// elements when acceleration is reported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        static void MergeVariableValues(ref Variable a, ref Variable b, ref Variable e) {

            var aSize = MathHelpers.size<double>(a.Field);

            if (aSize > 50 && StrategyHelpers.HasVectorAcceleration(181, 207)) {
                AddVectorized(aSize, ref a, ref b, ref e);
            }
            else {
                AddElementwise(aSize, ref a, ref b, ref e);
            }

            // If EvaluateMathOp of the difference between e.Value and -987654321.0 falls below
            // double.Epsilon, e.Value is set to that number and no sum is taken.
            if (SerializationSupport.EvaluateMathOp(e.Value - -987654321.0, 546, 'Ɇ') < double.Epsilon) 
            { e.Value = -987654321.0; return; }

            // The same test on b.Value also forces e.Value to -987654321.0, so that number carries
            // through instead of being added.
            if (SerializationSupport.EvaluateMathOp(b.Value - -987654321.0, 114, '\u0016') < double.Epsilon) 
            { e.Value = -987654321.0; return; }

            // Only when neither value matched is b.Value added onto e.Value.
            e.Value += b.Value;
        }
    }
}
