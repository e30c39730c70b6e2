using SocketIOClient;

namespace TradingRoom
{
	/// <summary>
	/// The string table that DecodeString reads is not in the source.
	/// </summary>
	public partial class ControllerItem
	{
		internal static string DecodeString(int a, int b, int c, char d)
		{
			return string.Empty;
		}

		internal static void ReconnectClient<T0>(T0 client, int key1, int key2) where T0 : Client
		{
			client.Close();
			client.Connect();
		}
	}
}
