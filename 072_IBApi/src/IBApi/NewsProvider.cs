namespace IBApi
{
    /// <summary>
    /// Provides news provider name and code
    /// </summary>
    public class NewsProvider
    {
        /// <summary>
        /// Provides news provider code
        /// </summary>
        public string ProviderCode { get; set; }
        /// <summary>
        /// Provides news provider name
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// Parameterless constructor leaves both properties null, so callers that fill fields one
        /// at a time must set them before use.
        /// </summary>
        public NewsProvider() { }

        public NewsProvider(string providerCode, string providerName)
        {
            ProviderCode = providerCode;
            ProviderName = providerName;
        }
    
        // Text form of a protobuf message.
        internal static string ToDiagnosticString<T>(T message, char a, int b) where T : Google.Protobuf.IMessage
        {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(message);
        }
    }
}
