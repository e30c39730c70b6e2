// The two helper classes the compiler made for SecuritiesGridControl's filter and sort lambdas, which
// the files use and do not hold: each reads the record field that the grid shows in the column
// (see the column switch in SecuritiesGridControl.5.cs).
using System;
using DevComponents.DotNetBar.SuperGrid;

namespace App.GridEditing
{
    internal sealed partial class SecuritiesGridControl
    {
        /// <summary>
        /// The filter of one column: the record's value for the column goes through the column
        /// type's test in SecuritiesGridControl.2.cs with the column's filter value.
        /// </summary>
        private sealed class ColumnFilterState
        {
            public GridColumn Column;

            private string Text => Convert.ToString(Column.FilterValue);
            private int Int => Convert.ToInt32(Column.FilterValue);
            private double Double => Convert.ToDouble(Column.FilterValue);
            private DateTime? Date => Column.FilterValue as DateTime?;
            private bool Bool => Convert.ToBoolean(Column.FilterValue);

            public bool MatchesName(RecordCopier.SecurityRecord record) => MatchesFilterList(record.Label, Text);
            public bool MatchesIsin(RecordCopier.SecurityRecord record) => MatchesFilterList(record.Prefix, Text);
            public bool MatchesExpiry(RecordCopier.SecurityRecord record) => MatchesDateValue(record.LastUpdated, Date);
            public bool MatchesPointValue(RecordCopier.SecurityRecord record) => MatchesDoubleValue(record.MaxWidth, Double);
            public bool MatchesLotSize(RecordCopier.SecurityRecord record) => MatchesDoubleValue(record.MinWidth, Double);
            public bool MatchesCategory(RecordCopier.SecurityRecord record) => MatchesTrimmedValue(record.Title, Text);
            public bool MatchesMarket(RecordCopier.SecurityRecord record) => MatchesTrimmedValue(record.Format, Text);
            public bool MatchesSector(RecordCopier.SecurityRecord record) => MatchesTrimmedValue(record.Tag, Text);
            public bool MatchesCurrency(RecordCopier.SecurityRecord record) => MatchesTrimmedValue(record.Description, Text);
            public bool MatchesTick(RecordCopier.SecurityRecord record) => MatchesIntValue(record.Depth, Int);
            public bool MatchesUseBidAsk(RecordCopier.SecurityRecord record) => MatchesBoolValue(record.IsLocked, Bool);
            public bool MatchesOwner(RecordCopier.SecurityRecord record) => MatchesFilterList(record.Owner, Text);
            public bool MatchesCategoryId(RecordCopier.SecurityRecord record) => MatchesIntValue(record.Id, Int);
            public bool MatchesMarketId(RecordCopier.SecurityRecord record) => MatchesIntValue(record.Precision, Int);
            public bool MatchesSectorId(RecordCopier.SecurityRecord record) => MatchesIntValue(record.Offset, Int);
            public bool MatchesCurrencyId(RecordCopier.SecurityRecord record) => MatchesIntValue(record.Width, Int);
            public bool MatchesTickId(RecordCopier.SecurityRecord record) => MatchesIntValue(record.Limit, Int);
            public bool MatchesTotalReturn(RecordCopier.SecurityRecord record) => MatchesBoolValue(record.IsReadOnly, Bool);
        }

        /// <summary>
        /// The sort keys of ApplyColumnSorting: for each column the same field four times (first
        /// and next key, ascending and descending); GetToolTip5 is the name, the key when no
        /// column sorts.
        /// </summary>
        private sealed class HandlerCache
        {
            public static readonly HandlerCache Instance = new HandlerCache();

            public string GetToolTip1(RecordCopier.SecurityRecord record) => record.Label;
            public string GetToolTip2(RecordCopier.SecurityRecord record) => record.Label;
            public string GetToolTip3(RecordCopier.SecurityRecord record) => record.Label;
            public string GetToolTip4(RecordCopier.SecurityRecord record) => record.Label;
            public string GetFilterText1(RecordCopier.SecurityRecord record) => record.Prefix;
            public string GetFilterText2(RecordCopier.SecurityRecord record) => record.Prefix;
            public string GetFilterText3(RecordCopier.SecurityRecord record) => record.Prefix;
            public string GetFilterText4(RecordCopier.SecurityRecord record) => record.Prefix;
            public DateTime? GetDate1(RecordCopier.SecurityRecord record) => record.LastUpdated;
            public DateTime? GetDate2(RecordCopier.SecurityRecord record) => record.LastUpdated;
            public DateTime? GetDate3(RecordCopier.SecurityRecord record) => record.LastUpdated;
            public DateTime? GetDate4(RecordCopier.SecurityRecord record) => record.LastUpdated;
            public double GetWeight1(RecordCopier.SecurityRecord record) => record.MaxWidth;
            public double GetWeight2(RecordCopier.SecurityRecord record) => record.MaxWidth;
            public double GetWeight3(RecordCopier.SecurityRecord record) => record.MaxWidth;
            public double GetWeight4(RecordCopier.SecurityRecord record) => record.MaxWidth;
            public double GetRatio1(RecordCopier.SecurityRecord record) => record.MinWidth;
            public double GetRatio2(RecordCopier.SecurityRecord record) => record.MinWidth;
            public double GetRatio3(RecordCopier.SecurityRecord record) => record.MinWidth;
            public double GetRatio4(RecordCopier.SecurityRecord record) => record.MinWidth;
            public string GetDisplayText1(RecordCopier.SecurityRecord record) => record.Title;
            public string GetDisplayText2(RecordCopier.SecurityRecord record) => record.Title;
            public string GetDisplayText3(RecordCopier.SecurityRecord record) => record.Title;
            public string GetDisplayText4(RecordCopier.SecurityRecord record) => record.Title;
            public string GetGroupText1(RecordCopier.SecurityRecord record) => record.Format;
            public string GetGroupText2(RecordCopier.SecurityRecord record) => record.Format;
            public string GetGroupText3(RecordCopier.SecurityRecord record) => record.Format;
            public string GetGroupText4(RecordCopier.SecurityRecord record) => record.Format;
            public string GetFormatText1(RecordCopier.SecurityRecord record) => record.Tag;
            public string GetFormatText2(RecordCopier.SecurityRecord record) => record.Tag;
            public string GetFormatText3(RecordCopier.SecurityRecord record) => record.Tag;
            public string GetFormatText4(RecordCopier.SecurityRecord record) => record.Tag;
            public string GetSortText1(RecordCopier.SecurityRecord record) => record.Description;
            public string GetSortText2(RecordCopier.SecurityRecord record) => record.Description;
            public string GetSortText3(RecordCopier.SecurityRecord record) => record.Description;
            public string GetSortText4(RecordCopier.SecurityRecord record) => record.Description;
            public int GetSummaryText1(RecordCopier.SecurityRecord record) => record.Depth;
            public int GetSummaryText2(RecordCopier.SecurityRecord record) => record.Depth;
            public int GetSummaryText3(RecordCopier.SecurityRecord record) => record.Depth;
            public int GetSummaryText4(RecordCopier.SecurityRecord record) => record.Depth;
            public bool GetFlag1(RecordCopier.SecurityRecord record) => record.IsLocked;
            public bool GetFlag2(RecordCopier.SecurityRecord record) => record.IsLocked;
            public bool GetFlag3(RecordCopier.SecurityRecord record) => record.IsLocked;
            public bool GetFlag4(RecordCopier.SecurityRecord record) => record.IsLocked;
            public string GetLevel1(RecordCopier.SecurityRecord record) => record.Owner;
            public string GetLevel2(RecordCopier.SecurityRecord record) => record.Owner;
            public string GetLevel3(RecordCopier.SecurityRecord record) => record.Owner;
            public string GetLevel4(RecordCopier.SecurityRecord record) => record.Owner;
            public int GetPosition1(RecordCopier.SecurityRecord record) => record.Id;
            public int GetPosition2(RecordCopier.SecurityRecord record) => record.Id;
            public int GetPosition3(RecordCopier.SecurityRecord record) => record.Id;
            public int GetPosition4(RecordCopier.SecurityRecord record) => record.Id;
            public int GetCount1(RecordCopier.SecurityRecord record) => record.Precision;
            public int GetCount2(RecordCopier.SecurityRecord record) => record.Precision;
            public int GetCount3(RecordCopier.SecurityRecord record) => record.Precision;
            public int GetCount4(RecordCopier.SecurityRecord record) => record.Precision;
            public int GetRank1(RecordCopier.SecurityRecord record) => record.Offset;
            public int GetRank2(RecordCopier.SecurityRecord record) => record.Offset;
            public int GetRank3(RecordCopier.SecurityRecord record) => record.Offset;
            public int GetRank4(RecordCopier.SecurityRecord record) => record.Offset;
            public int GetIndex1(RecordCopier.SecurityRecord record) => record.Width;
            public int GetIndex2(RecordCopier.SecurityRecord record) => record.Width;
            public int GetIndex3(RecordCopier.SecurityRecord record) => record.Width;
            public int GetIndex4(RecordCopier.SecurityRecord record) => record.Width;
            public int GetOrder1(RecordCopier.SecurityRecord record) => record.Limit;
            public int GetOrder2(RecordCopier.SecurityRecord record) => record.Limit;
            public int GetOrder3(RecordCopier.SecurityRecord record) => record.Limit;
            public int GetOrder4(RecordCopier.SecurityRecord record) => record.Limit;
            public bool GetActive1(RecordCopier.SecurityRecord record) => record.IsReadOnly;
            public bool GetActive2(RecordCopier.SecurityRecord record) => record.IsReadOnly;
            public bool GetActive3(RecordCopier.SecurityRecord record) => record.IsReadOnly;
            public bool GetActive4(RecordCopier.SecurityRecord record) => record.IsReadOnly;
            public string GetToolTip5(RecordCopier.SecurityRecord record) => record.Label;
        }
    }
}
