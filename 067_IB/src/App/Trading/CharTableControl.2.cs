/*
 * Turns the contract fields typed into this control into a SymbolSelection and publishes it when
 * the user confirms. OnConfirmClicked calls BuildSymbolSelection, which first requires four text
 * boxes to be filled and then copies the fields into a selection. It uses each field's Enabled
 * flag to choose between the typed value and a fixed default. RefreshFieldStates sets those
 * Enabled flags from the security-type index, so it should run before a build for the defaults to
 * apply. On any exception the build logs and yields null, and the confirm handler then does
 * nothing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using IB;
using IB.Resources;
using SymbolManagerConnector;

namespace App.Trading
{
    internal sealed partial class CharTableControl : UserControl
    {
        private SymbolSelection BuildSymbolSelection()
        {
            // Each of the four checks calls CultureFormatHelper.ႤႼ and returns null at the first
            // empty or whitespace-only box, so no later check or parsing runs.
            if (string.IsNullOrWhiteSpace(SymbolBox.Text))
            {
                CultureFormatHelper.ႤႼ<string, string, IWin32Window>(IntLookup.ႳႰႤ(), IntLookup.ႳႰႷ(), true, null, 222, 129);
                return null;
            }
            if (string.IsNullOrWhiteSpace(ControlGroup.PriceInput.Text))
            {
                CultureFormatHelper.ႤႼ<string, string, IWin32Window>(IntLookup.ႳႰႤ(), IntLookup.ႳႰႭ(), true, null, 651, 724);
                return null;
            }
            if (string.IsNullOrWhiteSpace(ExchangeBox.Text))
            {
                CultureFormatHelper.ႤႼ<string, string, IWin32Window>(IntLookup.ႳႰႤ(), IntLookup.ႳႰႳ(), true, null, 618, 565);
                return null;
            }
            if (string.IsNullOrWhiteSpace(searchBox.Text))
            {
                CultureFormatHelper.ႤႼ<string, string, IWin32Window>(IntLookup.ႳႰႤ(), IntLookup.ႳႰႰ(), true, null, 2, 93);
                return null;
            }

            SymbolSelection result;
            try
            {
                // Read before any field is set, so the same value is stored on the selection
                // whatever the form holds.
                string dataFeed = TwsRequestQueue.LookupCachedString(7, 5, 222258894, 'j') as string;

                // -1 is kept when the combo box has no ComboItem selected; the same rule applies
                // to brokerCostsId below.
                int tickId = -1;
                var tickItem = ControlGroup.TypeComboBox.SelectedItem as beeUI.ComboItem;
                if (tickItem != null)
                {
                    tickId = (int)tickItem.Value;
                }

                int brokerCostsId = -1;
                var costsItem = ControlGroup.SideComboBox.SelectedItem as beeUI.ComboItem;
                if (costsItem != null)
                {
                    brokerCostsId = (int)costsItem.Value;
                }

                double strike = 0;
                if (StrikeBox.Enabled && !string.IsNullOrWhiteSpace(StrikeBox.Text))
                {
                    // Under invariant culture "1.5" gives 1.5, while non-numeric text throws and
                    // reaches the catch, making the whole build return null.
                    double parsed = Convert.ToDouble(StrikeBox.Text, CultureInfo.InvariantCulture);
                    // Typed "NaN" would parse to NaN, so it is stored as 0 instead.
                    strike = double.IsNaN(parsed) ? 0 : parsed;
                }

                int cat = -1;
                // The category is matched by its abbreviation against the security-type text, and
                // the first match wins. The static Equals handles a null entry, and with no match
                // cat stays -1.
                foreach (var item in SymbolManagerConnector.Connection.categories)
                {
                    if (Equals(item.Value?.Abbreviation, SecurityTypeBox.Text))
                    {
                        cat = item.Key;
                        break;
                    }
                }

                int cur = -1;
                // Entries whose value is not a CurrencyDescription compare as null and never
                // match, so cur stays -1 unless a name equals the currency text.
                foreach (var item in SymbolManagerConnector.Connection.currencies)
                {
                    if (Equals((item.Value as CurrencyDescription)?.Name, searchBox.Text))
                    {
                        cur = item.Key;
                        break;
                    }
                }

                double pointValue = ControlGroup.QuantityInput.Value;
                double lotSize = LotSizeInput.Value;
                double multiplier = ControlGroup.PriceInput.Value;

                SymbolSelection sym;
                // With a prior selection, that object goes through these two calls and then has
                // every field below assigned; otherwise a fresh instance is filled.
                if (ControlGroup.Selection != null)
                {
                    sym = (SymbolSelection)DecimalHelper.ႷႠ(ControlGroup.Selection, 883, 883);
                    FrmDisclaimer.ႣႥ<string, SymbolSelection>(sym, string.Empty, 706, 690);
                }
                else
                {
                    sym = new SymbolSelection();
                }

                sym.SecurityID = -1;
                sym.Symbol = SymbolBox.Text;
                sym.SecurityType = SecurityTypeBox.Text;
                sym.strExpiry = ControlGroup.NoteTextBox.Enabled ? ControlGroup.NoteTextBox.Text : string.Empty;
                sym.Strike = strike;
                sym.Right = RightBox.Enabled ? RightBox.Text : string.Empty;
                // The Enabled flags set by RefreshFieldStates pick the source. For example, a
                // disabled QuantityInput gives a PointValue of 1.0 whatever it displays.
                sym.Multiplier = ControlGroup.PriceInput.Enabled ? multiplier.ToString(CultureInfo.InvariantCulture) : EventRaiser.Ⴄ(2091355864, null, 8, 7L);
                sym.PointValue = ControlGroup.QuantityInput.Enabled ? pointValue : 1.0;
                sym.LotSize = LotSizeInput.Enabled ? lotSize : 1.0;
                sym.Exchange = ExchangeBox.Text;
                sym.PrimaryExchange = filterBox.Text;
                sym.Currency = searchBox.Text;
                sym.LocalSymbol = LocalSymbolBox.Text;
                sym.TickID = tickId;
                sym.IncludeExpired = false;
                sym.BrokerCostsID = brokerCostsId;
                sym.DataFeed = dataFeed;
                sym.CategoryID = cat;
                sym.CurrencyID = cur;
                sym.BrokerOrderParameters = BrokerOrderParametersProvider?.Invoke();

                // Only admins can set a contract id here; text that is not an integer leaves
                // ContractID unchanged.
                if (UserInfo.Admin && !string.IsNullOrEmpty(ControlGroup.CommentTextBox.Text))
                {
                    int contractId;
                    if (int.TryParse(ControlGroup.CommentTextBox.Text, out contractId))
                    {
                        sym.ContractID = contractId;
                    }
                }

                // Runs last, so it sees every field already assigned.
                IBDataFeed.AdjustFTMIBFutures(sym);
                result = sym;
            }
            catch (Exception ex)
            {
                // Any failure during the build ends up here as a null result instead of an
                // exception reaching the click handler.
                Logger.DFIB.Error(ex);
                result = null;
            }
            return result;
        }

        private void OnConfirmClicked(object sender, EventArgs e)
        {
            SymbolSelection selection = BuildSymbolSelection();
            if (selection == null)
            {
                return;
            }
            // Selection and the event change only after a successful build, so a failed confirm
            // leaves the previous Selection in place.
            Selection = selection;
            SymbolSelected?.Invoke(this, EventArgs.Empty);
        }

        private void RefreshFieldStates(object sender, EventArgs e)
        {
            bool detailsEnabled = SecurityTypeBox.SelectedIndex > 0;
            // Indexes 1 and 8 enable the option-only fields. Any index above 0 enables the detail
            // fields, and 0 or -1 disables both groups.
            bool optionFieldsEnabled = SecurityTypeBox.SelectedIndex == 1 || SecurityTypeBox.SelectedIndex == 8;

            ControlGroup.NoteTextBox.Enabled = detailsEnabled;
            RightBox.Enabled = optionFieldsEnabled;
            StrikeBox.Enabled = optionFieldsEnabled;
            ControlGroup.PriceInput.Enabled = detailsEnabled;
            LotSizeInput.Enabled = detailsEnabled;
            CurrencyLabel.Enabled = detailsEnabled;
            ExpiryLabel2.Enabled = optionFieldsEnabled;
            SecurityTypeLabel.Enabled = optionFieldsEnabled;
            RightLabel2.Enabled = detailsEnabled;
            ControlGroup.LotSizeLabel.Enabled = detailsEnabled;
            ControlGroup.TickSizeLabel.Enabled = detailsEnabled;
            ControlGroup.QuantityInput.Enabled = detailsEnabled;

            // When details stay enabled, the user's typed values are kept. Otherwise the disabled
            // fields are reset below so that hidden stale values are cleared.
            if (detailsEnabled)
            {
                return;
            }

            ControlGroup.NoteTextBox.Text = string.Empty;
            RightBox.SelectedIndex = -1;
            StrikeBox.Text = string.Empty;
            ControlGroup.PriceInput.Text = EventRaiser.Ⴄ(2091355861, null, 5, 1L);
            LotSizeInput.Text = EventRaiser.Ⴄ(2091355863, null, 7, 7L);
            ControlGroup.QuantityInput.Text = EventRaiser.Ⴄ(2091355863, null, 7, 3L);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not during finalization, and
            // the base class then finishes the cleanup.
            if (disposing && Components != null)
            {
                Components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
