using System.IO;
using calneVo;

namespace zalneBex
{
    /// <summary>
    /// Where the named logs are written: LogPath under LogDirectory. Both can be set before the
    /// first log is used.
    /// </summary>
    public static class Configuration
    {
        public static string LogDirectory { get; set; } = UserFolders.AppData;

        public static string LogPath { get; set; } = "Logs";
    }

    public static class CoreHelpers
    {
        /// <summary>
        /// Sets up the shared log4net repository once: the settings in the program's config file
        /// when it has a log4net section, else a repository with level Info and no appenders of
        /// its own (each Logger adds its file appender).
        /// </summary>
        public static void ConfigureLogging()
        {
            var repository = (log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository();
            if (repository.Configured)
                return;
            if (System.Configuration.ConfigurationManager.GetSection("log4net") != null)
                log4net.Config.XmlConfigurator.Configure(repository);
            if (repository.Configured)
                return;
            repository.Root.Level = log4net.Core.Level.Info;
            repository.Configured = true;
        }
    }

    public partial class Logger
    {
        /// <summary>The folder the named logs are written to.</summary>
        public static string LogFilesDir => Path.Combine(Configuration.LogDirectory, Configuration.LogPath);
    }
}
