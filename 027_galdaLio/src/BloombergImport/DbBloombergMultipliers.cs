namespace galdaLio.BloombergImport
{
    /// <summary>
    /// This is a configuration entity for the SQLite Table Bloomberg Multipliers
    /// </summary>
    public class DbBloombergMultipliers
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
        /// Gets / sets the multiplier property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(
            PropertyName = "multiplier", Required = Newtonsoft.Json.Required.Always)]
        public double Multiplier { get; set; }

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
        /// Gets / sets the use delta ratio property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "use_delta_ratio",
                                      Required = Newtonsoft.Json.Required.Always)]
        public int UseDeltaRatio { get; set; }

        /// <summary>
        /// Gets / sets the vega multiplier property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "vega_multiplier", 
                                      Required = Newtonsoft.Json.Required.Always)]
        public double VegaMultiplier { get; set; }

        /// <summary>
        /// Gets the regex property
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public System.Text.RegularExpressions.Regex Regex
        {
            // The compiled object is created on first read and reused for the life of this
            // instance, so the cost of RegexOptions.Compiled is paid once.
            get
            {
                if (this.m_regex != null)
                {
                    return this.m_regex;
                }
                else
                {
                    // Required.Always rejects a null pattern from JSON but not an empty string,
                    // which lands here and yields null.
                    if (string.IsNullOrEmpty(this.Pattern))
                    {
                        return null;
                    }
                    else
                    {
                        // Construction throws ArgumentException for an invalid pattern, and the
                        // field stays null, so the exception repeats on each read. Changing
                        // Pattern after this point does not refresh the cache.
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
