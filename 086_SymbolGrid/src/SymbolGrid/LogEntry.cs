namespace SymbolGrid
{
	/// <summary>
	/// One queued request; Target is the connection to close, or receives the one opened.
	/// </summary>
	internal sealed class LogEntry
	{
		public LogLevel Level;

		public ConnectionState Category;

		public FeedBridge Target;

		public string Message = string.Empty;
	}
}
