using System.Drawing;

namespace App.MarketSessions
{
	internal sealed partial class BrokerAccountsPanel
	{
		/// <summary>
		/// XOR minus 40 selects the colour: 0 gives Transparent, 1 DimGray, 2 Green; other values
		/// give default(Color), which is the empty colour.
		/// </summary>
		internal static Color GetStatusColor(short keyA, int keyB)
		{
			switch ((keyB ^ keyA) - 40)
			{
				case 0:
					return Color.Transparent;
				case 1:
					return Color.DimGray;
				case 2:
					return Color.Green;
				default:
					return default(Color);
			}
		}
	}
}
