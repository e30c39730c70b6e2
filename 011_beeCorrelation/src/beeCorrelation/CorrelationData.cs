/*
 * Computes a correlation for every pair of named bar series and an average correlation per name.
 * Each constructor runs Calculate once. Calculate sorts the names, builds one CorrelationPair per
 * unordered pair (optionally over a given number of periods) and reports progress after each outer
 * row. It then averages each name's values, reading them back through GetValue. Both results are
 * dictionaries exposed directly, and any exception is logged, keeping whatever entries were added
 * before it.
 */
namespace beeCorrelation {
    using DataFeed;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CorrelationData {
        protected Dictionary<string, CorrelationPair> m_data = new Dictionary<string, CorrelationPair>();
        protected Dictionary<string, double> m_averageCorrelation = new Dictionary<string, double>();

        public Dictionary<string, CorrelationPair> Data {
            get {
                return this.m_data;
            }
        }

        public Dictionary<string, double> AverageCorrelationByName {
            get {
                return this.m_averageCorrelation;
            }
        }

        public CorrelationData(Dictionary<string, BarSerie> data, EventHandler<int> progressNotification) {
            this.Calculate(data, progressNotification, null);
        }

        public CorrelationData(Dictionary<string, BarSerie> data, EventHandler<int> progressNotification, int periods) {
            this.Calculate(data, progressNotification, new int?(periods));
        }

        private void Calculate(Dictionary<string, BarSerie> data, EventHandler<int> progressNotification, int? periods = null) {
            if (data == null) {
                return;
            }
            try {
                // With fewer than two series there are no pairs, so both dictionaries stay empty.
                if (data.Count < 2) {
                    return;
                }
                // A period count below 2 also leaves both dictionaries empty.
                if (periods.HasValue && periods.Value < 2) {
                    return;
                }
                List<string> list = data.Keys.ToList();
                // Sorting means name1 always precedes name2 in sorted order when each pair key is
                // built.
                list.Sort();
                int count = list.Count;
                for (int i = 0; i < count - 1; i++) {
                    string name1 = list[i];
                    for (int j = i + 1; j < count; j++) {
                        string name2 = list[j];
                        string key = CorrelationPair.CorrelationPairKey(name1, name2);
                        // An already-present key is skipped, because Dictionary.Add would throw on
                        // a duplicate.
                        if (this.m_data.ContainsKey(key)) {
                            continue;
                        }
                        CorrelationPair pair;
                        if (periods.HasValue && periods.Value > 1) {
                            pair = new CorrelationPair(name1, name2, data[name1], data[name2], periods.Value);
                        } else {
                            pair = new CorrelationPair(name1, name2, data[name1], data[name2]);
                        }
                        this.m_data.Add(key, pair);
                    }
                    if (progressNotification != null) {
                        // Progress counts finished outer rows out of count - 1. With 5 names,
                        // finishing i = 1 gives (2 / 4) * 100 = 50, and the last row gives 100.
                        float num = ((i + 1f) / (count - 1f)) * 100f;
                        int progress = (int)Math.Round(num);
                        progressNotification(this, progress);
                    }
                }
                // Each name is averaged against every other name. GetValue tries both key orders,
                // so the pair is found whichever side the name was stored on.
                foreach (string name in list) {
                    if (string.IsNullOrEmpty(name)) {
                        continue;
                    }
                    double sum = 0.0;
                    int valueCount = 0;
                    foreach (string other in list) {
                        if (name == other) {
                            continue;
                        }
                        if (string.IsNullOrEmpty(other)) {
                            continue;
                        }
                        double value = this.GetValue(name, other);
                        if (double.IsNaN(value)) {
                            continue;
                        }
                        sum += value;
                        valueCount++;
                    }
                    if (valueCount > 0) {
                        // Values that are NaN are left out of both sum and count: 0.5, NaN and 0.8
                        // give 1.3 / 2 = 0.65. A name with no usable values gets no entry.
                        this.m_averageCorrelation.Add(name, sum / valueCount);
                    }
                }
            }
            catch (Exception exception) {
                // An exception ends the calculation, and entries added up to that point remain.
                zalneBex.Logger.Main.Error(exception);
            }
        }

        /// <summary>
        /// Looks up the stored value using the key in either order. It returns NaN when nothing is
        /// found or on error.
        /// </summary>
        public double GetValue(string name1, string name2) {
            try {
                // This check runs before the identity test, so with no pairs even a name against
                // itself yields NaN rather than 1.0.
                if (this.m_data == null || this.m_data.Count < 1) {
                    return double.NaN;
                }
                if (name1 == name2) {
                    return 1.0;
                }
                CorrelationPair pair;
                if (this.m_data.TryGetValue(CorrelationPair.CorrelationPairKey(name1, name2), out pair) && pair != null) {
                    return pair.Value;
                }
                if (this.m_data.TryGetValue(CorrelationPair.CorrelationPairKey(name2, name1), out pair) && pair != null) {
                    return pair.Value;
                }
                return double.NaN;
            }
            catch (Exception exception) {
                zalneBex.Logger.Main.Error(exception);
                return double.NaN;
            }
        }
    }
}
