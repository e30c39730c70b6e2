/*
 * Holds a version string and consumes it piece by piece: each GetStrippedServerVer call returns
 * the text before the first match of msg and keeps only the text after it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace IBApi
{
    internal sealed class Encoder
    {
        private string _serverVersion;

        public Encoder(string serverVer) =>
            ServerVersion = serverVer;

        private string SetServerVerFromMsg(string msg) =>
            ServerVersion.Substring(ServerVersion.IndexOf(msg, StringComparison.Ordinal) + msg.Length);

        public string GetStrippedServerVer(string msg)
        {
            // For example, "a|b" with "|" returns "a" and keeps "b". If msg is absent, IndexOf
            // gives -1 and Substring throws.
            var stripServerVersion = ServerVersion.Substring(0, ServerVersion.IndexOf(msg, StringComparison.Ordinal));
            ServerVersion = SetServerVerFromMsg(msg);
            return stripServerVersion;
        }

        public string ServerVersion
        {
            get => _serverVersion;
            private set => _serverVersion = value;
        }
    }
}
