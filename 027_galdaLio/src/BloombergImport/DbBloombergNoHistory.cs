namespace galdaLio.BloombergImport
{
    /// <summary>
    /// This is a configuration entity for the SQLite Table Bloomberg No History
    /// </summary>
    public class DbBloombergNoHistory
    {
        /// <summary>
        /// This holds the regex object which is used for pattern matching
        /// </summary>
        private System.Text.RegularExpressions.Regex m_regex;

        /// <summary>
        /// Gets / sets the Historical Volatility
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "historical_volatility", 
                                      Required = Newtonsoft.Json.Required.Always)]
        public double HistoricalVolatility { get; set; }

        /// <summary>
        /// Gets / sets the Pattern
        /// </summary>
        [Newtonsoft.Json.JsonProperty(
            PropertyName = "pattern", Required = Newtonsoft.Json.Required.Always)]
        public string Pattern { get; set; }

        /// <summary>
        /// The Standard deviation
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "standard_deviation",
                                      Required = Newtonsoft.Json.Required.Always)]
        public double StandardDeviation { get; set; }

        /// <summary>
        /// Gets the regex
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public System.Text.RegularExpressions.Regex Regex
        {
            // Lazily compiled from Pattern and cached; a later change to Pattern is not picked up.
            get
            {
                if (this.m_regex != null)
                {
                    return this.m_regex;
                }
                else
                {
                    // A null or empty pattern returns null instead of a regex that would match
                    // every input.
                    if (string.IsNullOrEmpty(this.Pattern))
                    {
                        return null;
                    }
                    else
                    {
                        // An invalid pattern makes the constructor throw ArgumentException.
                        // Nothing is cached, so each read retries and throws.
                        this.m_regex = new System.Text.RegularExpressions.Regex(
                            this.Pattern, 
                            System.Text.RegularExpressions.RegexOptions.Compiled);;
                        return this.m_regex;
                    }
                }
            }
        }
    }
}
