/*
 * Maps a Bloomberg rate record onto an editable entry and back. Ticker, Exchange and Ratio are
 * stored in one shared LabelAmount object, while Label and Notes sit in plain fields. Refresh
 * copies a DbBloombergRatesData into the entry, taking its ticker only on request.
 * ToDbBloombergRatesData builds a fresh record from the current values, and ToString writes them
 * as key=value lines.
 */
using System.Globalization;
using System.Text;
using galdaLio.BloombergImport;

namespace PortfolioCharts
{
    /// <summary>
    /// Represents extra parameters of bloomberg. 
    /// Ticker, value name and name of this instrument.
    /// </summary>
    internal sealed partial class BloombergRateEntry
    {
        string _label;
        string _notes;
        /// <summary>
        /// Backs three properties: Ticker is stored in its Label, Exchange in its Description and
        /// Ratio in its Amount.
        /// </summary>
        private JsonNetSerializer.LabelAmount _values = new JsonNetSerializer.LabelAmount();

        public string Ticker
        {
            get
            {
                return _values.Label;
            }
            set
            {
                _values.Label = value;
            }
        }

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        /// <summary>
        /// Exchange holds the record's Description, not an exchange code; it is copied both ways in
        /// Refresh and ToDbBloombergRatesData.
        /// </summary>
        public string Exchange
        {
            get
            {
                return _values.Description;
            }
            set
            {
                _values.Description = value;
            }
        }

        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                _notes = value;
            }
        }

        public double Ratio {get {return _values.Amount;} set {_values.Amount = value;}}

        public BloombergRateEntry()
        {
            var tag = string.Empty;
            Notes = tag;
            Exchange = tag;
            Label = tag;
            Ticker = tag;
            // Starts at 1, the same value Refresh uses when the record has no ratio.
            Ratio = 1;
        }

        public void Refresh(DbBloombergRatesData bloomberg, bool value = false)
        {
            // A null record leaves every property as it was.
            if (bloomberg == null) return;
            // With the default false, the existing Ticker is kept while the other four properties
            // are replaced.
            if (value)
            {
                Ticker = bloomberg.Ticker;
            }
            Label = bloomberg.CheapestToDelivery;
            Exchange = bloomberg.Description;
            Notes = bloomberg.Name;
            // The record's Ratio is nullable, so null becomes 1 (null gives 1, while 0.5 stays
            // 0.5).
            Ratio = bloomberg.Ratio ?? 1;
        }

        /// <summary>
        /// Convert config element to ratio element.
        /// </summary>
        /// <returns>Ratio element.</returns>
        public DbBloombergRatesData ToDbBloombergRatesData()
        {
            // Each call returns a new record, and unlike Refresh it always copies Ticker.
            var bloomberg = new DbBloombergRatesData();
            bloomberg.Name = Notes;
            bloomberg.Description = Exchange;
            bloomberg.CheapestToDelivery = Label;
            bloomberg.Ratio = Ratio;
            bloomberg.Ticker = Ticker;
            return bloomberg;
        }

        public override string ToString()
        {
            var toString = new StringBuilder();
            toString.Append("Ticker=");
            toString.Append(Ticker);
            toString.AppendLine();
            toString.Append("Label=");
            toString.Append(Label);
            toString.AppendLine();
            // The key names in this output differ from the property names: Exchange is printed as
            // ValueName and Notes as Name.
            toString.Append("ValueName=");
            toString.Append(Exchange);
            toString.AppendLine();
            toString.Append("Name=");
            toString.Append(Notes);
            toString.AppendLine();
            toString.Append("Ratio=");
            // Invariant culture keeps a dot as the decimal separator in every locale, so 0.5
            // prints as "0.5"; no line break follows this last value.
            toString.Append(Ratio.ToString(CultureInfo.InvariantCulture));
            return toString.ToString();
        }
    }
}
