/*
 * Holds static read-only paths, one field for each kind of stored item, from logs and workspaces
 * to sounds. Because the fields are static readonly, each path can only be assigned while the type
 * is initialized. After that it stays fixed for the rest of the process, so every caller reads the
 * same values.
 */
namespace calneVo
{
    public static partial class brameDorFolders
    {
        public static readonly string rootFolder;
        public static readonly string logsFolder;
        public static readonly string workspaceFolder;
        public static readonly string templateFolder;
        public static readonly string chartFolder;
        public static readonly string strategyFolder;
        public static readonly string expertFolder;
        public static readonly string scannerFolder;
        public static readonly string reportFolder;
        public static readonly string imageFolder;
        public static readonly string exportedFolder;
        public static readonly string functionFolder;
        public static readonly string symbolsFolder;
        public static readonly string indicatorFolder;
        public static readonly string watchlistFolder;
        public static readonly string conditionsFolder;
        public static readonly string expertListFolder;
        public static readonly string optimizationsFolder;
        public static readonly string layoutFolder;
        public static readonly string filtersFolder;
        public static readonly string overspreadFolder;
        /// <summary>
        /// Like every field here, this stays null, the default for a string, if initialization
        /// never assigns it.
        /// </summary>
        public static readonly string soundFolder;
    }
}
