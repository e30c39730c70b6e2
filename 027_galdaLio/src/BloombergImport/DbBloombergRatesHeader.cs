namespace galdaLio.BloombergImport
{
    /// <summary>
    /// This is a configuration entity for the SQLite Table Bloomberg Rates Header
    /// </summary>
    public class DbBloombergRatesHeader
    {
        /// <summary>
        /// This holds the regex object which is used for pattern matching
        /// </summary>
        private System.Text.RegularExpressions.Regex m_regex;

        /// <summary>
        /// Gets / sets the benchmark name
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "benchmark", 
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Benchmark { get; set; }

        /// <summary>
        /// Gets / sets the id property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(
            PropertyName = "id", Required = Newtonsoft.Json.Required.Always)]
        public int Id { get; set; }

        /// <summary>
        /// Gets / sets the portfolio name
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "portfolio_name_regex",
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling =
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PortfolioNameRegex { get; set; }

        /// <summary>
        /// Gets the regex property
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public System.Text.RegularExpressions.Regex Regex
        {
            // portfolio_name_regex is optional, so a header read without it returns null here and
            // callers must allow for that.
            get
            {
                if (this.m_regex != null)
                {
                    return this.m_regex;
                }
                else
                {
                    // Null results are not cached, so this check runs on every read until a
                    // pattern is set.
                    if (string.IsNullOrEmpty(this.PortfolioNameRegex))
                    {
                        return null;
                    }
                    else
                    {
                        // Built once with RegexOptions.Compiled and reused; changing
                        // PortfolioNameRegex afterwards does not rebuild it. Invalid syntax throws
                        // ArgumentException.
                        this.m_regex = new System.Text.RegularExpressions.Regex(
                            this.PortfolioNameRegex, 
                            System.Text.RegularExpressions.RegexOptions.Compiled);;
                        return this.m_regex;
                    }
                }
            }
        }
    }
}
