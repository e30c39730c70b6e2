// Stand-in for AxSTOCKCHARTXLib.AxStockChartX (see AxStockChartX.cs): the members 008's chart pieces call that the
// stand-in did not hold, on the same series and object stores.
using System.Linq;
using STOCKCHARTXLib;

namespace AxSTOCKCHARTXLib
{
    public partial class AxStockChartX
    {
        // The key of the selected chart object; no selection is made here, so it stays empty until set.
        public string SelectedKey { get; set; }

        public string get_SeriesName(int Index) => series.Keys.ElementAtOrDefault(Index) ?? "";

        public double GetValue(string Name, int Record)
        {
            var s = Series(Name);
            return Record >= 0 && Record < s.Values.Count ? s.Values[Record] : 0;
        }

        public double GetJDate(string Name, int Record)
        {
            var s = Series(Name);
            return Record >= 0 && Record < s.Dates.Count ? s.Dates[Record] : 0;
        }

        public void EditValueByRecord(string Name, int Record, double Value)
        {
            var s = Series(Name);
            if (Record >= 0 && Record < s.Values.Count) s.Values[Record] = Value;
        }

        public void RemoveObject(ObjectType Type, string Key) => objects.Remove(Key);
    }
}
