/*
 * Holds the delegate targets and small predicate objects that the symbol grid panel uses for grid
 * events, column value reads and id filtering. DelegateCache is one shared instance. Its methods
 * forward SuperGrid events (filter popup load, filter help opening, formatted cell values, cell
 * style) to static helpers, start an external program with the user's stored e-mail and password,
 * and read single properties from PreloadedSymbolData. Its static fields have types matching those
 * methods and start out null. IdSetFilter tests ids against either the owning panel's categoryIds
 * or its own AllowedIds list, and CategoryColumnFilter compares a column's filter value with an
 * item's category name. Both filter objects carry public fields that must be assigned before their
 * methods run, since those methods dereference them directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// No method reads or writes instance state, so the single Instance can serve every caller.
        /// The static fields are declared here, but no member of this class assigns them, so each
        /// stays null until outside code sets it.
        /// </summary>
        [Serializable]
        internal sealed class DelegateCache
        {
            /// <summary>
            /// The shared target for delegates built from the methods below. The constructor is
            /// public, so more instances can exist, but they behave the same because no method
            /// touches instance data.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// Same signature as OnFilterPopupLoad. The next three fields line up in order with
            /// OnFilterHelpOpening, OnGetCellFormattedValue and OnGetCellStyle.
            /// </summary>
            public static EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoadHandler;
            public static EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpeningHandler;
            public static EventHandler<GridGetCellFormattedValueEventArgs> GetCellFormattedValueHandler;
            public static EventHandler<GridGetCellStyleEventArgs> GetCellStyleHandler;
            /// <summary>
            /// Matches the plain EventHandler signature of OpenLoginPage, the only method here with
            /// that shape.
            /// </summary>
            public static EventHandler PlainEventHandler;
            /// <summary>
            /// From here on the selector fields follow the order and return types of the readers
            /// below. The first two bool fields line up with HasOptionsFlag and IsRootOwner. After
            /// that, each block of four matches one reader group: ItemTextSelector1 to 4 with
            /// ReadCategoryName1 to 4, then ItemIntSelector1 to 4 with ReadCategoryId1 to 4, and so
            /// on.
            /// </summary>
            public static Func<PreloadedSymbolData, bool> ItemBoolSelector1;
            public static Func<PreloadedSymbolData, bool> ItemBoolSelector2;
            public static Func<PreloadedSymbolData, string> ItemTextSelector1;
            public static Func<PreloadedSymbolData, string> ItemTextSelector2;
            public static Func<PreloadedSymbolData, string> ItemTextSelector3;
            public static Func<PreloadedSymbolData, string> ItemTextSelector4;
            public static Func<PreloadedSymbolData, int> ItemIntSelector1;
            public static Func<PreloadedSymbolData, int> ItemIntSelector2;
            public static Func<PreloadedSymbolData, int> ItemIntSelector3;
            public static Func<PreloadedSymbolData, int> ItemIntSelector4;
            public static Func<PreloadedSymbolData, string> ItemTextSelector5;
            public static Func<PreloadedSymbolData, string> ItemTextSelector6;
            public static Func<PreloadedSymbolData, string> ItemTextSelector7;
            public static Func<PreloadedSymbolData, string> ItemTextSelector8;
            public static Func<PreloadedSymbolData, int> ItemIntSelector5;
            public static Func<PreloadedSymbolData, int> ItemIntSelector6;
            public static Func<PreloadedSymbolData, int> ItemIntSelector7;
            public static Func<PreloadedSymbolData, int> ItemIntSelector8;
            /// <summary>
            /// The only nullable-date fields; they line up with ReadExpiry1 to 4, so a null Expiry
            /// on an item comes through as null rather than a default date.
            /// </summary>
            public static Func<PreloadedSymbolData, DateTime?> ItemDateSelector1;
            public static Func<PreloadedSymbolData, DateTime?> ItemDateSelector2;
            public static Func<PreloadedSymbolData, DateTime?> ItemDateSelector3;
            public static Func<PreloadedSymbolData, DateTime?> ItemDateSelector4;
            public static Func<PreloadedSymbolData, bool> ItemBoolSelector3;
            public static Func<PreloadedSymbolData, bool> ItemBoolSelector4;
            public static Func<PreloadedSymbolData, bool> ItemBoolSelector5;
            public static Func<PreloadedSymbolData, bool> ItemBoolSelector6;
            public static Func<PreloadedSymbolData, string> ItemTextSelector9;
            public static Func<PreloadedSymbolData, string> ItemTextSelector10;
            public static Func<PreloadedSymbolData, string> ItemTextSelector11;
            public static Func<PreloadedSymbolData, string> ItemTextSelector12;
            /// <summary>
            /// Double-valued fields: these four line up with ReadLotSize1 to 4, and
            /// ItemNumberSelector5 to 8 further down line up with ReadPointValue1 to 4.
            /// </summary>
            public static Func<PreloadedSymbolData, double> ItemNumberSelector1;
            public static Func<PreloadedSymbolData, double> ItemNumberSelector2;
            public static Func<PreloadedSymbolData, double> ItemNumberSelector3;
            public static Func<PreloadedSymbolData, double> ItemNumberSelector4;
            public static Func<PreloadedSymbolData, string> ItemTextSelector13;
            public static Func<PreloadedSymbolData, string> ItemTextSelector14;
            public static Func<PreloadedSymbolData, string> ItemTextSelector15;
            public static Func<PreloadedSymbolData, string> ItemTextSelector16;
            public static Func<PreloadedSymbolData, int> ItemIntSelector9;
            public static Func<PreloadedSymbolData, int> ItemIntSelector10;
            public static Func<PreloadedSymbolData, int> ItemIntSelector11;
            public static Func<PreloadedSymbolData, int> ItemIntSelector12;
            public static Func<PreloadedSymbolData, string> ItemTextSelector17;
            public static Func<PreloadedSymbolData, string> ItemTextSelector18;
            public static Func<PreloadedSymbolData, string> ItemTextSelector19;
            public static Func<PreloadedSymbolData, string> ItemTextSelector20;
            public static Func<PreloadedSymbolData, int> ItemIntSelector13;
            public static Func<PreloadedSymbolData, int> ItemIntSelector14;
            public static Func<PreloadedSymbolData, int> ItemIntSelector15;
            public static Func<PreloadedSymbolData, int> ItemIntSelector16;
            public static Func<PreloadedSymbolData, double> ItemNumberSelector5;
            public static Func<PreloadedSymbolData, double> ItemNumberSelector6;
            public static Func<PreloadedSymbolData, double> ItemNumberSelector7;
            public static Func<PreloadedSymbolData, double> ItemNumberSelector8;
            public static Func<PreloadedSymbolData, string> ItemTextSelector21;
            public static Func<PreloadedSymbolData, string> ItemTextSelector22;
            public static Func<PreloadedSymbolData, string> ItemTextSelector23;
            public static Func<PreloadedSymbolData, string> ItemTextSelector24;
            public static Func<PreloadedSymbolData, int> ItemIntSelector17;
            public static Func<PreloadedSymbolData, int> ItemIntSelector18;
            public static Func<PreloadedSymbolData, int> ItemIntSelector19;
            public static Func<PreloadedSymbolData, int> ItemIntSelector20;
            public static Func<PreloadedSymbolData, string> ItemTextSelector25;
            public static Func<PreloadedSymbolData, string> ItemTextSelector26;
            public static Func<PreloadedSymbolData, string> ItemTextSelector27;
            public static Func<PreloadedSymbolData, string> ItemTextSelector28;
            public static Func<PreloadedSymbolData, string> ItemTextSelector29;
            public static Func<PreloadedSymbolData, string> ItemTextSelector30;
            public static Func<PreloadedSymbolData, string> ItemTextSelector31;
            public static Func<PreloadedSymbolData, string> ItemTextSelector32;
            public static Func<PreloadedSymbolData, int> ItemIntSelector21;
            public static Func<PreloadedSymbolData, int> ItemIntSelector22;
            public static Func<PreloadedSymbolData, int> ItemIntSelector23;
            public static Func<PreloadedSymbolData, int> ItemIntSelector24;
            public static Func<PreloadedSymbolData, bool> ItemBoolSelector7;
            public static Func<PreloadedSymbolData, bool> ItemBoolSelector8;
            public static Func<PreloadedSymbolData, bool> ItemBoolSelector9;
            public static Func<PreloadedSymbolData, bool> ItemBoolSelector10;
            /// <summary>
            /// Single trailing text field, matching the lone ReadName5 reader.
            /// </summary>
            public static Func<PreloadedSymbolData, string> ItemTextSelector33;

            public DelegateCache()
            {
            }

            /// <summary>
            /// Passes the event args and the flag true to MarketDataState.SetFilterPopupCancel.
            /// Sender is ignored, so every grid wired to this handler gets the same treatment.
            /// </summary>
            internal void OnFilterPopupLoad(object sender, GridFilterPopupLoadEventArgs e)
            {
                MarketDataState.SetFilterPopupCancel<GridFilterPopupLoadEventArgs>(e, true, 729, 700);
            }

            /// <summary>
            /// Forwards the help-opening args with true to the generic SetCancel helper. As with
            /// the popup handler, sender plays no part.
            /// </summary>
            internal void OnFilterHelpOpening(object sender, GridFilterHelpOpeningEventArgs e)
            {
                IB.FrmDisclaimer.SetCancel<GridFilterHelpOpeningEventArgs>(e, true, 'ȥ', 634);
            }

            /// <summary>
            /// Leaves all formatting to ContractSerializer.FormatGridCell, which gets only the
            /// event args and two fixed characters. Any per-cell decision therefore lives in that
            /// helper; this method keeps no state.
            /// </summary>
            internal void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
            {
                ContractSerializer.FormatGridCell<GridGetCellFormattedValueEventArgs>(e, '=', '\'');
            }

            /// <summary>
            /// Hands cell styling wholly to StyleEventDispatcher.ApplyCellStyle with the event args
            /// and constant arguments, ignoring sender.
            /// </summary>
            internal void OnGetCellStyle(object sender, GridGetCellStyleEventArgs e)
            {
                StyleEventDispatcher.ApplyCellStyle<GridGetCellStyleEventArgs>(e, 832, '̼');
            }

            // Launches the companion login tool next to the executable, passing the stored credentials.
            internal void OpenLoginPage(object sender, EventArgs e)
            {
                // Builds the target path in three steps. It fetches an assembly, passes that
                // assembly's location through ReadTextFile to get the directory, then combines a
                // resolved file name onto that directory.
                Assembly assembly = ResourceLookup.GetAssembly('γ', 'ϐ');
                string directory = HistoricalDataProgressForm.ReadTextFile<string>(ContractEditor.GetAssemblyLocation<Assembly>(assembly, 427, 'ƻ'), 'ˀ', 660);
                string path = HistoricalDataProgressForm.CombinePaths<string, string>(directory, TypeResolver.ResolveString(null, 6, typeof(IB.IBDataFeed.LoginState), 1566538797), 169, 225);
                // When the combined path names no existing file, the method returns quietly, so a
                // missing program gives the user no error or message.
                if (!ResourceBootstrap.FileExists<string>(path, 703, 677))
                {
                    return;
                }
                // Both values are escaped before going into the resolved format string. A null
                // e-mail or password stays null after escaping, and string.Format writes a null
                // argument as an empty string.
                string arguments = string.Format(TypeResolver.ResolveString(null, 3, typeof(RequestDispatcher.MarketDataRequest), 1566538780), (object)EscapeArgument(calneVo.UserInfo.EMail), (object)EscapeArgument(calneVo.UserInfo.Password));
                // Process.Start throws if the file cannot be started. Nothing here catches that,
                // so the exception reaches whatever raised this event.
                Process.Start(path, arguments);
            }

            /// <summary>
            /// Puts a backslash before every double quote: the input ab"c comes back as ab\"c.
            /// Other characters, including existing backslashes, are left as they are, and null
            /// returns null instead of throwing.
            /// </summary>
            private static string EscapeArgument(string value)
            {
                return value == null ? null : value.Replace("\"", "\\\"");
            }

            /// <summary>
            /// Reads the same property as ReadHasOptions1 to 4. Like every reader here, it
            /// dereferences item directly, so item must not be null.
            /// </summary>
            internal bool HasOptionsFlag(PreloadedSymbolData item)
            {
                return item.HasOptions;
            }

            /// <summary>
            /// True only for negative Owner values: -1 gives true, while 0 and any positive owner
            /// give false.
            /// </summary>
            internal bool IsRootOwner(PreloadedSymbolData item)
            {
                return item.Owner < 0;
            }

            /// <summary>
            /// First of four identical CategoryName readers. Each returns the property unchanged,
            /// so a null name comes back as null, and the four can be swapped for one another.
            /// </summary>
            internal string ReadCategoryName1(PreloadedSymbolData item)
            {
                return item.CategoryName;
            }

            internal string ReadCategoryName2(PreloadedSymbolData item)
            {
                return item.CategoryName;
            }

            internal string ReadCategoryName3(PreloadedSymbolData item)
            {
                return item.CategoryName;
            }

            internal string ReadCategoryName4(PreloadedSymbolData item)
            {
                return item.CategoryName;
            }

            /// <summary>
            /// Four identical CategoryID readers, matching ItemIntSelector1 to 4 by position and
            /// type.
            /// </summary>
            internal int ReadCategoryId1(PreloadedSymbolData item)
            {
                return item.CategoryID;
            }

            internal int ReadCategoryId2(PreloadedSymbolData item)
            {
                return item.CategoryID;
            }

            internal int ReadCategoryId3(PreloadedSymbolData item)
            {
                return item.CategoryID;
            }

            internal int ReadCategoryId4(PreloadedSymbolData item)
            {
                return item.CategoryID;
            }

            /// <summary>
            /// Four identical CurrencyName readers, in the positions of ItemTextSelector5 to 8; a
            /// null currency name passes straight through.
            /// </summary>
            internal string ReadCurrencyName1(PreloadedSymbolData item)
            {
                return item.CurrencyName;
            }

            internal string ReadCurrencyName2(PreloadedSymbolData item)
            {
                return item.CurrencyName;
            }

            internal string ReadCurrencyName3(PreloadedSymbolData item)
            {
                return item.CurrencyName;
            }

            internal string ReadCurrencyName4(PreloadedSymbolData item)
            {
                return item.CurrencyName;
            }

            /// <summary>
            /// Four identical CurrencyID readers, lining up with ItemIntSelector5 to 8.
            /// </summary>
            internal int ReadCurrencyId1(PreloadedSymbolData item)
            {
                return item.CurrencyID;
            }

            internal int ReadCurrencyId2(PreloadedSymbolData item)
            {
                return item.CurrencyID;
            }

            internal int ReadCurrencyId3(PreloadedSymbolData item)
            {
                return item.CurrencyID;
            }

            internal int ReadCurrencyId4(PreloadedSymbolData item)
            {
                return item.CurrencyID;
            }

            /// <summary>
            /// Four identical Expiry readers returning DateTime?, the only nullable results in this
            /// class; null is returned as is.
            /// </summary>
            internal DateTime? ReadExpiry1(PreloadedSymbolData item)
            {
                return item.Expiry;
            }

            internal DateTime? ReadExpiry2(PreloadedSymbolData item)
            {
                return item.Expiry;
            }

            internal DateTime? ReadExpiry3(PreloadedSymbolData item)
            {
                return item.Expiry;
            }

            internal DateTime? ReadExpiry4(PreloadedSymbolData item)
            {
                return item.Expiry;
            }

            /// <summary>
            /// Four identical HasOptions readers, lining up with ItemBoolSelector3 to 6 and
            /// returning the same value as HasOptionsFlag.
            /// </summary>
            internal bool ReadHasOptions1(PreloadedSymbolData item)
            {
                return item.HasOptions;
            }

            internal bool ReadHasOptions2(PreloadedSymbolData item)
            {
                return item.HasOptions;
            }

            internal bool ReadHasOptions3(PreloadedSymbolData item)
            {
                return item.HasOptions;
            }

            internal bool ReadHasOptions4(PreloadedSymbolData item)
            {
                return item.HasOptions;
            }

            /// <summary>
            /// Four identical Isin readers, lining up with ItemTextSelector9 to 12; no trimming or
            /// case change is applied.
            /// </summary>
            internal string ReadIsin1(PreloadedSymbolData item)
            {
                return item.Isin;
            }

            internal string ReadIsin2(PreloadedSymbolData item)
            {
                return item.Isin;
            }

            internal string ReadIsin3(PreloadedSymbolData item)
            {
                return item.Isin;
            }

            internal string ReadIsin4(PreloadedSymbolData item)
            {
                return item.Isin;
            }

            /// <summary>
            /// Four identical LotSize readers returning double, lining up with ItemNumberSelector1
            /// to 4.
            /// </summary>
            internal double ReadLotSize1(PreloadedSymbolData item)
            {
                return item.LotSize;
            }

            internal double ReadLotSize2(PreloadedSymbolData item)
            {
                return item.LotSize;
            }

            internal double ReadLotSize3(PreloadedSymbolData item)
            {
                return item.LotSize;
            }

            internal double ReadLotSize4(PreloadedSymbolData item)
            {
                return item.LotSize;
            }

            /// <summary>
            /// Four identical MarketName readers, lining up with ItemTextSelector13 to 16.
            /// </summary>
            internal string ReadMarketName1(PreloadedSymbolData item)
            {
                return item.MarketName;
            }

            internal string ReadMarketName2(PreloadedSymbolData item)
            {
                return item.MarketName;
            }

            internal string ReadMarketName3(PreloadedSymbolData item)
            {
                return item.MarketName;
            }

            internal string ReadMarketName4(PreloadedSymbolData item)
            {
                return item.MarketName;
            }

            /// <summary>
            /// Four identical MarketID readers, lining up with ItemIntSelector9 to 12.
            /// </summary>
            internal int ReadMarketId1(PreloadedSymbolData item)
            {
                return item.MarketID;
            }

            internal int ReadMarketId2(PreloadedSymbolData item)
            {
                return item.MarketID;
            }

            internal int ReadMarketId3(PreloadedSymbolData item)
            {
                return item.MarketID;
            }

            internal int ReadMarketId4(PreloadedSymbolData item)
            {
                return item.MarketID;
            }

            /// <summary>
            /// Four identical Name readers, lining up with ItemTextSelector17 to 20; ReadName5 at
            /// the end returns the same property.
            /// </summary>
            internal string ReadName1(PreloadedSymbolData item)
            {
                return item.Name;
            }

            internal string ReadName2(PreloadedSymbolData item)
            {
                return item.Name;
            }

            internal string ReadName3(PreloadedSymbolData item)
            {
                return item.Name;
            }

            internal string ReadName4(PreloadedSymbolData item)
            {
                return item.Name;
            }

            /// <summary>
            /// Raw Owner readers, lining up with ItemIntSelector13 to 16. Unlike IsRootOwner, they
            /// make no comparison, so a negative owner such as -1 comes through as -1.
            /// </summary>
            internal int ReadOwner1(PreloadedSymbolData item)
            {
                return item.Owner;
            }

            internal int ReadOwner2(PreloadedSymbolData item)
            {
                return item.Owner;
            }

            internal int ReadOwner3(PreloadedSymbolData item)
            {
                return item.Owner;
            }

            internal int ReadOwner4(PreloadedSymbolData item)
            {
                return item.Owner;
            }

            /// <summary>
            /// Four identical PointValue readers returning double, lining up with
            /// ItemNumberSelector5 to 8.
            /// </summary>
            internal double ReadPointValue1(PreloadedSymbolData item)
            {
                return item.PointValue;
            }

            internal double ReadPointValue2(PreloadedSymbolData item)
            {
                return item.PointValue;
            }

            internal double ReadPointValue3(PreloadedSymbolData item)
            {
                return item.PointValue;
            }

            internal double ReadPointValue4(PreloadedSymbolData item)
            {
                return item.PointValue;
            }

            /// <summary>
            /// Four identical SectorName readers, lining up with ItemTextSelector21 to 24.
            /// </summary>
            internal string ReadSectorName1(PreloadedSymbolData item)
            {
                return item.SectorName;
            }

            internal string ReadSectorName2(PreloadedSymbolData item)
            {
                return item.SectorName;
            }

            internal string ReadSectorName3(PreloadedSymbolData item)
            {
                return item.SectorName;
            }

            internal string ReadSectorName4(PreloadedSymbolData item)
            {
                return item.SectorName;
            }

            /// <summary>
            /// Four identical SectorID readers, lining up with ItemIntSelector17 to 20.
            /// </summary>
            internal int ReadSectorId1(PreloadedSymbolData item)
            {
                return item.SectorID;
            }

            internal int ReadSectorId2(PreloadedSymbolData item)
            {
                return item.SectorID;
            }

            internal int ReadSectorId3(PreloadedSymbolData item)
            {
                return item.SectorID;
            }

            internal int ReadSectorId4(PreloadedSymbolData item)
            {
                return item.SectorID;
            }

            /// <summary>
            /// Four identical Symbol readers, lining up with ItemTextSelector25 to 28.
            /// </summary>
            internal string ReadSymbol1(PreloadedSymbolData item)
            {
                return item.Symbol;
            }

            internal string ReadSymbol2(PreloadedSymbolData item)
            {
                return item.Symbol;
            }

            internal string ReadSymbol3(PreloadedSymbolData item)
            {
                return item.Symbol;
            }

            internal string ReadSymbol4(PreloadedSymbolData item)
            {
                return item.Symbol;
            }

            /// <summary>
            /// Four identical TickName readers, lining up with ItemTextSelector29 to 32.
            /// </summary>
            internal string ReadTickName1(PreloadedSymbolData item)
            {
                return item.TickName;
            }

            internal string ReadTickName2(PreloadedSymbolData item)
            {
                return item.TickName;
            }

            internal string ReadTickName3(PreloadedSymbolData item)
            {
                return item.TickName;
            }

            internal string ReadTickName4(PreloadedSymbolData item)
            {
                return item.TickName;
            }

            /// <summary>
            /// Four identical TickID readers, lining up with ItemIntSelector21 to 24.
            /// </summary>
            internal int ReadTickId1(PreloadedSymbolData item)
            {
                return item.TickID;
            }

            internal int ReadTickId2(PreloadedSymbolData item)
            {
                return item.TickID;
            }

            internal int ReadTickId3(PreloadedSymbolData item)
            {
                return item.TickID;
            }

            internal int ReadTickId4(PreloadedSymbolData item)
            {
                return item.TickID;
            }

            /// <summary>
            /// Four identical UseBidAsk readers, lining up with ItemBoolSelector7 to 10.
            /// </summary>
            internal bool ReadUseBidAsk1(PreloadedSymbolData item)
            {
                return item.UseBidAsk;
            }

            internal bool ReadUseBidAsk2(PreloadedSymbolData item)
            {
                return item.UseBidAsk;
            }

            internal bool ReadUseBidAsk3(PreloadedSymbolData item)
            {
                return item.UseBidAsk;
            }

            internal bool ReadUseBidAsk4(PreloadedSymbolData item)
            {
                return item.UseBidAsk;
            }

            /// <summary>
            /// A fifth Name reader outside the group of four, matching the single
            /// ItemTextSelector33 field.
            /// </summary>
            internal string ReadName5(PreloadedSymbolData item)
            {
                return item.Name;
            }
        }

        /// <summary>
        /// Two membership tests over int ids. Panel and AllowedIds are public fields with no
        /// default, so each must be set before the method that reads it runs, or a
        /// NullReferenceException follows.
        /// </summary>
        private sealed class IdSetFilter
        {
            public SymbolGridPanel Panel;
            public IList<int> AllowedIds;

            public IdSetFilter()
            {
            }

            /// <summary>
            /// Looks up categoryIds through Panel at call time, so later changes to the panel's
            /// collection show up in later calls.
            /// </summary>
            internal bool ContainsRootId(int id)
            {
                return Panel.categoryIds.Contains(id);
            }

            /// <summary>
            /// Relies on IList.Contains over AllowedIds. For a list this is a linear scan, so each
            /// call costs time in proportion to the number of allowed ids; duplicate ids do not
            /// change the answer.
            /// </summary>
            internal bool ContainsLocalId(int id)
            {
                return AllowedIds.Contains(id);
            }
        }

        private sealed partial class CategoryColumnFilter
        {
            /// <summary>
            /// The column whose filter value MatchesCategory2 reads; assign it before the predicate
            /// runs.
            /// </summary>
            public GridColumn Column;

            public CategoryColumnFilter()
            {
            }

            /// <summary>
            /// Fetches the column's filter value afresh on every call and passes it, with the
            /// item's CategoryName, to ContainsIgnoreCase. An edited filter therefore takes effect
            /// on the next evaluation without rebuilding this object.
            /// </summary>
            internal bool MatchesCategory2(PreloadedSymbolData item)
            {
                return SymbolGridPanel.ContainsIgnoreCase(ColumnAccessor.GetFilterValue<GridColumn>(Column, 435, 399), item.CategoryName);
            }
        }
    }
}
