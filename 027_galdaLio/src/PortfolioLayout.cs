/*
 * Keeps three column lists, exposed as TotalsColumns, StrategiesColumns and DailyRealizedColumns,
 * each stored as the int values of an enum and saved as a gzip-compressed binary file. The
 * properties convert between enum lists and stored int lists through ToColumns and StoreColumns,
 * and fall back to each type's default layout when a stored list is missing or empty. A default
 * layout lives at one static path built on first use: GetDefault reads it, SetAsDefault writes it
 * and ResetDefault deletes it. A file holds one block with a marker number, a version and the
 * lists, and ReadLayout rejects any block whose marker does not match.
 */
using zalneBex;
using App.Trading;
using galdaLio.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
namespace galdaLio
{
    public class PortfolioLayout
    {
        /// <summary>
        /// Path of the default layout file. It stays empty until the constructor, ResetDefault or
        /// GetDefault first builds it, and it is then shared by every instance.
        /// </summary>
        private
        #region Static Variables
        static String
        #endregion
        defaultLayoutFile = String.Empty;

        /// <summary>
        /// Seeds each list from its type's default layout. StoreColumns skips an empty default,
        /// leaving that list as IntLists created it.
        /// </summary>
        public PortfolioLayout()
        {
            // Init the static filenames if not done already
            if (String.IsNullOrEmpty(defaultLayoutFile))
            {
                defaultLayoutFile = ChainSelection.CombinePath<string, string>(GreeksComposition.GetBaseFolder(429, 'ǃ'), ChainViewSettings.LookupString(1243081353, null, 4, typeof(EquityChartTemplate)), 582, 554);
            }

            StoreColumns<PortfolioData.Properties>(PortfolioData.GetDefaultLayout(), ref columnLayouts.Primary);
            StoreColumns<StrategyContext.Properties>(StrategyContext.GetDefaultLayout(false), ref columnLayouts.Secondary);
            StoreColumns<Trade.Properties>(Trade.GetDefaultLayout(true), ref columnLayouts.Tertiary);
        }

        /// <summary>
        /// A null rhs returns at once, so the lists stay as IntLists created them and no default is
        /// loaded.
        /// </summary>
        public PortfolioLayout(PortfolioLayout rhs)
        {
            if (rhs == null)
                return;

            // GetDefault reads the default file from disk on every copy, or builds a fresh layout
            // when no file exists.
            var defaultLayout = GetDefault();

            // GetDefault returns null when LoadFromFile fails or finds a wrong marker, so the
            // pattern test skips null and the fallbacks below become null.
            if (defaultLayout is PortfolioLayout _defaultLayout)
            {
                if (_defaultLayout.columnLayouts.Primary == null)
                    _defaultLayout.columnLayouts.Primary = new List<int>();

                if (_defaultLayout.columnLayouts.Secondary == null)
                    _defaultLayout.columnLayouts.Secondary = new List<int>();

                if (_defaultLayout.columnLayouts.Tertiary == null)
                    _defaultLayout.columnLayouts.Tertiary = new List<int>();
            }

            // Lists present in rhs are copied into new lists, so later edits to either layout do
            // not reach the other. A missing list takes the default's list object itself, which
            // the null checks above keep non-null.
            columnLayouts.Primary = rhs.columnLayouts.Primary != null ?
                new List<int>(rhs.columnLayouts.Primary) : (defaultLayout is PortfolioLayout portfolioLayout ? portfolioLayout.columnLayouts.Primary : null);
            columnLayouts.Secondary = rhs.columnLayouts.Secondary != null ?
                new List<int>(rhs.columnLayouts.Secondary) : (defaultLayout is PortfolioLayout portfolioLayout1 ? portfolioLayout1.columnLayouts.Secondary : null);
            columnLayouts.Tertiary = rhs.columnLayouts.Tertiary != null ?
                new List<int>(rhs.columnLayouts.Tertiary) : (defaultLayout is PortfolioLayout portfolioLayout2 ? portfolioLayout2.columnLayouts.Tertiary : null);
        }

        /// <summary>
        /// When columns are stored, the getter returns a new list from ToColumns, so edits to that
        /// list reach the layout only by assigning it back through the setter.
        /// </summary>
        public List<PortfolioData.Properties> TotalsColumns
        {
            get
            {
                return GetTotalsColumns();
            }
            set
            {
                SetTotalsColumns(value);
            }
        }

        public List<StrategyContext.Properties> StrategiesColumns
        {
            get
            {
                return GetStrategiesColumns();
            }
            set
            {
                SetStrategiesColumns(value);
            }
        }
        
        public List<Trade.Properties> DailyRealizedColumns
        {
            get
            {
                return GetDailyRealizedColumns();
            }
            set
            {
                SetDailyRealizedColumns(value);
            }
        }

        /// <summary>
        /// Primary backs TotalsColumns, Secondary backs StrategiesColumns and Tertiary backs
        /// DailyRealizedColumns.
        /// </summary>
        private
        #region Variables
        OnGammaScalpingSuggestedTradeEventArgs.IntLists columnLayouts = new OnGammaScalpingSuggestedTradeEventArgs.IntLists();
        #endregion
        #region Methods
        /// <summary>
        /// Each flag picks one list to replace with the default's list. When GetDefault returns
        /// null nothing changes, and ?? turns a null default list into an empty one.
        /// </summary>
        public void UseDefault(bool totals = true, bool strategies = true, bool dailyRealized = true)
        {
            var defaultLayout = GetDefault();

            if (defaultLayout is PortfolioLayout _defaultLayout)
            {
                if (totals)
                {
                    columnLayouts.Primary = _defaultLayout.columnLayouts.Primary ?? new List<int>();
                }

                if (strategies)
                {
                    columnLayouts.Secondary = _defaultLayout.columnLayouts.Secondary ?? new List<int>();
                }

                if (dailyRealized)
                {
                    columnLayouts.Tertiary = _defaultLayout.columnLayouts.Tertiary ?? new List<int>();
                }
            }
        }

        /// <summary>
        /// Saves the current portfolio layout as the default layout file.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool SetAsDefault()
        {
            // Returns SaveToFile's result, so false means the write threw and was logged.
            return SaveToFile(defaultLayoutFile);
        }

        /// <summary>
        /// Once the file is deleted, GetDefault falls back to a new layout built from the type
        /// defaults.
        /// </summary>
        public static void ResetDefault()
        {
            if (String.IsNullOrEmpty(defaultLayoutFile))
                defaultLayoutFile = ChainSelection.CombinePath<string, string>(GreeksComposition.GetBaseFolder(923, 'ϵ'), ChainViewSettings.LookupString(1243081355, null, 6, typeof(Underlying.DailyIdBox)), 178, 222);

            if (File.Exists(defaultLayoutFile))
                File.Delete(defaultLayoutFile);
        }

        public static PortfolioLayout GetDefault()
        {
            if (String.IsNullOrEmpty(defaultLayoutFile))
                defaultLayoutFile = ChainSelection.CombinePath<string, string>(GreeksComposition.GetBaseFolder(26, 't'), ChainViewSettings.LookupString(1243081354, null, 7, typeof(HedgeFrequency)), 760, 660);

            if (File.Exists(defaultLayoutFile))
                return LoadFromFile(defaultLayoutFile);

            return new PortfolioLayout();
        }

        /// <summary>
        /// A null or empty stored list yields the type default rather than an empty column set.
        /// </summary>
        private List<PortfolioData.Properties> GetTotalsColumns()
        {
            if (columnLayouts.Primary == null || columnLayouts.Primary.Count < 1)
                return PortfolioData.GetDefaultLayout();

            return ToColumns<PortfolioData.Properties>(columnLayouts.Primary);
        }
        
        private List<StrategyContext.Properties> GetStrategiesColumns()
        {
            if (columnLayouts.Secondary == null || columnLayouts.Secondary.Count < 1)
                return StrategyContext.GetDefaultLayout(false);

            return ToColumns<StrategyContext.Properties>(columnLayouts.Secondary);
        }
        
        private List<Trade.Properties> GetDailyRealizedColumns()
        {
            if (columnLayouts.Tertiary == null || columnLayouts.Tertiary.Count < 1)
                return Trade.GetDefaultLayout(true);

            return ToColumns<Trade.Properties>(columnLayouts.Tertiary);
        }

        /// <summary>
        /// Values no longer defined in T are dropped, so a stored [0, 99] where T has no member 99
        /// gives one column. A value that throws while being checked is skipped as well.
        /// </summary>
        private List<T> ToColumns<T>(List<int> a) where T : Enum
        {
            if (a == null)
                return null;

            var columns = new List<T>();
            var enumType = typeof(T);

            foreach (var value in a)
            {
                try
                {
                    if (Enum.IsDefined(enumType, value))
                        columns.Add((T)Enum.ToObject(enumType, value));
                }
                catch
                {
                }
            }

            return columns;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void SetTotalsColumns(List<PortfolioData.Properties> a)
        {
            StoreColumns<PortfolioData.Properties>(a, ref columnLayouts.Primary);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void SetStrategiesColumns(List<StrategyContext.Properties> a)
        {
            StoreColumns<StrategyContext.Properties>(a, ref columnLayouts.Secondary);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void SetDailyRealizedColumns(List<Trade.Properties> a)
        {
            StoreColumns<Trade.Properties>(a, ref columnLayouts.Tertiary);
        }

        /// <summary>
        /// A null or empty input returns early, so assigning an empty list through a property
        /// leaves the previous columns in place. The list is passed by ref so a missing list can be
        /// created here.
        /// </summary>
        private static void StoreColumns<T>(List<T> a, ref List<int> b) where T : Enum
        {
            if (a == null || a.Count < 1)
                return;

            if (b == null)
                b = new List<int>();
            else
                b.Clear();

            foreach (var current in a)
            {
                // Convert.ToInt32 stores the enum's underlying numeric value, which ToColumns maps
                // back with Enum.ToObject.
                b.Add(Convert.ToInt32(current));
            }
        }

        /// <summary>
        /// Builds the whole record in a memory stream first and then hands it to the target writer
        /// as one block, which ReadLayout reads back whole. A null writer writes nothing.
        /// </summary>
        internal void WriteLayout(BinaryWriter a)
        {
            if (a == null)
                return;

            using (var ms = new MemoryStream())
            {
                using (var mw = new BinaryWriter(ms))
                {
                    // Marker value that ReadLayout compares before trusting the rest of the block.
                    SecurityTooltip_it.WriteValue<BinaryWriter>(mw, 490558094, 'ϕ', 960);
                    // Version 2 means three lists follow; ReadLayout reads the third list only
                    // when the version is above 1.
                    SecurityTooltip_it.WriteValue<BinaryWriter>(mw, 2, '\u0321', 820);
                    calneVo.LoadSave.WriteObject<List<int>>(mw, columnLayouts.Primary);
                    calneVo.LoadSave.WriteObject<List<int>>(mw, columnLayouts.Secondary);
                    calneVo.LoadSave.WriteObject<List<int>>(mw, columnLayouts.Tertiary);
                    // Runs after all three lists are in the buffer, so the block passed on holds
                    // the complete record.
                    TradeList.WriteToStream<MemoryStream, BinaryWriter>(a, ms, 224, '\u009F');
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a marker mismatch, and otherwise a layout whose empty
        /// lists are refilled from defaults.
        /// </summary>
        internal static PortfolioLayout ReadLayout(BinaryReader a)
        {
            if (a == null)
                return null;

            using (var block = new MemoryStream())
            {
                // Reads one whole block into memory and rewinds it, so the header reads below
                // start at its first byte.
                DailyRealizedTrade.ReadFromStream<MemoryStream, BinaryReader>(a, block, 107, '6');
                block.Seek(0L, SeekOrigin.Begin);

                using (var mr = new BinaryReader(block))
                {
                    if (PositionTradeList.ReadHeaderInt<BinaryReader>(mr, 'Ϟ', 'ϑ') != 490558094)
                        return null;

                    int version = PositionTradeList.ReadHeaderInt<BinaryReader>(mr, '^', 'Q');

                    // The new layout already holds the default lists, so a version 1 stream, which
                    // has only two lists, keeps the default Tertiary.
                    var layout = new PortfolioLayout();
                    layout.columnLayouts.Primary = calneVo.LoadSave.ReadObject<List<int>>(mr);
                    layout.columnLayouts.Secondary = calneVo.LoadSave.ReadObject<List<int>>(mr);

                    if (version > 1)
                        layout.columnLayouts.Tertiary = calneVo.LoadSave.ReadObject<List<int>>(mr);

                    // A list read back as null or empty is replaced by its type's default,
                    // matching the constructor.
                    if (layout.columnLayouts.Primary == null || layout.columnLayouts.Primary.Count < 1)
                        StoreColumns<PortfolioData.Properties>(PortfolioData.GetDefaultLayout(), ref layout.columnLayouts.Primary);

                    if (layout.columnLayouts.Secondary == null || layout.columnLayouts.Secondary.Count < 1)
                        StoreColumns<StrategyContext.Properties>(StrategyContext.GetDefaultLayout(false), ref layout.columnLayouts.Secondary);

                    if (layout.columnLayouts.Tertiary == null || layout.columnLayouts.Tertiary.Count < 1)
                        StoreColumns<Trade.Properties>(Trade.GetDefaultLayout(true), ref layout.columnLayouts.Tertiary);

                    return layout;
                }
            }
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. Any exception is logged and reported as
        /// false instead of being thrown.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            try
            {
                // Disposing the writer closes the gzip stream, which here also closes the file
                // stream, so the compressed data is fully written before true is returned.
                using (var fs = new FileStream(fileName, FileMode.Create))
                {
                    using (var zip = new GZipStream(fs, CompressionMode.Compress, false))
                    {
                        using (var writer = new BinaryWriter(zip))
                        {
                            WriteLayout(writer);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                GammaScalping.LogException<Logger, Exception>(OptionBinomialAmericanCall.GetIcebergLogger('ʐ', 'ʮ'), ex, 542, 'ɔ');
                return false;
            }
        }

        /// <summary>
        /// Returns null when opening, decompressing or reading throws, as well as when ReadLayout
        /// rejects the marker. FileShare.ReadWrite lets the file be opened while another handle
        /// writes to it.
        /// </summary>
        public static PortfolioLayout LoadFromFile(string fileName)
        {
            try
            {
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var gz = new GZipStream(fs, CompressionMode.Decompress, false))
                    {
                        using (var reader = new BinaryReader(gz))
                        {
                            return ReadLayout(reader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GammaScalping.LogException<Logger, Exception>(OptionBinomialAmericanCall.GetIcebergLogger('ɭ', 'ɓ'), ex, 624, 'Ⱥ');
                return null;
            }
        }
        #endregion
    }
}
