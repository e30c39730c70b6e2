/*
 * Turns a socket event into a status-bar update by parsing its first argument as JSON and showing
 * its UserPrompt text, or genericErrorMessage when that field is missing, whatever its
 * controllerId.
 */
using Newtonsoft.Json;

namespace TradingRoom
{
	public partial class TradingRoom
	{
		private sealed class StatusMessageHandler
		{
			public ControllerItem Controller;

			internal void UpdateStatusFromMessage(object e)
			{
				var message = e as SocketIOClient.Messages.JsonEncodedEventMessage;
				dynamic data = JsonConvert.DeserializeObject(message.Args[0].ToString());

				if (data["controllerId"] == "status")
				{
					// The null-coalescing fallback covers a missing or null UserPrompt field, so
					// the status bar always receives a string.
					string userPrompt = data["UserPrompt"] ?? genericErrorMessage;

					Controller.tradingRoom.UpdateStatusBar(userPrompt);
				}
				else
				{
					string userPrompt = data["UserPrompt"] ?? genericErrorMessage;

					Controller.tradingRoom.UpdateStatusBar(userPrompt);
				}
			}
		}
	}
}
