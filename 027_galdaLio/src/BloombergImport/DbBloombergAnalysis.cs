namespace galdaLio.BloombergImport
{
    /// <summary>
    /// This is a configuration entity for the SQLite Table Bloomberg Analysis
    /// </summary>
    public class DbBloombergAnalysis
    {
        /// <summary>
        /// This is used for the compiled regex pattern search
        /// </summary>
        private System.Text.RegularExpressions.Regex m_regex;

        /// <summary>
        /// Gets / sets the id property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(
            PropertyName = "id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>
        /// Gets / sets the is percent property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(
            PropertyName = "is_percent", Required = Newtonsoft.Json.Required.Always)]
        public int IsPercent { get; set; }

        /// <summary>
        /// Gets / sets the pattern property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(
            PropertyName = "pattern", Required = Newtonsoft.Json.Required.Always)]
        public string Pattern { get; set; }

        /// <summary>
        /// Gets / sets the price multiplier property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "price_multiplier",
                                      Required = Newtonsoft.Json.Required.Always)]
        public double PriceMultiplier { get; set; }

        /// <summary>
        /// Gets the regex property
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public System.Text.RegularExpressions.Regex Regex
        {
            // Compiled lazily on first read and cached, so the RegexOptions.Compiled cost is paid
            // once per instance. Later reads return the same object even if Pattern has been
            // reassigned since.
            get
            {
                if (this.m_regex != null)
                {
                    return this.m_regex;
                }
                else
                {
                    // A null or empty pattern gives null and nothing is cached, so callers must
                    // check for null before matching.
                    if (string.IsNullOrEmpty(this.Pattern))
                    {
                        return null;
                    }
                    else
                    {
                        // An invalid pattern throws ArgumentException here. Since nothing is
                        // stored, each later read throws again.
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
