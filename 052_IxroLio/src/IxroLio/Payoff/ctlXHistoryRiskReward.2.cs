/*
 * Exposes an info-bar change event, raised only through a private helper.
 */
using System;

using IxroLio.UI;



namespace IxroLio.Payoff

{

	public partial class ctlXHistoryRiskReward : AbstractPartControl

	{

		public event EventHandler OnInfoBarChanged;
		private void Raise_OnInfoBarChanged()
		{
			// Does nothing when no handler is subscribed.
			OnInfoBarChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
