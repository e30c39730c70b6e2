using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

using static SymbolManagerConnector.UnderlyingGrid;


namespace App.Trading
{

    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Holds one shared Instance plus static delegate fields typed for grid events and for
        /// reading single fields of PreloadedSymbolData. The instance methods below have matching
        /// signatures. Nothing in this class assigns the static fields, so each one is null until
        /// it is set.
        /// </summary>
        [Serializable]
        internal sealed class DelegateCache
        {
            /// <summary>
            /// Created once when the type initializes. The class has no instance state, so every
            /// delegate bound to it behaves the same.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// The fields are static and shared by every SymbolGridPanel. Assigning one replaces it
            /// for all panels.
            /// </summary>
            public static EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoadHandler;
            public static EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpeningHandler;
            public static EventHandler<GridGetCellFormattedValueEventArgs> GetCellFormattedValueHandler;
            public static EventHandler<GridGetCellStyleEventArgs> GetCellStyleHandler;
            public static EventHandler OpenSignUpHandler;
            public static Func<PreloadedSymbolData, bool> HasOptionsSelector;
            public static Func<PreloadedSymbolData, bool> OwnerNegativeSelector;
            public static Func<PreloadedSymbolData, string> CategoryNameSelector;
            public static Func<PreloadedSymbolData, string> CategoryNameSelectorAlt;
            public static Func<PreloadedSymbolData, string> CategoryNameSelectorSecond;
            public static Func<PreloadedSymbolData, string> CategoryNameSelectorThird;
            public static Func<PreloadedSymbolData, int> CategoryIdSelector;
            public static Func<PreloadedSymbolData, int> CategoryIdSelectorAlt;
            public static Func<PreloadedSymbolData, int> CategoryIdSelectorSecond;
            public static Func<PreloadedSymbolData, int> CategoryIdSelectorThird;
            public static Func<PreloadedSymbolData, string> CurrencyNameSelector;
            public static Func<PreloadedSymbolData, string> CurrencyNameSelectorAlt;
            public static Func<PreloadedSymbolData, string> CurrencyNameSelectorSecond;
            public static Func<PreloadedSymbolData, string> CurrencyNameSelectorThird;
            public static Func<PreloadedSymbolData, int> CurrencyIdSelector;
            public static Func<PreloadedSymbolData, int> CurrencyIdSelectorAlt;
            public static Func<PreloadedSymbolData, int> CurrencyIdSelectorSecond;
            public static Func<PreloadedSymbolData, int> CurrencyIdSelectorThird;
            public static Func<PreloadedSymbolData, DateTime?> ExpirySelector;
            public static Func<PreloadedSymbolData, DateTime?> ExpirySelectorAlt;
            public static Func<PreloadedSymbolData, DateTime?> ExpirySelectorSecond;
            public static Func<PreloadedSymbolData, DateTime?> ExpirySelectorThird;
            public static Func<PreloadedSymbolData, bool> HasOptionsSelectorAlt;
            public static Func<PreloadedSymbolData, bool> HasOptionsSelectorSecond;
            public static Func<PreloadedSymbolData, bool> HasOptionsSelectorThird;
            public static Func<PreloadedSymbolData, bool> HasOptionsSelectorFourth;
            public static Func<PreloadedSymbolData, string> IsinSelector;
            public static Func<PreloadedSymbolData, string> IsinSelectorAlt;
            public static Func<PreloadedSymbolData, string> IsinSelectorSecond;
            public static Func<PreloadedSymbolData, string> IsinSelectorThird;
            public static Func<PreloadedSymbolData, double> LotSizeSelector;
            public static Func<PreloadedSymbolData, double> LotSizeSelectorAlt;
            public static Func<PreloadedSymbolData, double> LotSizeSelectorSecond;
            public static Func<PreloadedSymbolData, double> LotSizeSelectorThird;
            public static Func<PreloadedSymbolData, string> MarketNameSelector;
            public static Func<PreloadedSymbolData, string> MarketNameSelectorAlt;
            public static Func<PreloadedSymbolData, string> MarketNameSelectorSecond;
            public static Func<PreloadedSymbolData, string> MarketNameSelectorThird;
            public static Func<PreloadedSymbolData, int> MarketIdSelector;
            public static Func<PreloadedSymbolData, int> MarketIdSelectorAlt;
            public static Func<PreloadedSymbolData, int> MarketIdSelectorSecond;
            public static Func<PreloadedSymbolData, int> MarketIdSelectorThird;
            public static Func<PreloadedSymbolData, string> NameSelector;
            public static Func<PreloadedSymbolData, string> NameSelectorAlt;
            public static Func<PreloadedSymbolData, string> NameSelectorSecond;
            public static Func<PreloadedSymbolData, string> NameSelectorThird;
            public static Func<PreloadedSymbolData, int> OwnerSelector;
            public static Func<PreloadedSymbolData, int> OwnerSelectorAlt;
            public static Func<PreloadedSymbolData, int> OwnerSelectorSecond;
            public static Func<PreloadedSymbolData, int> OwnerSelectorThird;
            public static Func<PreloadedSymbolData, double> PointValueSelector;
            public static Func<PreloadedSymbolData, double> PointValueSelectorAlt;
            public static Func<PreloadedSymbolData, double> PointValueSelectorSecond;
            public static Func<PreloadedSymbolData, double> PointValueSelectorThird;
            public static Func<PreloadedSymbolData, string> SectorNameSelector;
            public static Func<PreloadedSymbolData, string> SectorNameSelectorAlt;
            public static Func<PreloadedSymbolData, string> SectorNameSelectorSecond;
            public static Func<PreloadedSymbolData, string> SectorNameSelectorThird;
            public static Func<PreloadedSymbolData, int> SectorIdSelector;
            public static Func<PreloadedSymbolData, int> SectorIdSelectorAlt;
            public static Func<PreloadedSymbolData, int> SectorIdSelectorSecond;
            public static Func<PreloadedSymbolData, int> SectorIdSelectorThird;
            public static Func<PreloadedSymbolData, string> SymbolSelector;
            public static Func<PreloadedSymbolData, string> SymbolSelectorAlt;
            public static Func<PreloadedSymbolData, string> SymbolSelectorSecond;
            public static Func<PreloadedSymbolData, string> SymbolSelectorThird;
            public static Func<PreloadedSymbolData, string> TickNameSelector;
            public static Func<PreloadedSymbolData, string> TickNameSelectorAlt;
            public static Func<PreloadedSymbolData, string> TickNameSelectorSecond;
            public static Func<PreloadedSymbolData, string> TickNameSelectorThird;
            public static Func<PreloadedSymbolData, int> TickIdSelector;
            public static Func<PreloadedSymbolData, int> TickIdSelectorAlt;
            public static Func<PreloadedSymbolData, int> TickIdSelectorSecond;
            public static Func<PreloadedSymbolData, int> TickIdSelectorThird;
            public static Func<PreloadedSymbolData, bool> UseBidAskSelector;
            public static Func<PreloadedSymbolData, bool> UseBidAskSelectorAlt;
            public static Func<PreloadedSymbolData, bool> UseBidAskSelectorSecond;
            public static Func<PreloadedSymbolData, bool> UseBidAskSelectorThird;
            public static Func<PreloadedSymbolData, string> NameSelectorFourth;

            /// <summary>
            /// Forwards the filter popup event args along with a true flag. The remaining arguments
            /// are passed exactly as given.
            /// </summary>
            internal void OnFilterPopupLoad( object sender, GridFilterPopupLoadEventArgs e )
            {
                IB.FrmDisclaimer.SetFlag( e, true, '˿', 678 );
            }

            /// <summary>
            /// Passes the help-opening event args on with cancel set to true. The remaining
            /// arguments are passed exactly as given.
            /// </summary>
            internal void OnFilterHelpOpening( object sender, GridFilterHelpOpeningEventArgs e )
            {
                TwsRequestQueue.SetCancel( e, true, 340, 293 );
            }
            /// <summary>
            /// Cell text formatting is delegated. The event args are passed through, and the other
            /// arguments are passed exactly as given.
            /// </summary>
            internal void OnGetCellFormattedValue( object sender, GridGetCellFormattedValueEventArgs e )
            {
                CheckHelpers.FormatCellValue( e, 208, '³' );
            }
            /// <summary>
            /// Cell styling is delegated to ApplyCellStyle on the panel. The other arguments are
            /// passed exactly as given.
            /// </summary>
            internal void OnGetCellStyle( object sender, GridGetCellStyleEventArgs e )
            {
                SymbolGridPanel.ApplyCellStyle( e, '˶', 'ʓ' );
            }

            /// <summary>
            /// Opens the bundled manual and passes the current user's e-mail and password as
            /// -username and -password command-line arguments.
            /// </summary>
            internal void OnOpenSignUp( object sender, EventArgs e )
            {
                // The manual is looked up in a Doc folder beside the entry executable. For
                // example, ...\App\x.exe resolves to ...\App\Doc\m.pdf. The cut is at the last
                // backslash, so only the file name is dropped.
                string path = Assembly.GetEntryAssembly().Location.Substring( 0, Assembly.GetEntryAssembly().Location.LastIndexOf( "\\" ) ) + "\\Doc\\m.pdf";
            
                // If the manual is missing, nothing happens: no message, no exception, and the
                // sign-in details are never read.
                if ( !File.Exists( path ) )
                    return;
            
                // Each value goes through QuoteArgument so that spaces, quotes and backslashes in
                // the e-mail or password stay inside a single argument.
                string arguments = string.Format( "-username {0} -password {1}", QuoteArgument( calneVo.UserInfo.EMail ), QuoteArgument( calneVo.UserInfo.Password ) );
                // The path is a .pdf rather than an executable. On .NET Framework,
                // Process.Start(string, string) uses the shell, so it opens with whichever program
                // is associated with .pdf files and hands it these arguments.
                System.Diagnostics.Process.Start( path, arguments );
            }

            static string QuoteArgument( string value )
            {
                // Backslashes are literal unless they come before a quote. A run of backslashes
                // followed by a quote has each backslash doubled, then the quote is escaped. For
                // example, a\"b becomes a\\\"b, so the program receives a\"b. A null value becomes
                // an empty string, so the result is "".
                string escaped = Regex.Replace( value ?? string.Empty, @"(\\*)""", @"$1$1\""" );
                // Trailing backslashes are doubled as well, because the closing quote added next
                // would otherwise be escaped by them. For example, dir\ becomes "dir\\" and
                // arrives as dir\. Running this before the first replace would skip backslashes
                // that the first replace leaves at the end.
                escaped = Regex.Replace( escaped, @"(\\+)$", @"$1$1" );
                // Always wrapped in quotes, so values with spaces or empty values still arrive as
                // one argument.
                return "\"" + escaped + "\"";
            }

            /// <summary>
            /// Each reader in this class returns a single field of data without checking it. A null
            /// data throws NullReferenceException.
            /// </summary>
            internal bool ReadHasOptions( PreloadedSymbolData data )
            {
                return data.HasOptions;
            }

            /// <summary>
            /// True only when Owner is strictly below zero. An Owner of 0 counts as not negative.
            /// </summary>
            internal bool ReadOwnerIsNegative( PreloadedSymbolData data )
            {
                return data.Owner < 0;
            }

            /// <summary>
            /// The four category-name readers, including ColumnAccessor, all return CategoryName.
            /// Selectors built from any of them give identical results.
            /// </summary>
            internal string ReadCategoryName( PreloadedSymbolData data )
            {
                return data.CategoryName;
            }
            internal string ReadCategoryNameAlt( PreloadedSymbolData data )
            {
                return data.CategoryName;
            }
            internal string ColumnAccessor( PreloadedSymbolData data )
            {
                return data.CategoryName;
            }
            internal string ReadCategoryNameThird( PreloadedSymbolData data )
            {
                return data.CategoryName;
            }

            internal int ReadCategoryId( PreloadedSymbolData data )
            {
                return data.CategoryID;
            }
            internal int ReadCategoryIdAlt( PreloadedSymbolData data )
            {
                return data.CategoryID;
            }
            internal int ReadCategoryIdSecond( PreloadedSymbolData data )
            {
                return data.CategoryID;
            }
            internal int ReadCategoryIdThird( PreloadedSymbolData data )
            {
                return data.CategoryID;
            }

            internal string ReadCurrencyName( PreloadedSymbolData data )
            {
                return data.CurrencyName;
            }
            internal string ReadCurrencyNameAlt( PreloadedSymbolData data )
            {
                return data.CurrencyName;
            }
            internal string ReadCurrencyNameSecond( PreloadedSymbolData data )
            {
                return data.CurrencyName;
            }
            internal string ReadCurrencyNameThird( PreloadedSymbolData data )
            {
                return data.CurrencyName;
            }

            internal int ReadCurrencyId( PreloadedSymbolData data )
            {
                return data.CurrencyID;
            }
            internal int ReadCurrencyIdAlt( PreloadedSymbolData data )
            {
                return data.CurrencyID;
            }
            internal int ReadCurrencyIdSecond( PreloadedSymbolData data )
            {
                return data.CurrencyID;
            }
            internal int ReadCurrencyIdThird( PreloadedSymbolData data )
            {
                return data.CurrencyID;
            }

            /// <summary>
            /// Expiry is nullable. A null is returned unchanged, and a row with no expiry is never
            /// given a default date here.
            /// </summary>
            internal DateTime? ReadExpiry( PreloadedSymbolData data )
            {
                return data.Expiry;
            }
            internal DateTime? ReadExpiryAlt( PreloadedSymbolData data )
            {
                return data.Expiry;
            }
            internal DateTime? ReadExpirySecond( PreloadedSymbolData data )
            {
                return data.Expiry;
            }
            internal DateTime? ReadExpiryThird( PreloadedSymbolData data )
            {
                return data.Expiry;
            }

            internal bool ReadHasOptionsAlt( PreloadedSymbolData data )
            {
                return data.HasOptions;
            }
            internal bool ReadHasOptionsSecond( PreloadedSymbolData data )
            {
                return data.HasOptions;
            }
            internal bool ReadHasOptionsThird( PreloadedSymbolData data )
            {
                return data.HasOptions;
            }
            internal bool ReadHasOptionsFourth( PreloadedSymbolData data )
            {
                return data.HasOptions;
            }

            internal string ReadIsin( PreloadedSymbolData data )
            {
                return data.Isin;
            }
            internal string ReadIsinAlt( PreloadedSymbolData data )
            {
                return data.Isin;
            }
            internal string ReadIsinSecond( PreloadedSymbolData data )
            {
                return data.Isin;
            }
            internal string ReadIsinThird( PreloadedSymbolData data )
            {
                return data.Isin;
            }

            /// <summary>
            /// LotSize is returned as stored. A zero or negative value is passed along without any
            /// check.
            /// </summary>
            internal double ReadLotSize( PreloadedSymbolData data )
            {
                return data.LotSize;
            }
            internal double ReadLotSizeAlt( PreloadedSymbolData data )
            {
                return data.LotSize;
            }
            internal double ReadLotSizeSecond( PreloadedSymbolData data )
            {
                return data.LotSize;
            }
            internal double ReadLotSizeThird( PreloadedSymbolData data )
            {
                return data.LotSize;
            }

            internal string ReadMarketName( PreloadedSymbolData data )
            {
                return data.MarketName;
            }
            /// <summary>
            /// AssemblyLoader and ByteBuffers both return MarketName, the same as ReadMarketName.
            /// </summary>
            internal string AssemblyLoader( PreloadedSymbolData data )
            {
                return data.MarketName;
            }
            internal string ByteBuffers( PreloadedSymbolData data )
            {
                return data.MarketName;
            }
            internal string ReadMarketNameThird( PreloadedSymbolData data )
            {
                return data.MarketName;
            }

            internal int ReadMarketId( PreloadedSymbolData data )
            {
                return data.MarketID;
            }
            internal int ReadMarketIdAlt( PreloadedSymbolData data )
            {
                return data.MarketID;
            }
            internal int ReadMarketIdSecond( PreloadedSymbolData data )
            {
                return data.MarketID;
            }
            internal int ReadMarketIdThird( PreloadedSymbolData data )
            {
                return data.MarketID;
            }

            internal string ReadName( PreloadedSymbolData data )
            {
                return data.Name;
            }
            internal string ReadNameAlt( PreloadedSymbolData data )
            {
                return data.Name;
            }
            internal string ReadNameSecond( PreloadedSymbolData data )
            {
                return data.Name;
            }
            internal string ReadNameThird( PreloadedSymbolData data )
            {
                return data.Name;
            }

            internal int ReadOwner( PreloadedSymbolData data )
            {
                return data.Owner;
            }
            internal int ReadOwnerAlt( PreloadedSymbolData data )
            {
                return data.Owner;
            }
            internal int ReadOwnerSecond( PreloadedSymbolData data )
            {
                return data.Owner;
            }
            internal int ReadOwnerThird( PreloadedSymbolData data )
            {
                return data.Owner;
            }

            internal double ReadPointValue( PreloadedSymbolData data )
            {
                return data.PointValue;
            }
            internal double ReadPointValueAlt( PreloadedSymbolData data )
            {
                return data.PointValue;
            }
            internal double ReadPointValueSecond( PreloadedSymbolData data )
            {
                return data.PointValue;
            }
            internal double ReadPointValueThird( PreloadedSymbolData data )
            {
                return data.PointValue;
            }

            internal string ReadSectorName( PreloadedSymbolData data )
            {
                return data.SectorName;
            }
            internal string ReadSectorNameAlt( PreloadedSymbolData data )
            {
                return data.SectorName;
            }
            internal string ReadSectorNameSecond( PreloadedSymbolData data )
            {
                return data.SectorName;
            }
            internal string ReadSectorNameThird( PreloadedSymbolData data )
            {
                return data.SectorName;
            }

            internal int ReadSectorId( PreloadedSymbolData data )
            {
                return data.SectorID;
            }
            internal int ReadSectorIdAlt( PreloadedSymbolData data )
            {
                return data.SectorID;
            }
            internal int ReadSectorIdSecond( PreloadedSymbolData data )
            {
                return data.SectorID;
            }
            internal int ReadSectorIdThird( PreloadedSymbolData data )
            {
                return data.SectorID;
            }

            internal string ReadSymbol( PreloadedSymbolData data )
            {
                return data.Symbol;
            }
            internal string ReadSymbolAlt( PreloadedSymbolData data )
            {
                return data.Symbol;
            }
            internal string ReadSymbolSecond( PreloadedSymbolData data )
            {
                return data.Symbol;
            }
            internal string ReadSymbolThird( PreloadedSymbolData data )
            {
                return data.Symbol;
            }

            internal string ReadTickName( PreloadedSymbolData data )
            {
                return data.TickName;
            }
            internal string ReadTickNameAlt( PreloadedSymbolData data )
            {
                return data.TickName;
            }
            internal string ReadTickNameSecond( PreloadedSymbolData data )
            {
                return data.TickName;
            }
            internal string ReadTickNameThird( PreloadedSymbolData data )
            {
                return data.TickName;
            }

            internal int ReadTickId( PreloadedSymbolData data )
            {
                return data.TickID;
            }
            internal int ReadTickIdAlt( PreloadedSymbolData data )
            {
                return data.TickID;
            }
            internal int ReadTickIdSecond( PreloadedSymbolData data )
            {
                return data.TickID;
            }
            internal int ReadTickIdThird( PreloadedSymbolData data )
            {
                return data.TickID;
            }

            internal bool ReadUseBidAsk( PreloadedSymbolData data )
            {
                return data.UseBidAsk;
            }
            internal bool ReadUseBidAskAlt( PreloadedSymbolData data )
            {
                return data.UseBidAsk;
            }
            internal bool ReadUseBidAskSecond( PreloadedSymbolData data )
            {
                return data.UseBidAsk;
            }
            internal bool ReadUseBidAskThird( PreloadedSymbolData data )
            {
                return data.UseBidAsk;
            }

            /// <summary>
            /// Returns Name, the same as ReadName and its three variants.
            /// </summary>
            internal string ReadNameFourth( PreloadedSymbolData data )
            {
                return data.Name;
            }
        }

        /// <summary>
        /// Tests ids against one of two sources. MatchesOwnerIds checks the owning panel's
        /// SelectedRows, and MatchesAllowedIds checks AllowedIds. Each method needs its own field
        /// to be set before it is called, otherwise it throws NullReferenceException.
        /// </summary>
        private sealed class IdFilter
        {
            /// <summary>
            /// This must be set before MatchesOwnerIds is used. SelectedRows is read on every call,
            /// so changes to the selection show up immediately.
            /// </summary>
            public SymbolGridPanel OwnerControl;
            /// <summary>
            /// This must be set before MatchesAllowedIds is used. An empty list matches no id.
            /// Duplicate ids make no difference, because only membership is tested.
            /// </summary>
            public IList<int> AllowedIds;

            /// <summary>
            /// The check goes through OwnerControl.SelectedRows at call time, not through a
            /// snapshot, so results follow the current selection.
            /// </summary>
            internal bool MatchesOwnerIds( int id )
            {
                return OwnerControl.SelectedRows.Contains( id );
            }

            /// <summary>
            /// A plain Contains on the list. For a List&lt;int&gt; this is a linear scan for each
            /// id that is checked.
            /// </summary>
            internal bool MatchesAllowedIds( int id )
            {
                return AllowedIds.Contains( id );
            }
        }

        private sealed partial class ColumnFilter
        {
            /// <summary>
            /// Every Matches method reads its filter value from this column, so Column must be set
            /// first. The filter value is fetched again on each call, so edits to the filter take
            /// effect on the next row that is tested.
            /// </summary>
            public GridColumn Column;

            /// <summary>
            /// Each method compares one row field with the column's current filter value. The name
            /// fields use ObjectEqualsString, the id fields use ObjectEqualsInt, Expiry uses
            /// ObjectEqualsDateTime, and HasOptions uses ObjectEqualsBool. The other arguments to
            /// GetFilterValue are passed exactly as given.
            /// </summary>
            internal bool MatchesCategoryName( PreloadedSymbolData data )
            {
                return SymbolGridPanel.ObjectEqualsString( DateTimeHelper.GetFilterValue( Column, 224, 153 ), data.CategoryName );
            }
            internal bool MatchesCategoryId( PreloadedSymbolData data )
            {
                return SymbolGridPanel.ObjectEqualsInt( DateTimeHelper.GetFilterValue( Column, 772, 893 ), data.CategoryID );
            }
            internal bool MatchesCurrencyName( PreloadedSymbolData data )
            {
                return SymbolGridPanel.ObjectEqualsString( DateTimeHelper.GetFilterValue( Column, 980, 941 ), data.CurrencyName );
            }
            internal bool MatchesCurrencyId( PreloadedSymbolData data )
            {
                return SymbolGridPanel.ObjectEqualsInt( DateTimeHelper.GetFilterValue( Column, 66, 59 ), data.CurrencyID );
            }
            /// <summary>
            /// Expiry is nullable. A row with no expiry is passed through to ObjectEqualsDateTime
            /// as null.
            /// </summary>
            internal bool MatchesExpiry( PreloadedSymbolData data )
            {
                return SymbolGridPanel.ObjectEqualsDateTime( DateTimeHelper.GetFilterValue( Column, 824, 833 ), data.Expiry );
            }
            internal bool MatchesHasOptions( PreloadedSymbolData data )
            {
                return SymbolGridPanel.ObjectEqualsBool( DateTimeHelper.GetFilterValue( Column, 927, 998 ), data.HasOptions );
            }
        }
    }
}
