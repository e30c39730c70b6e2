// Members of CtlTradingClassExpiry.AssemblyResolver.ClassExpiryState (the holder of the open interest by expiry chart,
// OpenInterestChartPart) that its pieces read or write and the holder did not declare, typed from their uses. Names that
// stood for a declared member were pointed at it in the callers instead (the Designer's components and contextMenu, .2's
// OpenInterestDb), and so were names of one thing under two spellings (the constructor's menu items and .2's StrikesItem
// at the Designer's first/middle/last items, as the option pain chart's twin menu shows; .4's IsLinked at RangeChangeEnabled;
// the last update that CtlViewOpenInterest_00 fills under TimeFrame at LastUpdate, which .2 reads; .7's RaiseExpiryChanged
// at VisibleTransformation, which AddAcChangedHandler fills: the view subscribes the same handler there as to the other
// charts' first menu item).
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.OpenInterest.Resources
{
    internal sealed partial class CtlTradingClassExpiry
    {
        internal sealed partial class AssemblyResolver
        {
            internal sealed partial class ClassExpiryState
            {
                internal int SelectedIndex;
                internal DateTime SelectedExpiry;
                internal int HoverIndex;
                internal bool FirstDraw;
                internal StripLine PriceStripLine;
                internal EventHandler VisibleTransformation;
                internal ToolStripMenuItem firstMenuItem;
                internal ToolStripMenuItem middleMenuItem;
                internal ToolStripMenuItem lastMenuItem;
                internal DateTime LastUpdate;
                internal bool RangeChangeEnabled;
                internal bool ShowStripLine;
                internal int StartX;
                // Only read (its colours follow the template when it is set); no piece creates it.
                internal StripLine Marker;
            }
        }
    }
}
