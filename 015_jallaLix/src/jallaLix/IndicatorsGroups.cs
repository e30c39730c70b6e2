/*
 * Tracks how often each indicator name is used and when it was last used, keeps those counts in a
 * concurrent map, and saves them to and loads them from a per-instance binary file. Each recorded
 * use bumps the name's count, stamps the current time and rebuilds a top-ten list. The list scores
 * each name by its count divided by a power of the days since its last use, then sorts the chosen
 * names alphabetically. IsMostUsed answers from that list once it holds ten names, and otherwise
 * from a fixed default set built on its first call.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using jallaLix.Resources;
using jallaLix.Resources.Editors;
using zalneBex;
using brameDor;

namespace jallaLix;

public static class IndicatorsGroups
{
    private static readonly object aFileLock;
    /// <summary>
    /// Maps each indicator name to its use count and the time of its last use.
    /// </summary>
    private static ConcurrentDictionary<string, Tuple<int, DateTime>> _mapping;
    private static string _mappingPath;
    private static bool _mappingLoaded;
    /// <summary>
    /// The current top-ten names, which TimerRoutine replaces as a whole list rather than editing.
    /// </summary>
    private static List<string> _mostUsed;
    private static List<string> _mostUsedInit;

    static IndicatorsGroups()
    {
        aFileLock = new object();

        _mapping = new ConcurrentDictionary<string, Tuple<int, DateTime>>();
        _mappingPath = string.Empty;
        _mappingLoaded = false;
        _mostUsed = new List<string>();
        _mostUsedInit = new List<string>();
    }

    public static void AddDynamicMostUsedIndicators(string indicatorName)
    {
        var rightDate = DateTime.Now;
        if (!string.IsNullOrEmpty(indicatorName))
        {
            // A new name starts at count 1 and a known name is incremented; both cases stamp the
            // same current time.
            _mapping.AddOrUpdate(indicatorName, _ => new Tuple<int, DateTime>(1, rightDate),
                (_, old) => new Tuple<int, DateTime>(old.Item1 + 1, rightDate));
            AggregateMostUsedIndicators();
        }
    }

    public static void SaveDynamicMostUsedIndicators()
    {
        Dictionary<string, Tuple<int, DateTime>> mapping;

        if (string.IsNullOrEmpty(_mappingPath))
            _mappingPath = frmIndicatorSearch.AppendInstanceName("MostUsed.bin");

        // The map is copied first, so uses added while the file is being written do not change
        // what is enumerated.
        mapping = new Dictionary<string, Tuple<int, DateTime>>(_mapping);

        try
        {
            // The layout is an Int32 entry count, then for each entry a length-prefixed string, an
            // Int32 count and an Int64 from DateTime.ToBinary. FileMode.Create truncates any
            // earlier file.
            using (var stream = new FileStream(_mappingPath, FileMode.Create))
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(mapping.Count);
                foreach (var pair in mapping)
                {
                    writer.Write(pair.Key);
                    writer.Write(pair.Value.Item1);
                    writer.Write(pair.Value.Item2.ToBinary());
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Main.Error(ex);
        }
    }

    public static void LoadDynamicMostUsedIndicators()
    {
        Dictionary<string, Tuple<int, DateTime>> mapping;

        if (string.IsNullOrEmpty(_mappingPath))
            _mappingPath = frmIndicatorSearch.AppendInstanceName("MostUsed.bin");

        if (_mappingLoaded)
            return;

        // A missing file returns before the loaded flag is set, so a later call tries again.
        if (!File.Exists(_mappingPath))
            return;

        mapping = null;

        try
        {
            using (var stream = new FileStream(_mappingPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new BinaryReader(stream))
            {
                var count = reader.ReadInt32();
                mapping = new Dictionary<string, Tuple<int, DateTime>>();
                for (var i = 0; i < count; i++)
                {
                    var key = reader.ReadString();
                    var uses = reader.ReadInt32();
                    var date = DateTime.FromBinary(reader.ReadInt64());
                    // If a key appears twice in the file, the later entry overwrites the earlier
                    // one.
                    mapping[key] = new Tuple<int, DateTime>(uses, date);
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Main.Error(ex);
            // A partly read file is thrown away; the in-memory map is kept, and the flag is still
            // set so there is no retry.
            mapping = null;
        }

        // The loaded data replaces the whole map, so uses recorded before loading are lost.
        if (mapping != null)
            _mapping = new ConcurrentDictionary<string, Tuple<int, DateTime>>(mapping);

        _mappingLoaded = true;
        AggregateMostUsedIndicators();
    }

    private static void TimerRoutine(object sender, ElapsedEventArgs e)
    {
        var aggregated = Aggregate();

        var current = _mostUsed != null ? string.Join(string.Empty, _mostUsed) : string.Empty;
        var next = aggregated != null ? string.Join(string.Empty, aggregated) : string.Empty;

        // The lists are compared as joined strings, so _mostUsed is only swapped when the names or
        // their order change.
        if (current != next)
        {
            _mostUsed = aggregated;
        }
    }

    private static void AggregateMostUsedIndicators()
    {
        MainForm.SafeOp(delegate { TimerRoutine(null, null); });
    }

    private static List<string> Aggregate()
    {
        var mapping = new ConcurrentDictionary<string, double>();

        foreach (var pair in _mapping)
        {
            var aggregated = Aggregate(pair.Value.Item1, pair.Value.Item2);
            mapping.AddOrUpdate(pair.Key, aggregated, (_, old) => old + aggregated);
        }

        // The ten highest scores are kept, then sorted by name, so position in the list does not
        // show rank.
        var result = mapping.OrderByDescending(_ => _.Value).Take(10).Select(_ => _.Key).ToList();
        result.Sort();

        return result;
    }

    private static double Aggregate(int num, DateTime date)
    {
        var days = (DateTime.Now - date).TotalDays;
        // Three uses today give weight 2^1.8 ≈ 3.48 and a score of about 0.86. The same three uses
        // eight days ago give 10^1.8 ≈ 63.1 and a score of about 0.048, so recent use wins.
        var weight = Math.Pow(days + 2.0, 1.8);
        double res = num;

        if (Math.Abs(weight) > double.Epsilon)
            res /= weight;

        return res;
    }

    private static void FillMostUsed()
    {
        // A non-empty default list means it has already been built.
        if (_mostUsedInit.Count > 0)
            return;

        _mostUsedInit.Add(Strings.IDS_SELLINDICATOR);
        _mostUsedInit.Add(Strings.IDS_MACROS_INDICATOR_HIT);

        _mostUsedInit.Add(Strings.IDS_Macros_tabHamering);
        _mostUsedInit.Add(Strings.IDS_Macros_tabSQR);
        _mostUsedInit.Add(Messages.getRandomName(context: 2));

        _mostUsedInit.Add(Strings.IDS_COMISSION);
        _mostUsedInit.Add(Strings.IDS_PROTECTEDTAKEPROFIT);
        _mostUsedInit.Add(Messages.getRandomName(context: 0));

        _mostUsedInit.Add(Strings.IDS_PROFIT);
        _mostUsedInit.Add(Strings.IDS_SKEWNESS);

        _mostUsedInit.Sort();
    }

    public static bool IsMostUsed(string name)
    {
        FillMostUsed();

        lock (aFileLock)
        {
            if (_mostUsed == null)
                return _mostUsedInit.Contains(name);

            // Until ten distinct names have been scored, the fixed defaults are used instead.
            if (_mostUsed.Count < 10)
                return _mostUsedInit.Contains(name);

            return _mostUsed.Contains(name);
        }
    }
}
