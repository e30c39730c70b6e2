using System;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Controls
{
    public partial class CtlSimpleChain
    {
        internal static void SetCellValue<T0, T1>(T1 cell, T0 value, int key, int salt) where T1 : GridCell
        {
            cell.Value = value;
        }

        internal static bool AreDatesEqual(DateTime first, DateTime second, int key, int salt)
        {
            return first == second;
        }

        internal static void AssignElementTag<T0, T1>(T1 element, T0 tag, int key, int salt) where T1 : GridElement
        {
            element.Tag = tag;
        }

        // Texts of the resource table, which is not in the source: no text.
        internal static string Message_FinalizeChainRealMarketRequestDynamicHelp { get { return ""; } }
        internal static string Message_FinalizeChainRealMarketRequestHelp { get { return ""; } }
        internal static string Message_FinalizeChainRealMarketRequestIfYouSelectContinueIHelp { get { return ""; } }
    
        // The XOR of the keys picks the check, as in its sibling IsControlReady. Where two stand together
        // (ctlChain.Filters/.RowProcessing/.RealTime) 28 always comes first and 26 second: the usual IsDisposed || Disposing
        // guard before cross-thread work. 27 (the wait panel) and 29 are not known: they give false.
        internal static bool IsControlActive<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            switch (key1 ^ key2)
            {
            case 28:
                return control.IsDisposed;
            case 26:
                return control.Disposing;
            default:
                return false;
            }
        }

        // The XOR of the keys picks the flag: 88 where expired underlyings and options are skipped (frmWhatIfPlanner,
        // ctlWhatIf.OptionCalculation/.Finalizing/.VolatilitySurfaces/.DetachedChain), the security's IsExpired; 89 at ctlChain's Last columns, whose Bid and Ask columns
        // pass the BidExpired/AskExpired of the same security in its place: LastExpired.
        internal static bool IsSecurityExpired<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            switch (key1 ^ key2)
            {
            case 88:
                return security.IsExpired;
            case 89:
                return security.LastExpired;
            default:
                return false;
            }
        }

        // Called without keys (ctlWhatIf.VolatilityFit and ctlWhatIf.cs, which skip expired securities with it).
        internal static bool IsSecurityExpired<T0>(T0 security) where T0 : galdaLio.Security
        {
            return security.IsExpired;
        }

        // The XOR of the keys picks the side: 26 the width and 27 the height, as the two calls in
        // PropertyGridCell (cellWidth, cellHeight) pin it.
        internal static int ComputeRectangleKey(ref System.Drawing.Rectangle rect, int key, char salt)
        {
            switch (key ^ salt)
            {
            case 26:
                return rect.Width;
            case 27:
                return rect.Height;
            default:
                return 0;
            }
        }
}
}
