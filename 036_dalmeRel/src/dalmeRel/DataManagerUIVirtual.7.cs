/*
 * Turns raw grid cell values into display text, based on what the cell's column Tag holds. Columns
 * tagged with a GenericColumnTag are dispatched on their ColumnId to date, price, money, plain
 * numeric or correlation formatting. Other columns are handled as alert flags or as scripted
 * indicator outputs. Each conversion sits in its own try/catch, so a value of the wrong type
 * leaves FormattedValue as the grid supplied it rather than throwing out of the event. Price,
 * money and indicator formatting also read the row's Tag as a WatchlistItem for symbol-specific
 * settings.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Globalization;
using lorreRia;
using beeUI;
using Res = dalmeRel.Properties.Resources;

namespace dalmeRel
{
    /// <summary>
    /// Cell formatting in <see cref="DataManagerUIVirtual"/>
    /// </summary>
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        void FormatCellValue(object e, GridGetCellFormattedValueEventArgs m)
        {
            if (m is null)
            {
                return;
            }

            // A null GridCell also yields a null value here, so the cell is blanked and later code
            // can rely on GridCell being non-null.
            object value = m.GridCell?.Value;

            if (value is null)
            {
                m.FormattedValue = string.Empty;

                return;
            }

            // The `as` cast gives null for any other Tag type, which sends alert and indicator
            // columns to the else branch below.
            GenericColumnTag columnTag = m.GridCell?.GridColumn?.Tag as GenericColumnTag;

            if (columnTag is GenericColumnTag)
            {
                ColumnId column;

                // If columnID cannot be cast to ColumnId, the handler returns and the cell keeps
                // its unformatted value.
                try
                {
                    column = (ColumnId)columnTag.columnID;
                }
                catch
                {
                    return;
                }

                switch (column)
                {
                    case ColumnId.LastUpdateTime:
                        try
                        {
                            DateTime updateTime = (DateTime)value;

                            // DateTime.MinValue and DateTime.MaxValue are shown blank rather than
                            // as real dates.
                            m.FormattedValue = updateTime == DateTime.MinValue || updateTime == DateTime.MaxValue
                                ? string.Empty
                                : updateTime.ToString(frmDataManagerIndicatorParameters2.DecryptString(8, 1661189580, 6));
                        }
                        catch
                        {
                        }

                        break;

                    case ColumnId.LastBarDate:
                        try
                        {
                            DateTime date = (DateTime)value;

                            m.FormattedValue = date == DateTime.MinValue || date == DateTime.MaxValue
                                ? string.Empty
                                : date.ToString(Support.SettingsForm.DecodeString(124039244, 12L, 1));
                        }
                        catch
                        {
                        }

                        break;

                    case ColumnId.Bid:
                    case ColumnId.Ask:
                    case ColumnId.Last:
                        try
                        {
                            // Prices are only rewritten when the value is a number and the row has
                            // a chart selection with a SymbolSelection. In every other case
                            // FormattedValue is left unchanged rather than blanked.
                            double price = Res.ToDoubleValue(value, 230, 224);

                            if (double.IsNaN(price) == false)
                            {
                                WatchlistItem item = m.GridCell?.GridRow?.Tag as WatchlistItem;

                                // The second GetChartSelection call is not covered by the first
                                // null check's result. If it returns null, the resulting exception
                                // is swallowed by the catch below.
                                if ((item is WatchlistItem)
                                    && (frmDataManagerIndicatorParameters2.GetChartSelection(item, 4, 105) != null)
                                    && (frmDataManagerIndicatorParameters2.GetChartSelection(item, 523, 614).SymbolSelection != null))
                                {
                                    m.FormattedValue = Support.ChartSelectionForm.GetPriceHtml(item, price, 941, 'ν');
                                }
                            }
                        }
                        catch
                        {
                        }

                        break;

                    case ColumnId.PositionValue:
                    case ColumnId.OpenProfit:
                    case ColumnId.ClosedProfit:
                    case ColumnId.TotalProfit:
                    case ColumnId.MoneyManagementAmount:
                        try
                        {
                            double amount = Res.ToDoubleValue(value, 871, 865);

                            if (double.IsNaN(amount))
                            {
                                m.FormattedValue = string.Empty;

                                // This break leaves the switch from inside the try, so no currency
                                // formatting runs for NaN amounts.
                                break;
                            }

                            // This decoded format is the default. For a WatchlistItem row it is
                            // replaced by the symbol's currency text, or by null when there is no
                            // symbol selection.
                            string format = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.ButtonResources), 0, 1935497929);

                            // Unlike the other cases, this line does not use null-conditional
                            // access. A missing row therefore ends in the catch, with no formatted
                            // value set.
                            WatchlistItem item = m.GridCell.GridRow.Tag as WatchlistItem;

                            if (item is WatchlistItem)
                            {
                                SymbolSelection symbolSelection = frmDataManagerIndicatorParameters2.GetChartSelection(item, 117, 32)?.SymbolSelection;

                                format = symbolSelection is null ? null : Support.SettingsForm.GetCurrencyText(symbolSelection, 525, 'ə');
                            }

                            // When CheckPathValid returns true for the chosen format, a second
                            // decoded format is used before FormatCurrency is called.
                            if (Resources.frmWatchlistLoadFromPortfolio.CheckPathValid(format, '̠', 882))
                            {
                                format = Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(ColumnKindB), 4, 1935497933);
                            }

                            m.FormattedValue = Support.SettingsForm.FormatCurrency(amount, format, 763, 657);
                        }
                        catch
                        {
                        }

                        break;

                    case ColumnId.Change:
                    case ColumnId.ChangePercent:
                    case ColumnId.Volatility:
                        try
                        {
                            double number = Res.ToDoubleValue(value, 291, 293);

                            if (double.IsNaN(number))
                            {
                                m.FormattedValue = string.Empty;
                            }
                            else
                            {
                                // The invariant culture keeps the decimal separator the same
                                // whatever the user's locale.
                                m.FormattedValue = number.ToString(frmDataManagerIndicatorParameters2.DecryptString(1, 1661189589, 8), CultureInfo.InvariantCulture);
                            }
                        }
                        catch
                        {
                        }

                        break;

                    case ColumnId.Correlation:
                        try
                        {
                            double correlation = calneVo.Extensions.ConvertToDouble(value);

                            if (double.IsNaN(correlation))
                            {
                                m.FormattedValue = string.Empty;
                            }
                            else
                            {
                                m.FormattedValue = correlation.ToString(Resources.DataManager.DecodeString(2, 94397386, 7), CultureInfo.InvariantCulture);
                            }
                        }
                        catch
                        {
                        }

                        break;

                    default:
                        break;
                }
            }
            else
            {
                // Alerts

                object tag = m.GridCell?.GridColumn?.Tag;

                // For alert columns, the cell holds a flag that is mapped to one of two resource
                // texts. A null or non-bool value counts as false.
                if (tag is DataManagerAlert)
                {
                    bool val = false;

                    if (m.GridCell.Value != null)
                    {
                        try
                        {
                            val = (bool)m.GridCell.Value;
                        }
                        catch
                        {
                            val = false;
                        }
                    }

                    m.FormattedValue = val ? Resources.DataManager.GetToolTipText() : Resources.DataManager.GetErrorText();
                }
                else if (m.GridCell.GridColumn.Tag is Tuple<DataManagerScriptedIndicator, int>)
                {
                    // Scripted indicator columns are tagged with a tuple of the indicator and an
                    // int. Their values are formatted with a precision derived from the row's
                    // instrument.
                    try
                    {
                        double dbl = calneVo.Extensions.ConvertToDouble(value);

                        if (double.IsNaN(dbl) == false)
                        {
                            WatchlistItem row = m.GridCell?.GridRow?.Tag as WatchlistItem;

                            if (row is WatchlistItem)
                            {
                                // One more digit than the instrument's DecimalDigits is used. For
                                // example, DecimalDigits 2 gives decimals 3, so "###" is appended
                                // to the decoded prefix, allowing up to three optional digits.
                                int decimals = row.DecimalDigits + 1;

                                string format = Resources.DataManager.DecodeString(6, 94397468, 3) + new string('#', decimals);

                                // The '#' placeholders are optional, so trailing zeros are
                                // dropped. If the row is not a WatchlistItem, the cell keeps its
                                // unformatted value.
                                m.FormattedValue = dbl.ToString(format, CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
