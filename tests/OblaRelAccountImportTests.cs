using System;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Xunit;

namespace Tests.OblaRelAccountImport
{
    /// <summary>079: the OblaRel feed's data import (DownloadAndExtract, run by its login) fetches the anagraphy zip
    /// from the address its settings name, unpacks it into its data folder and starts the account import
    /// (AccountsDetails.FileImporter) there; the import stops at its database connection string, whose text is in a
    /// string table not in the source.</summary>
    public class AccountImportTests
    {
        [Fact]
        public void FeedUnpacksDownloadedFileThenImportStopsAtHiddenConnectionString()
        {
            var root = Path.Combine(Path.GetTempPath(), "OblaRelImport_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var source = Path.Combine(root, "cmc.zip");
            // One futures row as ImportFile binds it (52 fields): root, month, description, contract value in 9.
            var fields = new string[52];
            fields[0] = "FIB"; fields[1] = "M"; fields[2] = "FTSE MIB"; fields[9] = "5";
            var line = string.Join(";", fields);
            using (var zip = ZipFile.Open(source, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("futures.txt").Open()))
                writer.WriteLine(line);
            string folder = beeSettings.Zenvirel.LocalDataFolder, url = beeSettings.Zenvirel.CMCPeriodsDataSource, name = beeSettings.Zenvirel.CMCZipFileName;
            try
            {
                beeSettings.Zenvirel.LocalDataFolder = Path.Combine(root, "data");
                beeSettings.Zenvirel.CMCPeriodsDataSource = new Uri(source).AbsoluteUri;
                beeSettings.Zenvirel.CMCZipFileName = "cmc{0}.zip";
                Assert.Equal(new Uri(source).AbsoluteUri, beeSettings.Zenvirel.CMCPeriodsDataSource);
                var feed = new OblaRel.OblaRel();
                var run = typeof(OblaRel.OblaRel).GetMethod("DownloadAndExtract", BindingFlags.Instance | BindingFlags.NonPublic);
                var error = Assert.Throws<TargetInvocationException>(() => run.Invoke(feed, null));
                Assert.Contains("Data Source", Assert.IsType<ArgumentException>(error.InnerException).Message);
                var anagraphy = Path.Combine(root, "data", "Anagraphy");
                Assert.Equal(new[] { line }, File.ReadAllLines(Path.Combine(anagraphy, "Anagraphy" + DateTime.Now.ToString("yyyyMMdd"), "futures.txt")));
                Assert.Empty(Directory.GetFiles(anagraphy));
            }
            finally
            {
                beeSettings.Zenvirel.LocalDataFolder = folder;
                beeSettings.Zenvirel.CMCPeriodsDataSource = url;
                beeSettings.Zenvirel.CMCZipFileName = name;
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ImportReadsDotDecimalsUnderACommaCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
                var flags = BindingFlags.Static | BindingFlags.NonPublic;
                var price = typeof(AccountsDetails.FileImporter).GetMethod("CreateDoubleParameter", flags);
                var size = typeof(AccountsDetails.FileImporter).GetMethod("CreateNumericParameter", flags);
                Assert.Equal(1.5, ((SQLiteParameter)price.Invoke(null, new object[] { "@p", "1.5" })).Value);
                Assert.Equal(0.25, ((SQLiteParameter)size.Invoke(null, new object[] { "@s", "0.25", 1d })).Value);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ImporterFindsTheSecurityZeroPriceAndSkipsAnOptionWithoutStockCode()
        {
            using (var connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                using (var command = new SQLiteCommand("CREATE TABLE optiondata (price REAL, security INTEGER, root TEXT, expiration TEXT, strike REAL, openint REAL);"
                    + "INSERT INTO optiondata VALUES (101.5, 0, 'FIB', '202406', NULL, NULL), (7, 1, 'FIB', '202406', NULL, NULL);", connection))
                    command.ExecuteNonQuery();
                var importer = (AccountsDetails.FileImporter)FormatterServices.GetUninitializedObject(typeof(AccountsDetails.FileImporter));
                var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                typeof(AccountsDetails.FileImporter).GetField("connection", flags).SetValue(importer, connection);
                var price = typeof(AccountsDetails.FileImporter).GetMethod("GetPrice2", flags);
                Assert.Equal(101.5, price.Invoke(importer, new object[] { new DataFeed.SymbolSelection { Symbol = "FIB.202406" } }));
                var option = new DataFeed.SymbolSelection { Symbol = "MTA.ENI", OptionsData = new DataFeed.OptionsSymbol { Zenvirel_UnderlyingMarketCode = "MTA", Zenvirel_UnderlyingStockCode = null } };
                Assert.Null(importer.GetOptionChain(option));
            }
        }
    }
}
