using System;
using System.Configuration;
using MySql.Data.MySqlClient;

namespace SymbolManagerConnector
{
    /// <summary>
    /// Where the symbol database is. The server, user and password names in Connection are encoded
    /// and their table is not in the source, so they come from here: the program's .config
    /// appSettings (SymbolDB.Server, SymbolDB.Port, SymbolDB.Database, SymbolDB.ReadOnlyUser,
    /// SymbolDB.ReadOnlyPassword, SymbolDB.ReadWriteUser, SymbolDB.ReadWritePassword), else this
    /// machine, the code's own port and the users that sql/users.sql creates.
    /// </summary>
    public static class ConnectionSettings
    {
        public static string Server = Setting("SymbolDB.Server", "127.0.0.1");
        public static uint Port = uint.Parse(Setting("SymbolDB.Port", "6033"));
        public static string Database = Setting("SymbolDB.Database", "bee_syminfo");
        public static string ReadOnlyUser = Setting("SymbolDB.ReadOnlyUser", "bee_reader");
        public static string ReadOnlyPassword = Setting("SymbolDB.ReadOnlyPassword", "bee_reader_pw");
        public static string ReadWriteUser = Setting("SymbolDB.ReadWriteUser", "bee_writer");
        public static string ReadWritePassword = Setting("SymbolDB.ReadWritePassword", "bee_writer_pw");

        private static string Setting(string name, string defaultValue)
        {
            return ConfigurationManager.AppSettings[name] ?? defaultValue;
        }

        /// <summary>
        /// The connection string from the values the code gives, each empty one taken from the
        /// settings above; the port is the setting's.
        /// </summary>
        internal static string Build(string server, string dbName, string username, string password, uint timeout, bool write)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = string.IsNullOrEmpty(server) ? Server : server;
            builder.Port = Port;
            builder.Database = string.IsNullOrEmpty(dbName) ? Database : dbName;
            builder.UserID = string.IsNullOrEmpty(username) ? (write ? ReadWriteUser : ReadOnlyUser) : username;
            builder.Password = string.IsNullOrEmpty(password) ? (write ? ReadWritePassword : ReadOnlyPassword) : password;
            builder.ConnectionTimeout = timeout;
            builder.SslMode = MySqlSslMode.None;
            return builder.ConnectionString;
        }
    }
}
