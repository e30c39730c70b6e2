namespace galdaLio.BloombergImport
{
    /// <summary>
    /// This is a configuration entity for the SQLite Table Bloomberg Rates Data
    /// </summary>
    public class DbBloombergRatesData
    {
        /// <summary>
        /// This holds the regex object which is used for ticker pattern matching
        /// </summary>
        private System.Text.RegularExpressions.Regex m_regex;

        /// <summary>
        /// Initializes an instance of an object
        /// </summary>
        public DbBloombergRatesData()
        {
            // Ticker is Required.Always, so deserialized records never keep this null. The
            // optional strings and Ratio stay null when their keys are missing or null in the
            // JSON, which lets callers tell an absent ratio from zero.
            this.Ticker = this.Name = this.Description =
                this.CheapestToDelivery = null;
            this.Ratio = null;
        }

        /// <summary>
        /// Gets / sets the cheapest to delivery indication
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "cheapest_to_delivery",
                                      Required = Newtonsoft.Json.Required.Default,
                                      NullValueHandling =
                                         Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CheapestToDelivery { get; set; }

        /// <summary>
        /// Gets / sets the description property
        /// </summary>
        /// <returns>The description</returns>
        [Newtonsoft.Json.JsonProperty(PropertyName = "description",
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Gets / sets the name property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "name",
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Gets / sets the ratio
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "ratio", 
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? Ratio { get; set; }

        /// <summary>
        /// Gets / sets a regex expression for rates which represents this data set
        /// </summary>
        [Newtonsoft.Json.JsonProperty(
            PropertyName = "ticker", Required = Newtonsoft.Json.Required.Always)]
        public string Ticker { get; set; }

        /// <summary>
        /// Gets the regex
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public System.Text.RegularExpressions.Regex Regex
        {
            // Ticker is treated as a pattern rather than a literal ticker, so without ^ and $ it
            // matches any text containing it.
            get
            {
                if (this.m_regex != null)
                {
                    return this.m_regex;
                }
                else
                {
                    // An empty ticker passes Required.Always and gives null here, uncached.
                    if (string.IsNullOrEmpty(this.Ticker))
                    {
                        return null;
                    }
                    else
                    {
                        // Compiled on first read and kept; reassigning Ticker later leaves this
                        // object in place. Invalid syntax throws ArgumentException each time the
                        // property is read.
                        this.m_regex = new System.Text.RegularExpressions.Regex(
                            this.Ticker, 
                            System.Text.RegularExpressions.RegexOptions.Compiled);;
                        return this.m_regex;
                    }
                }
            }
        }
    }
}
