/*
 * Static helpers that each do one member access on a control or data feed, but only when code XOR
 * mask equals a fixed constant; otherwise they change nothing, and ReadQueueLength returns 15.
 */
using lorriTix;
using IB;
using Nevron.UI.WinForm.Controls;
using TradingRoom;

namespace App.Ribbon
{
	internal sealed partial class DataFeedGridForm: DevComponents.DotNetBar.Metro.MetroForm
	{
		internal static void SubscribeRemovePair<T0>(T0 result, ctlCointegrationResult.OnRemovePairDelegate handler, int code, short mask) where T0 : ctlCointegrationResult
		{
			// For example, code 5 and mask 6 give 3, so the handler is attached.
			if (((code ^ mask) - 3) == 0)
			{
				result.OnRemovePair += handler;
			}
		}

		internal static int ReadQueueLength<T0>(T0 feed, int code, short mask) where T0 : IBDataFeed
		{
			if (((code ^ mask) - 94) != 0)
			{
				return 15;
			}
			return feed.ContractDetailsQueueLength;
		}

		internal static void ApplyVisibility<T0>(T0 room, bool visible, char code, char mask) where T0 : ctlTradingRoom
		{
			if (((mask ^ code) - 108) == 0)
			{
				room.CurrentlyVisible = visible;
			}
		}

		internal static void ApplyDrawState<T0>(T0 info, bool draw, short code, int mask) where T0 : NRenderInfo
		{
			// Both values widen to int before the XOR, so mixing short and int compares exactly.
			if (((mask ^ code) - 112) == 0)
			{
				info.Draw = draw;
			}
		}
	}
}
