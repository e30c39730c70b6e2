using System;
using System.Threading;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using galdaLio.WhatIf;

namespace IxroLio.Chain.Controls
{
    public partial class ctlQuickComparison
    {
        internal static void DisposeTimer<T0>(Timer timer, int key, int salt)
        {
            timer.Dispose();
        }

        internal static void AddMainUnderlyingHandler(StrategyContext context, StrategyContext.OnMainUnderlyingChangedDelegate handler, int key, int salt)
        {
            context.OnMainUnderlyingChanged += handler;
        }

        internal static GridColumn GetGridColumn<T0>(T0 tag, int key, int salt) where T0 : GenericColumnTag
        {
            return tag.GetColum();
        }

        internal static WhatIfPlanConditions GetPlanConditions<T0>(T0 snapshots, int key, int salt) where T0 : WhatIfPlanItemSnapshots
        {
            return snapshots.Conditions;
        }
    
        internal static Delegate RemoveDelegate<T0, T1>(T0 source, T1 value, int key, int salt) where T0 : Delegate where T1 : Delegate
        {
            return Delegate.Remove(source, value);
        }

        internal static void SetColumnDisplayIndex<T0>(T0 column, int index, int key, int salt) where T0 : GridColumn
        {
            column.DisplayIndex = index;
        }

        internal static void SetRowHeight<T0>(T0 row, int height, char key, int salt) where T0 : GridRow
        {
            row.RowHeight = height;
        }

        internal static int GetSign(double value, int key, char salt)
        {
            return Math.Sign(value);
        }

        internal static System.Drawing.Color InvertColor(System.Drawing.Color color, int key, int salt)
        {
            return System.Drawing.Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        internal static void SetFullRedrawRequired<T0>(T0 control, bool value, char key, int salt) where T0 : IxroLio.UI.AbstractPartControl
        {
            control.FullRedrawRequired = value;
        }

        internal static bool SaveContextToFile<T0, T1>(T0 context, T1 fileName, bool a, bool b, bool c, int key = 0, int salt = 0) where T0 : StrategyContext
        {
            return context.SaveToFile(fileName as string, a, b, c);
        }

        internal static beeTheoreticals.TheoreticalQuotation GetTheoreticalQuote<T0>(T0 option, int key, int salt) where T0 : galdaLio.Options.Option
        {
            return option.TheoreticalQuote;
        }

        internal static string ObjectToString<T0>(T0 value, int key, char salt)
        {
            return value.ToString();
        }

        internal static galdaLio.Options.Option FindOption(StrategyContext context, string symbol, string tradingClass, DataFeed.OptionSeries series, double strike, DateTime expiry, int key, int salt)
        {
            return context.FindOption(symbol, tradingClass, series, strike, expiry);
        }
}
}
