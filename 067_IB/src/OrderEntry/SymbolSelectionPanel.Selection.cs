/*
 * Turns the panel's symbol, contract and exchange inputs into a SymbolSelection and lets callers
 * subscribe to its selection events. ConfirmSelection calls BuildSymbolSelection, which checks
 * that four required text boxes are filled, reads the combo boxes, looks up category and currency
 * ids and fills a SymbolSelection. If the build succeeds, ConfirmSelection stores the result in
 * Selection and raises clickHandler. The add and remove methods change two separate handler fields
 * without locking.
 */
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using IB;
using IB.Resources;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace OrderEntry
{
	internal sealed partial class SymbolSelectionPanel : UserControl
	{
		private SymbolSelection BuildSymbolSelection()
		{
			if (string.IsNullOrEmpty(this.symbolTextBox.Text))
			{
				IBAccountParametersPanel.ShowTaskErrorDialog(ResourceBatch.ValidationTitle(), ResourceBatch.SymbolMissing(), true, null);
				return null;
			}
			if (string.IsNullOrEmpty(this.multiplierInput.Text))
			{
				IBAccountParametersPanel.ShowTaskErrorDialog(ResourceBatch.ValidationTitle(), ResourceBatch.MultiplierMissing(), true, null);
				return null;
			}
			// QuantityTextBox holds the exchange (it is copied to Exchange below), so an empty box
			// reports a missing exchange.
			if (string.IsNullOrEmpty(this.controls.QuantityTextBox.Text))
			{
				IBAccountParametersPanel.ShowTaskErrorDialog(ResourceBatch.ValidationTitle(), ResourceBatch.ExchangeMissing(), true, null);
				return null;
			}
			// PriceTextBox holds the currency, copied to Currency and matched against currency
			// names below.
			if (string.IsNullOrEmpty(this.controls.PriceTextBox.Text))
			{
				IBAccountParametersPanel.ShowTaskErrorDialog(ResourceBatch.ValidationTitle(), ResourceBatch.CurrencyMissing(), true, null);
				return null;
			}

			SymbolSelection result;
			try
			{
				string code = ctlBookSettings.DecodeText(7, 1650086698, null);

				// -1 marks "nothing selected" for both the tick and broker-costs ids.
				int num = -1;
				ComboItem tickItem = (ComboItem)this.controls.SideComboBox.SelectedItem;
				if (tickItem != null)
				{
					num = (int)tickItem.Value;
				}

				int num2 = -1;
				ComboItem brokerCostsItem = (ComboItem)this.brokerCostsComboBox.SelectedItem;
				if (brokerCostsItem != null)
				{
					num2 = (int)brokerCostsItem.Value;
				}

				double strike = 0.0;
				// A disabled or empty strike box leaves strike at 0.0; parsing uses the invariant
				// culture, so "12.5" gives 12.5. A parsed NaN also leaves strike at 0.0.
				if (this.strikeTextBox.Enabled && !string.IsNullOrEmpty(this.strikeTextBox.Text))
				{
					double value = Convert.ToDouble(this.strikeTextBox.Text, CultureInfo.InvariantCulture);
					if (!double.IsNaN(value))
					{
						strike = value;
					}
				}

				// The first category whose abbreviation equals the type combo text wins; with no
				// match, CategoryID stays -1.
				int categoryId = -1;
				foreach (KeyValuePair<int, CategoryDescription> category in Connection.categories)
				{
					if (category.Value != null && category.Value.Abbreviation == this.controls.TypeComboBox.Text)
					{
						categoryId = category.Key;
						break;
					}
				}

				int currencyId = -1;
				foreach (KeyValuePair<int, CurrencyDescription> currency in Connection.currencies)
				{
					if (currency.Value != null && currency.Value.Name == this.controls.PriceTextBox.Text)
					{
						currencyId = currency.Key;
						break;
					}
				}

				double pointValue = this.pointValueInput.Value;
				double lotSize = this.controls.AmountInput.Value;
				double multiplier = this.multiplierInput.Value;

				SymbolSelection symbolSelection;
				// Starting from CloneSymbolSelection of the current selection lets properties not
				// assigned below keep their earlier values.
				if (this.symbolSelection != null)
				{
					symbolSelection = frmCustomFilterExpiries.CloneSymbolSelection(this.symbolSelection);
					frmLoginNotice.SetSelectionText(symbolSelection, string.Empty);
				}
				else
				{
					symbolSelection = new SymbolSelection();
				}

				// SecurityID is reset to -1 on every build, even when starting from an existing
				// selection.
				symbolSelection.SecurityID = -1;
				symbolSelection.Symbol = this.symbolTextBox.Text;
				symbolSelection.SecurityType = this.controls.TypeComboBox.Text;
				// A disabled input stores a fixed default instead of its text: an empty expiry and
				// right, a pointValue and lotSize of 1.0, and a decoded constant for the
				// multiplier.
				symbolSelection.strExpiry = this.controls.InputTextBox.Enabled ? this.controls.InputTextBox.Text : string.Empty;
				symbolSelection.Strike = strike;
				symbolSelection.Right = this.rightComboBox.Enabled ? this.rightComboBox.Text : string.Empty;
				symbolSelection.Multiplier = this.multiplierInput.Enabled ? multiplier.ToString(CultureInfo.InvariantCulture) : OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943424, 7);
				symbolSelection.PointValue = this.pointValueInput.Enabled ? pointValue : 1.0;
				symbolSelection.LotSize = this.controls.AmountInput.Enabled ? lotSize : 1.0;
				symbolSelection.Exchange = this.controls.QuantityTextBox.Text;
				symbolSelection.PrimaryExchange = this.controls.StopTextBox.Text;
				symbolSelection.Currency = this.controls.PriceTextBox.Text;
				symbolSelection.LocalSymbol = this.localSymbolTextBox.Text;
				symbolSelection.TickID = num;
				symbolSelection.IncludeExpired = false;
				symbolSelection.BrokerCostsID = num2;
				symbolSelection.DataFeed = code;
				symbolSelection.CategoryID = categoryId;
				symbolSelection.CurrencyID = currencyId;
				symbolSelection.BrokerOrderParameters = ((this.BrokerOrderParametersProvider != null) ? this.BrokerOrderParametersProvider() : null);

				// Only admins can set ContractID, and only with integer text; for other text
				// ContractID keeps its cloned or default value.
				if (UserInfo.Admin && !string.IsNullOrEmpty(this.controls.NotesTextBox.Text))
				{
					int contractId;
					if (int.TryParse(this.controls.NotesTextBox.Text, out contractId))
					{
						symbolSelection.ContractID = contractId;
					}
				}

				// The adjustment runs after every field is assigned, so it receives the fully
				// populated selection.
				IBDataFeed.AdjustFTMIBFutures(symbolSelection);
				result = symbolSelection;
			}
			catch (Exception ex)
			{
				Logger.DFIB.Error(ex);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Uses a compare-exchange loop: if another thread replaces controls.ClickHandler between
		/// the read and the swap, the loop retries with the new value, so no concurrent
		/// subscription is lost.
		/// </summary>
		public void AddSelectionSubscriber(EventHandler AValue)
		{
			EventHandler value = this.controls.ClickHandler;
			EventHandler eventHandler;
			do
			{
				eventHandler = value;
				EventHandler combined = (EventHandler)Delegate.Combine(eventHandler, AValue);
				value = Interlocked.CompareExchange<EventHandler>(ref this.controls.ClickHandler, combined, eventHandler);
			}
			while (!ReferenceEquals(value, eventHandler));
		}

		public void RemoveSelectionSubscriber(EventHandler AValue)
		{
			EventHandler value = this.controls.ClickHandler;
			EventHandler eventHandler;
			do
			{
				eventHandler = value;
				EventHandler removed = (EventHandler)Delegate.Remove(eventHandler, AValue);
				value = Interlocked.CompareExchange<EventHandler>(ref this.controls.ClickHandler, removed, eventHandler);
			}
			while (!ReferenceEquals(value, eventHandler));
		}

		/// <summary>
		/// This field, unlike controls.ClickHandler, is the one ConfirmSelection raises after a
		/// successful build.
		/// </summary>
		public void AddSelectionChangedHandler(EventHandler AValue)
		{
			EventHandler value = this.clickHandler;
			EventHandler eventHandler;
			do
			{
				eventHandler = value;
				EventHandler combined = (EventHandler)Delegate.Combine(eventHandler, AValue);
				value = Interlocked.CompareExchange<EventHandler>(ref this.clickHandler, combined, eventHandler);
			}
			while (!ReferenceEquals(value, eventHandler));
		}

		public void RemoveSelectionChangedHandler(EventHandler AValue)
		{
			EventHandler value = this.clickHandler;
			EventHandler eventHandler;
			do
			{
				eventHandler = value;
				EventHandler removed = (EventHandler)Delegate.Remove(eventHandler, AValue);
				value = Interlocked.CompareExchange<EventHandler>(ref this.clickHandler, removed, eventHandler);
			}
			while (!ReferenceEquals(value, eventHandler));
		}

		private void ConfirmSelection(object sender, EventArgs e)
		{
			SymbolSelection symbol = this.BuildSymbolSelection();
			// On a failed build, Selection keeps its previous value and no handler is raised.
			if (symbol is null)
			{
				return;
			}
			this.Selection = symbol;
			this.clickHandler?.Invoke(this, EventArgs.Empty);
		}
	}
}
