/*
 * Replaces the implied-compare control's Symbol1 with the first symbol returned by a data feed's
 * SelectSymbols call, where the feed is looked up from the current Symbol1. The handler then shows
 * that symbol's name on the label item.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Volatility.Controls.Charts;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed partial class ImpliedCompareSymbolHandler
        {
            public ButtonItem SymbolLabelItem;
            public ButtonItem SymbolButton;
            public MainRibbonForm Parent;

            internal void OnSymbolSelectionRequested(object sender, EventArgs e)
            {
                ctlImpliedCompare impliedCompare = Parent.GetImpliedCompare() as ctlImpliedCompare;
                // The as cast yields null when GetImpliedCompare returns another type, and a
                // disposed or disposing control is left untouched.
                if (impliedCompare == null || impliedCompare.IsDisposed || impliedCompare.Disposing) return;

                IDataFeed dataFeed = StringResources.GetDataFeed(impliedCompare.Symbol1, '\u0093', 142);
                if (dataFeed == null) return;

                List<SymbolSelection> selected = dataFeed.SelectSymbols((SymbolSelectionFlags)2, impliedCompare.Symbol1, (List<int>)null);
                // A null list, an empty list or a null first entry leaves Symbol1 and the label
                // unchanged. When several symbols come back, only the first one is used.
                if (selected == null || selected.Count < 1 || selected[0] == null) return;

                // Symbol1 is updated before the label, so the label only shows a name the control
                // has accepted.
                impliedCompare.Symbol1 = selected[0];
                SymbolLabelItem.Text = selected[0].Name;
                SymbolLabelItem.Refresh();
            }
        }
    }
}
