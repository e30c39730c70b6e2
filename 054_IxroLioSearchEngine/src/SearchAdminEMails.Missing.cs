// Used by SearchAdminEMails (the administrators' e-mail list 055's master strategy editor edits): the folder helper,
// the tradable type and its text, and the type logger it names, which no file holds; only the members called.
using System;
using System.IO;

namespace IxroLio.Search.Engine
{
    internal enum SearchTradableType
    {
        Option,
        Stock
    }

    internal static class TradableTypeExtension
    {
        internal static string ToTradableString(SearchTradableType type) => type.ToString();
    }

    internal enum AppType
    {
        UserApplication
    }

    internal enum CompanyType
    {
        ObbenoSoftware
    }

    internal static class AppDataHelper
    {
        // The machine's program data folder, then the company's and the product's folder; nothing says which folder
        // the application type picks, so it picks none. The folder is not made here: the callers read only what exists.
        internal static string ProgramDataFolder(AppType app, CompanyType company, string product, string fileName) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), company.ToString(), product, fileName);
    }

    internal static class TypeLoggerExtension
    {
        // The search engine's log, as its other classes write to it.
        internal static zalneBex.Logger Logger(this Type type) => zalneBex.Logger.Iceberg;
    }
}
