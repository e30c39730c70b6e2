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
    }
}
