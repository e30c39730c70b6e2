// SQL of the feed's local SQLite stores that the pieces name and the tree does not hold, written from the
// statements that read and write the same tables; values go in as parameters.
namespace SaxoBank
{
    // The reference-data store that SyncReferenceData writes (country and exchange lists).
    internal static class Others
    {
        internal const string ConnectionStringSQLite = "Data Source={0};Pooling=true;FailIfMissing=false";
        internal const string PriceQualitySQL = "CREATE TABLE IF NOT EXISTS ExchangeList (EXCHANGEID TEXT PRIMARY KEY, JSON TEXT);";
        internal const string AssetTypeCreateSql = "CREATE TABLE IF NOT EXISTS INSTRUMENTS (ASSETTYPE INTEGER PRIMARY KEY, JSON TEXT);";
        internal const string RegionCreateSql = "CREATE TABLE IF NOT EXISTS CountryList (ISOCODE TEXT PRIMARY KEY, JSON TEXT);";
        internal const string CountryInsertOrReplaceSql = "INSERT OR REPLACE INTO CountryList (ISOCODE, JSON) VALUES (?, ?);";
        internal const string ExchangeInsertOrReplaceSql = "INSERT OR REPLACE INTO ExchangeList (EXCHANGEID, JSON) VALUES (?, ?);";
    }

    // The symbol store that InitializeDatabase opens and SynchronizeStore trims.
    internal static class Constants
    {
        internal const string DB_SQL_DELETE_OLD_DATA = "DROP TABLE IF EXISTS OrderData;";
        internal const string DB_SQL_ORDERDATA_CREATE_TABLE = "CREATE TABLE IF NOT EXISTS OrderData (OrderId TEXT PRIMARY KEY, JSON TEXT);";
        internal const string DB_SQL_ORDER2DATA_CREATE_TABLE = "CREATE TABLE IF NOT EXISTS Symboles (Exchange TEXT, ExchangeIdentifier INTEGER, Symbol TEXT, ExchangeSymbol TEXT, ExchangeDesc TEXT, TickSize REAL, CurrencyMultiplier REAL, Country TEXT, Asset TEXT, Currency TEXT, Updated INTEGER DEFAULT 0);";
    }

    public partial class SaxoBank
    {
        // Symbols not refreshed since the cutoff (parameter tm, in ticks).
        private const string UpdatedDbwithtimespan = "SELECT ExchangeSymbol FROM Symboles WHERE Updated < @tm;";
    }
}
