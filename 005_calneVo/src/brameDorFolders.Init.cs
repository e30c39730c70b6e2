using System.IO;

namespace calneVo
{
    public static partial class brameDorFolders
    {
        /// <summary>
        /// The program's folders: rootFolder is the user's documents folder of the program, and
        /// each other folder is a sub-folder of it. All are created on first use.
        /// </summary>
        static brameDorFolders()
        {
            rootFolder = UserFolders.Documents;
            logsFolder = Create("Logs");
            workspaceFolder = Create("Workspaces");
            templateFolder = Create("Templates");
            chartFolder = Create("Charts");
            strategyFolder = Create("Strategies");
            expertFolder = Create("Experts");
            scannerFolder = Create("Scanners");
            reportFolder = Create("Reports");
            imageFolder = Create("Images");
            exportedFolder = Create("Exported");
            functionFolder = Create("Functions");
            symbolsFolder = Create("Symbols");
            indicatorFolder = Create("Indicators");
            watchlistFolder = Create("Watchlists");
            conditionsFolder = Create("Conditions");
            expertListFolder = Create("ExpertLists");
            optimizationsFolder = Create("Optimizations");
            layoutFolder = Create("Layouts");
            filtersFolder = Create("Filters");
            overspreadFolder = Create("Overspread");
            soundFolder = Create("Sounds");
        }

        private static string Create(string name)
        {
            string path = Path.Combine(rootFolder, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
