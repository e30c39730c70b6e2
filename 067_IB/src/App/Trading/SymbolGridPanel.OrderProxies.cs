/*
 * Thin static accessors that each read or write one value on an IB API, data-feed, database or
 * DotNetBar object, or read a static setting or folder path. Most take the target object as a
 * generic parameter constrained to its type and return the member directly. The only branching is
 * in the commission-currency lookup and in the tab creation. The methods share no state and need
 * no call order.
 */
using System.Data.Common;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace App.Trading
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        [SecuritySafeCritical]
        internal static bool IsCacheFileNameConversionEnabled(short b, short c)
        {
            return beeSettings.IB.ConvertCacheFileNames;
        }

        [SecuritySafeCritical]
        internal static int GetPriceMagnifier<T0>(T0 b, short c, short e)
            where T0 : IBApi.ContractDetails
        {
            return b.PriceMagnifier;
        }

        [SecuritySafeCritical]
        internal static System.Guid GetOrderId<T0>(T0 b, char c, short e)
            where T0 : DataFeed.RealMarketOrder
        {
            return b.ID;
        }

        [SecuritySafeCritical]
        internal static string GetOrderIdText<T0>(T0 b, short c, int e)
            where T0 : DataFeed.SingleRealMarketOrder
        {
            return b.OrderID;
        }

        [SecuritySafeCritical]
        internal static bool GetHasBrackets<T0>(T0 b, char c, int e)
            where T0 : DataFeed.OrderRequest
        {
            return b.HasBrackets;
        }

        [SecuritySafeCritical]
        internal static void SetWhatIf<T0>(T0 b, bool c, short e, short f)
            where T0 : IBApi.Order
        {
            // When WhatIf is true on an IB API order, the order is checked for margin and
            // commission and comes back as an OrderState preview rather than being placed.
            b.WhatIf = c;
        }

        [SecuritySafeCritical]
        internal static string GetCommissionCurrency<T0>(T0 b, int c, int e)
            where T0 : IBApi.OrderState
        {
            // The selector is the XOR of e and c, minus 101. For example, c = 100 and e = 1 gives
            // 101 and then 0, which returns the commission currency. c = 102 and e = 0 gives 1,
            // which returns the initial margin change. Any other result returns null.
            switch ((e ^ c) - 101)
            {
                case 0:
                    return b.CommissionAndFeesCurrency;
                case 1:
                    return b.InitMarginChange;
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static void SetAskSize<T0>(T0 b, double c, char e, int f)
            where T0 : DataFeed.Tick
        {
            b.AskSize = c;
        }

        [SecuritySafeCritical]
        internal static double GetStrike<T0>(T0 b, short c, char e)
            where T0 : IBApi.Contract
        {
            return b.Strike;
        }

        [SecuritySafeCritical]
        internal static int GetChartPeriodicity<T0>(T0 b, int c, char e)
            where T0 : DataFeed.ChartSelection
        {
            return b.GetPeriodicity();
        }

        [SecuritySafeCritical]
        internal static void ClearParameters<T0>(T0 b, int c, int e)
            where T0 : DbParameterCollection
        {
            b.Clear();
        }

        [SecuritySafeCritical]
        internal static SuperTabMenuBox GetMenuBox<T0>(T0 b, short c, int e)
            where T0 : SuperTabControlBox
        {
            return b.MenuBox;
        }

        [SecuritySafeCritical]
        internal static string GetDocumentsFolderName(short b, int c)
        {
            return calneVo.UserFolders.Documents;
        }

        [SecuritySafeCritical]
        internal static void SetDateTimeFormat<T0>(T0 b, eDateTimePickerFormat c, short e, char f)
            where T0 : DateTimeInput
        {
            b.Format = c;
        }

        [SecuritySafeCritical]
        internal static SuperTabItem CreateTabItem<T0, T1>(T1 b, T0 c, char e, char f)
            where T0 : class
            where T1 : SuperTabControl
        {
            // A c that is not a string reaches CreateTab as null, because of the as-cast.
            BaseItem i = b.CreateTab(c as string);

            // Null comes back if the created item is not a SuperTabItem.
            return i as SuperTabItem;
        }
    }
}
