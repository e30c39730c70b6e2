using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


#if SQLITE
using System.Data.SQLite;
#endif


namespace App.GridEditing
{
    internal static class AppSettings
    {
        public enum FixedCategories { Stock = 1, Future, Index, Option, OptionOnFuture, ForexFuture, Bond, BondFuture, CurrencyFuture, ETF, ETFIndexHedge=12, CommodityFuture = 15 };
        public enum SymbolTypeEnum { SECURITY = 0, FUTURE = 1, OPTION = 2 };
        public static FixedCategories[] FixedCategoriesList = new FixedCategories[] { FixedCategories.Option, FixedCategories.OptionOnFuture };

        public static MySqlConnection ConnectionPrimary = null;
        public static MySqlConnection ConnectionSecondary = null;
        public static bool UseDefaults = true;
        public static bool IsInitialized = false;

        public static string[] ExcludedSymbols = null;

        public static bool ConfirmDialogAccepted()
        {
            if (DataFeedWizardForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(SymbolManager2.Resources.Forms.Common.ResourceText49(),
                SymbolManager2.Resources.Forms.Common.ResourceText47(),
                  new string[] { SymbolManager2.Resources.Forms.Common.ResourceText50(), SymbolManager2.Resources.Forms.Common.ResourceText48() },
                  null, SymbolManager2.DataManagerExt.ResolveText(7, 12, null, 62028508), SymbolManager2.DataManagerExt.ResolveText(6, 7, null, 62028509), false, SymbolManager2.DataManagerExt.ResolveText(6, 15, null, 62028509), 'ƻ', 430) == 100 )
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
