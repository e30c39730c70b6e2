namespace galdaLio.BloombergImport
{
    /// <summary>
    /// This is a configuration entity for the SQLite Table Bloomberg Currencies
    /// </summary>
    public class DbBloombergCurrencies
    {
        /// <summary>
        /// This holds the regex object which is used for pattern matching
        /// </summary>
        private System.Text.RegularExpressions.Regex m_regex;

        /// <summary>
        /// Initializes an instance of an object
        /// </summary>
        public DbBloombergCurrencies()
        {
            // Both stay null for instances built in code. JSON input must supply a non-null
            // currency, and a missing or null volatility leaves Volatility null.
            this.Currency = null;
            this.Volatility = null;
        }

        /// <summary>
        /// Gets / sets the currency property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(
            PropertyName = "currency", Required = Newtonsoft.Json.Required.Always)]
        public string Currency { get; set; }

        /// <summary>
        /// Gets / sets the rate
        /// </summary>
        [Newtonsoft.Json.JsonProperty(
            PropertyName = "rate", Required = Newtonsoft.Json.Required.Always)]
        public double Rate { get; set; }

        /// <summary>
        /// Gets / sets the volatility
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "volatility",
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? Volatility { get; set; }

        /// <summary>
        /// Gets the regex
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public System.Text.RegularExpressions.Regex Regex
        {
            get
            {
                if (this.m_regex != null)
                {
                    return this.m_regex;
                }
                else
                {
                    // Currency doubles as the match pattern, so an empty one yields null rather
                    // than a regex that matches everything.
                    if (string.IsNullOrEmpty(this.Currency))
                    {
                        return null;
                    }
                    else
                    {
                        // Compiled and cached on first use; a later change to Currency does not
                        // rebuild it.
                        this.m_regex = new System.Text.RegularExpressions.Regex(
                            this.Currency, 
                            System.Text.RegularExpressions.RegexOptions.Compiled);;
                        return this.m_regex;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the inverse currency
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string InverseCurrency
        {
            get
            {
                // Only the length is checked, so any six-character value is split. Anything else
                // gives an empty string, not null.
                if (string.IsNullOrEmpty(Currency) || this.Currency.Length != 6)
                {
                    return string.Empty;
                }
                else
                {
                    // For example, "EURUSD" splits into "EUR" and "USD", and "USDEUR" is returned.
                    string sec1 = this.Currency.Substring(0, 3);
                    string sec2 = this.Currency.Substring(3, 3);
                    return string.Format("{0}{1}", sec2, sec1);
                }
            }
        }
    }
}
