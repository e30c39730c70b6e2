// Static proxy members of SecuritySelectionForm that ctlStrategy
// and its pieces call and no file holds. Each does what its name, arguments and the callers' twins say: the layout adds as
// every designer adds to a TableLayoutPanel (control, column, row); the chain's default filters as 047's
// ctlComparison.SetDefaultFilters, in whose place ctlStrategy calls RefreshChainView3; the wait cursor as the finally
// block that puts Cursors.Default back; the rest are the plain members of the same name.
using System;
using System.Drawing;
using System.Windows.Forms;
using beeTheoreticalsUI.Forms;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Chain.Controls;

namespace StrategyPanels
{
    internal sealed partial class SecuritySelectionForm
    {
        internal static void AddControlToLayout<T0, T1>(T1 controls, T0 control, int column, int row, int key1, int key2) where T0 : Control where T1 : TableLayoutControlCollection
        {
            controls.Add(control, column, row);
        }

        internal static Underlying GetMainUnderlying<T0>(T0 strategy, char key1, int key2) where T0 : StrategyContext
        {
            return strategy.MainUnderlying;
        }

        internal static Point GetDetachedLocation<T0>(T0 comparison, int key1, int key2) where T0 : ctlComparison
        {
            return comparison.DetachedChainLocation;
        }

        internal static Point GetFormLocation<T0>(T0 form, int key1, int key2) where T0 : Form
        {
            return form.Location;
        }

        internal static void SetWhatIf(ctlChain chain, bool value, int key1, int key2)
        {
            chain.WhatIf = value;
        }

        internal static void ResetFilters(ctlChain chain, int key1, int key2)
        {
            chain.SetDefaultFilters();
        }

        internal static string FormatDate<T0>(ref DateTime date, T0 format, int key1, int key2) where T0 : class
        {
            return date.ToString(format as string);
        }

        internal static Cursor GetCursor(int key1, char key2)
        {
            return Cursors.WaitCursor;
        }

        internal static void SetStrategy(frmVolatilitySurface form, StrategyContext strategy, int key1, char key2)
        {
            form.Strategy = strategy;
        }

        // The underlying of the symbol on the feed, made as ctlStrategy's own CreateUnderlying makes it
        // (StrategyContext.CreateUnderlying).
        internal static Underlying CreateUnderlying(IDataFeed dataFeed, SymbolSelection symbol, char key1, char key2)
        {
            return StrategyContext.CreateUnderlying(dataFeed, symbol);
        }

        // The price as the symbol writes it in HTML (its digits), the text the order notification shows.
        internal static string GetPriceHtml(SymbolSelection symbol, double price, int key1, char key2)
        {
            return symbol.GetHTMLPriceString(price);
        }
    }
}
