/*
 * Confirms an order with the user and, if the prompt turns confirmations off, tells each connected
 * data feed. Multi-leg and single requests take separate confirm paths, either of which may clear
 * askConfirm by reference.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace DataFeed
{
	public partial class FrmOrderConfirmation : MetroForm
	{
		private int StepIndex;

		private beeTableLayoutPanel layoutPanel;

		private Label MessageLabel;

		private Label OrderLabel;

		private Label PriceLabel;

		private Label QuantityLabel;

		private Label SymbolLabel;

		private ButtonX YesButton;

		private ButtonX NoButton;

		private DevComponents.DotNetBar.Controls.CheckBoxX DontAskAgainCheckBox;

		private ButtonX CancelButton;

		private StyleManagerAmbient StyleManager;

		private Label NoteLabel;

		private ToolTip HelpToolTip;

		private ButtonX OkButton;

		private SecurityTypeExtensions.OrderPanel SecurityInfo;

		public static bool AskOrderConfirm(OrderRequest request, double price, ref bool askConfirm)
		{
			// The flag is saved before the prompt so that only a switch from true to false during
			// this call triggers the notification below.
			bool wasAsking = askConfirm;
			// A MultiLegOrderRequest goes to ConfirmMultiLegOrder; any other request, including
			// null, goes to ConfirmOrder.
			MultiLegOrderRequest multiLegRequest = request as MultiLegOrderRequest;
			bool result = multiLegRequest != null
				? ConfirmMultiLegOrder(multiLegRequest, price, ref askConfirm)
				: ConfirmOrder(request, price, ref askConfirm);
			if (wasAsking && !askConfirm)
			{
				foreach (KeyValuePair<string, IDataFeed> feed in DataManager.ConnectedDataFeeds)
				{
					// Null feed entries are skipped.
					if (feed.Value != null)
					{
						feed.Value.OrderConfirmationDisabled();
					}
				}
			}
			return result;
		}
	}
}
