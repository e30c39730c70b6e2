// Obfuscator proxies and members the feed and its order panel call, written from their calls in the classes the calls
// name; where a proxy selects by its keys, the selector is (keyA XOR keyB) minus the base, as in the built proxies;
// other trailing char/int arguments are obfuscation and are ignored.
using System;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;

namespace AccountsDetails
{
    internal sealed partial class SymbolSelectionForm
    {
        /// <summary>
        /// (keyA XOR keyB) minus 68: 0 whether the user is an administrator (the symbol grid's owner filter box is shown
        /// and checked for one, as in 067's symbol grid), 1 whether the user ticked "don't show again" in the last task
        /// dialog (the feed's order warning, OblaRel.SendPreparedOrder.cs); else false.
        /// </summary>
        internal static bool ShouldSkipPrompt(int keyA, int keyB)
        {
            switch ((keyA ^ keyB) - 68)
            {
                case 0:
                    return calneVo.UserInfo.Admin;
                case 1:
                    return beeUI.beeDialogs.DontShowAgain;
                default:
                    return false;
            }
        }
    }

    internal sealed partial class NamedEntry
    {
        internal static void AddCheckedChanged<T0, T1>(T1 checkBox, T0 handler, char keyA, int keyB) where T0 : Delegate where T1 : CheckBoxX
        {
            checkBox.CheckedChanged += handler as EventHandler;
        }

        /// <summary>
        /// (keyA XOR keyB) minus 22: 0 whether Enter moves to the next row (the symbol grid, as 069's twin), 1 whether
        /// the tree buttons show (the account window's "group by underlying" box, as 086's twin); else nothing.
        /// </summary>
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, char keyA, int keyB) where T0 : GridPanel
        {
            switch ((keyA ^ keyB) - 22)
            {
                case 0:
                    panel.EnterKeySelectsNextRow = value;
                    break;
                case 1:
                    panel.ShowTreeButtons = value;
                    break;
            }
        }

        internal static GridContainer GetGridContainer<T0>(T0 e, int keyA, char keyB) where T0 : GridRowEventArgs
        {
            return e.GridRow;
        }

        // The grid's active cell (SymbolSelectionForm.SelectMatchingRow), as 086's symbol selection form does.
        internal static GridCell GetGridCell<T0, T1, T2>(T2 grid, T1 row, T0 column, char keyA, int keyB) where T1 : GridRow where T2 : beeUI.beeSuperGrid
        {
            return grid.GetCell(row, column);
        }
    }

    internal sealed partial class ProgressForm
    {
        // The cells' default font (the symbol grid takes the control's font, as 069's twin).
        internal static void SetDefaultFont<T0, T1>(T1 panel, T0 font, int keyA, char keyB) where T0 : class where T1 : GridPanel
        {
            panel.DefaultVisualStyles.CellStyles.Default.Font = font as Font;
        }
    }

    internal sealed partial class SymbolSelectionControl
    {
        /// <summary>
        /// (keyA XOR keyB) minus 16: 0 whether the row index shows, 1 whether filtering is on (the symbol grid's setup,
        /// as 069's twin); else nothing.
        /// </summary>
        internal static void SetGridPanelFlags<T0>(T0 panel, bool value, char keyA, char keyB) where T0 : GridPanel
        {
            switch ((keyA ^ keyB) - 16)
            {
                case 0:
                    panel.ShowRowGridIndex = value;
                    break;
                case 1:
                    panel.EnableFiltering = value;
                    break;
            }
        }
    }

    internal sealed partial class StrategyParametersForm
    {
        // The account window's category filter (SetFilterCategory), as 086's symbol selection form does.
        internal static int SearchGroupIndex<T0, T1, T2>(T2 grid, T1 rows, int category, T0 column, bool caseSensitive, int keyA, int keyB) where T1 : GridItemsCollection where T2 : beeUI.beeSuperGrid
        {
            return grid.SearchForGroup(rows, category, column as Enum, caseSensitive);
        }
    }

    internal sealed partial class ChartOrderPanel
    {
        internal static bool HasGridOptions<T0>(T0 row, int keyA, int keyB) where T0 : GridRowExt
        {
            return UnderlyingGrid.HasOptions(row);
        }
    }

    internal sealed partial class AccountTabsControl
    {
        // Named only as decoder keys (typeof) by the account import (FileImporter.4/.9).
        internal sealed class Ⴀ
        {
        }

        internal sealed class EmbeddedAssemblyHost
        {
        }
    }

    internal sealed partial class ChartMarketOrderPanel
    {
        // On a forced reload the symbol cache reads the shared data (markets, categories, currencies) again (SymbolCache.cs).
        internal static void ReadConnectionData(MySql.Data.MySqlClient.MySqlConnection connection)
        {
            Connection.ReadSharedData(connection);
        }

        // The symbol's open-interest database file (the account import's option chain, FileImporter.8), as 077 names it.
        internal static string GetSymbolName(SymbolSelection symbol, char keyA, int keyB)
        {
            return OpenInterest.OpenInterestDB.GetDbFileName(symbol);
        }
    }

    internal sealed partial class ProgressForm
    {
        // The day's options table of the symbol's open-interest database (FileImporter.8), as 077 creates it.
        internal static bool CreateOptionsTable(System.Data.SQLite.SQLiteConnection connection, DateTime date, ref string tableName, int keyA, int keyB)
        {
            return OpenInterest.OpenInterestDB.CreateDailyOptionsTable(connection, date, out tableName);
        }
    }

    internal sealed partial class LoginPanel
    {
        internal static void SetActiveGridCell<T0, T1>(T0 panel, T1 cell, int keyA, int keyB) where T0 : GridPanel where T1 : GridCell
        {
            panel.SetActiveCell(cell);
        }
    }
}

namespace AccountsDetails
{
    // The symbol grid (SymbolGridPanel.LoadSymbols) loads the feed's preloaded symbols under this name: the name the
    // account window reads the same preload under (SymbolSelectionForm.ReadPreloadedSecurities), a hidden text.
    internal static class SymbolFilter
    {
        internal static string ALL => ComponentHelpers.ResolveCachedString(1714043277, 2, null);
    }
}

namespace DataImport
{
    internal sealed partial class SettingsHelper
    {
        // The order panel (ChartOrderPanel) names it only as a decoder key; its body (owner, flag, ApplyMultiSelect)
        // stands as a private class in the left-out READ.cs.
        internal sealed class MultiSelectSetter
        {
        }
    }
}

namespace OblaRel
{
    internal sealed partial class frmMIFID2
    {
        /// <summary>
        /// The Zenvirel order parameters' ids: (keyA XOR keyB) minus 42: 0 the bond account, 1 the dossier, 2 the
        /// derivative account (the order editor restores its bond account, dossier and derivative account lists by
        /// them, StrategyParametersForm; the feed's order send looks the bond account up by the first); else null.
        /// </summary>
        internal static string GetParameterReference<T0>(T0 parameters, char keyA, int keyB) where T0 : BrokerOrderParameters
        {
            switch ((keyA ^ keyB) - 42)
            {
                case 0:
                    return parameters.ZenvirelBondAccountID;
                case 1:
                    return parameters.ZenvirelDossierID;
                case 2:
                    return parameters.ZenvirelDerivateAccountID;
                default:
                    return null;
            }
        }

        // The account window's grid (SymbolSelectionForm.LoadGrid) filled from the feed's preloaded securities.
        internal static void ReadSecuritiesFromPreloadedSecurities<T0, T1>(T1 panel, T0 datafeedName, int keyA, int keyB) where T0 : class where T1 : GridPanel
        {
            UnderlyingGrid.ReadSecuritiesFromPreloadedSecurities(panel, datafeedName as string);
        }
    }
}

namespace OblaRel.Properties
{
    internal static partial class Resources
    {
        // Called once from SymbolGridPanel's static constructor; what it set up is not in the source: does nothing.
        internal static void Initialize()
        {
        }

        // The symbol grid is read-only (SymbolGridPanel's setup, as 069's twin).
        internal static void SetContainerOption<T0>(T0 container, bool value, int keyA, int keyB) where T0 : GridContainer
        {
            container.ReadOnly = value;
        }

        // A double-clicked row is selected (SymbolGridPanel.OnRowDoubleClick).
        internal static void SetRowSelected<T0>(T0 container, bool value, int keyA, int keyB) where T0 : GridContainer
        {
            container.IsSelected = value;
        }

        // An option's expiry and the open-interest reference date as the open-interest database stores dates: Unix
        // milliseconds (077's OpenInterestDB; the account import, FileImporter.8/.12).
        internal static long ToDateValue(DateTime date, int keyA, int keyB)
        {
            return (long)calneVo.Extensions.GetUnixTimestampMillis(date);
        }

        // The startup assembly's file path, whose folder holds the account link's tool (SymbolGridPanel.OpenAccountLink).
        internal static string GetLocation<T0>(T0 assembly, char keyA, char keyB) where T0 : System.Reflection.Assembly
        {
            return assembly.Location;
        }
    }
}
