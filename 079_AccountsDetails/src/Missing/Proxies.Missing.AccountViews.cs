// Obfuscator proxies the feed class, its account views and the import call, written from their calls in the
// classes the calls name, each doing what its name and arguments say (the same-shaped proxies of 067/068/078
// show the targets); the trailing char/int arguments are obfuscation and are ignored.
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using elbeRen;
using XRemoting.Data;

namespace AccountsDetails
{
    internal sealed partial class StrategyParametersForm
    {
        // A message field's name (the feed's portfolio and position readers, OblaRel.MessageRouting.cs/OblaRel.PositionMessages.cs).
        internal static string GetFieldName(Field field, int keyA, int keyB)
        {
            return field.Label;
        }
    }

    internal sealed partial class ProgressForm
    {
        internal static RealMarketOrder GetRealMarketOrder(Guid id, int keyA, char keyB)
        {
            return RealMarketOrder.GetByID(id);
        }
    }

    internal sealed partial class SymbolSelectionControl
    {
        internal static string ReadStringField<T0>(T0 reader, int column, char keyA, int keyB) where T0 : DbDataReader
        {
            return reader.GetString(column);
        }
    }

    internal sealed partial class StrategyParametersForm
    {
        internal static void SetCancelFlag<T0>(T0 e, bool cancel, char keyA, char keyB) where T0 : CancelEventArgs
        {
            e.Cancel = cancel;
        }

        internal static void SetGradientAngle<T0>(T0 style, int angle, int keyA, char keyB) where T0 : ItemStyle
        {
            style.GradientAngle = angle;
        }
    }

    internal sealed partial class BalanceGridControl
    {
        internal static void SetFilterPopupCancel<T0>(T0 e, bool cancel, char keyA, int keyB) where T0 : CancelEventArgs
        {
            e.Cancel = cancel;
        }

        internal static void SetCalcEnabled<T0>(T0 calc, bool enabled, int keyA, int keyB) where T0 : OptionCalc
        {
            calc.CalcEnabled = enabled;
        }
    }

    internal sealed partial class SymbolSelectionControl
    {
        internal static void SetFilterPopupCancel<T0>(T0 e, bool cancel, int keyA, int keyB) where T0 : CancelEventArgs
        {
            e.Cancel = cancel;
        }

        internal static void FormatGridCellValue<T0>(T0 e, int keyA, int keyB) where T0 : GridGetCellFormattedValueEventArgs
        {
            SymbolManagerConnector.UnderlyingGrid.GetCellFormattedValue(e);
        }
    }

    internal sealed partial class ComponentHelpers
    {
        internal static void SetGridFont<T0, T1>(T1 grid, T0 font, char keyA, char keyB) where T0 : class where T1 : SuperGridControl
        {
            grid.Font = font as Font;
        }
    }

    internal sealed partial class LoginPanel
    {
        internal static bool ReadThreadSafeBool<T0>(T0 flag, int keyA, int keyB) where T0 : calneVo.ThreadSafeBool
        {
            return flag.Value;
        }

        internal static bool IsValidPriceValue(double value, int keyA, char keyB)
        {
            return calneVo.Extensions.IsValidPrice(value);
        }

        internal static bool TryParseDateExact<T0, T1, T2>(T0 text, T1 format, T2 provider, DateTimeStyles styles, ref DateTime result, int keyA, short keyB) where T0 : class where T1 : class where T2 : IFormatProvider
        {
            return DateTime.TryParseExact(text as string, format as string, provider, styles, out result);
        }
    }

    internal sealed partial class ChartMarketOrderPanel
    {
        internal static bool TestAndSetFlag<T0>(T0 flag, bool expected, bool newValue, int keyA, int keyB) where T0 : calneVo.ThreadSafeBool
        {
            return flag.TestAndSet(expected, newValue);
        }

        internal static void SetAnalysisDate<T0>(T0 calc, DateTime analysisDate, int keyA, char keyB) where T0 : OptionCalc
        {
            calc.AnalysisDate = analysisDate;
        }

        internal static void SetRequestTime<T0>(T0 order, DateTime requestTime, int keyA, int keyB) where T0 : RealMarketOrder
        {
            order.RequestDateTime = requestTime;
        }
    }

    internal sealed partial class ProgressForm
    {
        /// <summary>
        /// (keyA XOR keyB) - 124: 0 the dates differ (the volume bars' day change, OblaRel.History.cs), 1 first
        /// earlier than second (the import's expired rows, FileImporter.OptionChainLoading.cs/FileImporter.PriceWorkers.cs).
        /// </summary>
        internal static bool CompareDateTimes(DateTime first, DateTime second, char keyA, int keyB)
        {
            if ((keyA ^ keyB) - 124 == 0)
                return first != second;
            return first < second;
        }
    }

    internal sealed partial class FeedHelpers
    {
        internal static void InvokeDelayed(int delay, Action action, int keyA, char keyB)
        {
            calneVo.DelayedActions.AddAction(delay, action);
        }
    }

    internal sealed partial class BalanceGridControl
    {
        internal static Color GetThemeColor(int keyA, int keyB)
        {
            return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
        }

        internal static Color PickStateColor(int keyA, char keyB)
        {
            return SystemColors.Control;
        }
    }

    internal sealed partial class StrategyParametersForm
    {
        internal static Color ResolveColor(int keyA, int keyB)
        {
            return Color.Empty;
        }
    }

    internal sealed partial class SymbolSelectionForm
    {
        /// <summary>
        /// (keyA XOR keyB) 3: the style's back colour (the panel background), else its text colour.
        /// </summary>
        internal static ColorEx GetItemStyleColor<T0>(T0 style, int keyA, char keyB) where T0 : ItemStyle
        {
            return ((keyA ^ keyB) == 3) ? style.BackColor : style.ForeColor;
        }
    }

    internal sealed partial class NamedEntry
    {
        internal static ColorEx GetBorderColor<T0>(T0 style, int keyA, int keyB) where T0 : ItemStyle
        {
            return style.BorderColor;
        }

        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, char keyA, int keyB) where T0 : GridPanel
        {
            return panel.GroupByRow;
        }

        internal static double GetDelta<T0>(T0 calc, int keyA, int keyB) where T0 : OptionCalc
        {
            return calc.Delta;
        }

        internal static void SetLoginBag<T0, T1>(T1 bag, T0 userName, int keyA, char keyB) where T0 : class where T1 : LoginBag
        {
            bag.UserName = userName as string;
        }
    }

    internal sealed partial class ProgressForm
    {
        internal static void SetAlignment<T0>(T0 style, StringAlignment alignment, int keyA, int keyB) where T0 : ItemStyle
        {
            style.Alignment = alignment;
        }
    }

    internal sealed partial class ProgressForm
    {
        /// <summary>
        /// (keyA XOR keyB) 125: the window shows only options (SymbolSelectionFlags.OnlyOptions), else only
        /// custom symbols (OnlyCustom); the feed's symbol window (OblaRel.Symbols.cs).
        /// </summary>
        internal static void ApplySymbolFilter<T0>(T0 window, bool value, int keyA, int keyB) where T0 : SymbolSelectionWindow
        {
            if ((keyA ^ keyB) == 125)
                window.ShowOnlyOptions = value;
            else
                window.ShowOnlyCustom = value;
        }
    }

    internal sealed partial class BalanceGridControl
    {
        internal static void SetShowOnlyPredefined<T0>(T0 window, bool value, char keyA, int keyB) where T0 : SymbolSelectionWindow
        {
            window.ShowOnlyPredefined = value;
        }
    }

    internal sealed partial class LoginPanel
    {
        internal static void ConfigureDoubleInput(beeUI.beeDoubleInput input, double value, char keyA, char keyB)
        {
            input.Value = value;
        }

        internal static System.Data.SQLite.SQLiteParameter CreateTradingClassParameter<T0>(T0 statement, char keyA, int keyB) where T0 : OpenInterest.OpenInterestInsertStatement
        {
            return statement.TradingClass;
        }

        /// <summary>
        /// (keyA XOR keyB) - 98: 0 the series, 1 the ask, else the open interest parameter of the
        /// import's insert (FileImporter.PriceWorkers.cs, in the statement's column order).
        /// </summary>
        internal static System.Data.SQLite.SQLiteParameter CreateQuoteParameter<T0>(T0 statement, char keyA, int keyB) where T0 : OpenInterest.OpenInterestInsertStatement
        {
            switch ((keyA ^ keyB) - 98)
            {
                case 0:
                    return statement.Series;
                case 1:
                    return statement.Ask;
                default:
                    return statement.OpenInterest;
            }
        }
    }

    internal sealed partial class ChartMarketOrderPanel
    {
        internal static bool StringMatches<T0, T1>(T0 first, T1 second, int keyA, int keyB) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }

        /// <summary>
        /// (keyA XOR keyB) - 56: 0 the multiplier, 1 the bid, else the last price parameter of the
        /// import's insert (FileImporter.PriceWorkers.cs, in the statement's column order).
        /// </summary>
        internal static System.Data.SQLite.SQLiteParameter CreateParameter<T0>(T0 statement, int keyA, char keyB) where T0 : OpenInterest.OpenInterestInsertStatement
        {
            switch ((keyA ^ keyB) - 56)
            {
                case 0:
                    return statement.Multiplier;
                case 1:
                    return statement.Bid;
                default:
                    return statement.Last;
            }
        }
    }

    internal sealed partial class BalanceGridControl
    {
        /// <summary>
        /// (keyA XOR keyB) 66: the wait cursor (the grid's reload), else the default cursor.
        /// </summary>
        internal static Cursor GetCursor(int keyA, int keyB)
        {
            return ((keyA ^ keyB) == 66) ? Cursors.WaitCursor : Cursors.Default;
        }
    }

    internal sealed partial class SymbolSelectionControl
    {
        /// <summary>
        /// (keyA XOR keyB) 0: ends the broker session (the feed's logout), else lets the window
        /// repaint before a reload (the symbol panels).
        /// </summary>
        internal static void DoEventsAndLogout(int keyA, int keyB)
        {
            if ((keyA ^ keyB) == 0)
                XRemoting.Session.Logout();
            else
                Application.DoEvents();
        }
    }

    internal sealed partial class StrategyParametersForm
    {
        internal static void SetComboItem(DevComponents.DotNetBar.Controls.ComboBoxEx combo, int value, int keyA, int keyB)
        {
            beeUI.ComboItem.SetComboItem(combo, value);
        }
    }

    internal sealed partial class NamedEntry
    {
        /// <summary>
        /// (keyA XOR keyB) 44: the session is not logged in (the order and edit requests refuse then),
        /// else it is logged in (IsConnected, the login's subscriptions).
        /// </summary>
        internal static bool IsSessionLoggedIn(int keyA, char keyB)
        {
            if ((keyA ^ keyB) == 44)
                return !XRemoting.Session.LoggedIn;
            return XRemoting.Session.LoggedIn;
        }

        /// <summary>
        /// (keyA XOR keyB) - 124: 0 the bar's open, 1 its close, else its volume (the feed's volume and
        /// tick bars, OblaRel.History.cs).
        /// </summary>
        internal static void SetBarValues<T0>(T0 bar, double value, int keyA, char keyB) where T0 : BarInterface
        {
            switch ((keyA ^ keyB) - 124)
            {
                case 0:
                    bar.Open = value;
                    break;
                case 1:
                    bar.Close = value;
                    break;
                default:
                    bar.Volume = value;
                    break;
            }
        }
    }

    internal sealed partial class LoginPanel
    {
        /// <summary>
        /// (keyA XOR keyB) 21: the series' end date, else its start date (the history request, OblaRel.History.cs).
        /// </summary>
        internal static void SetSeriesDates<T0>(T0 parameters, DateTime date, int keyA, char keyB) where T0 : XRemoting.Flow.AdditionalSubscriptionParameters
        {
            if ((keyA ^ keyB) == 21)
                parameters.SeriesEndDate = date;
            else
                parameters.SeriesStartDate = date;
        }
    }

    internal sealed partial class BalanceGridControl
    {
        /// <summary>
        /// (keyA XOR keyB) 23: the combo box stops drawing while its items are refilled, else it draws
        /// again (SymbolSelectionForm's tick size and broker cost boxes).
        /// </summary>
        internal static void ToggleComboBoxUpdate<T0>(T0 combo, char keyA, int keyB) where T0 : ComboBox
        {
            if ((keyA ^ keyB) == 23)
                combo.BeginUpdate();
            else
                combo.EndUpdate();
        }

        internal static void ResetCommand(System.Data.SQLite.SQLiteCommand command, char keyA, int keyB)
        {
            command.Reset();
        }
    }
}

namespace OblaRel
{
    internal sealed partial class frmMIFID2
    {
        /// <summary>
        /// (keyA XOR keyB) 83: the bar's open, else its high (the feed's volume and tick bars, OblaRel.History.cs).
        /// </summary>
        internal static double GetBarValue<T0>(T0 bar, char keyA, int keyB) where T0 : DataFeed.BarInterface
        {
            return ((keyA ^ keyB) == 83) ? bar.Open : bar.High;
        }
    }
}

namespace OblaRel.Properties
{
    internal static partial class Resources
    {
        internal static bool ႳႳ<T0, T1>(T0 first, T1 second, int keyA, int keyB) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }

        internal static void SetSelectedTab<T0, T1>(T1 tabControl, T0 tab, char keyA, char keyB) where T0 : DevComponents.DotNetBar.SuperTabItem where T1 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.SelectedTab = tab;
        }

        internal static void Refresh<T0>(T0 control, int keyA, int keyB) where T0 : System.Windows.Forms.Control
        {
            control.Refresh();
        }

        internal static void SetExpanded<T0>(T0 container, bool expanded, int keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            container.Expanded = expanded;
        }
    }
}
