namespace galdaLio.BloombergImport
{
    /// <summary>
    /// This is a configuration entity for the SQLite Table Bloomberg Import
    /// </summary>
    public class DbBloombergImport
    {
        /// <summary>
        /// This holds the regex object which is used for pattern matching
        /// </summary>
        private System.Text.RegularExpressions.Regex m_regex;

        /// <summary>
        /// Initializes an instance of an object
        /// </summary>
        public DbBloombergImport()
        {
            // Required.Always makes deserialization fail when underlying_name is missing or null,
            // so this null only persists for instances built in code.
            this.UnderlyingName = null;
            // The nullable settings stay null when absent from the JSON, since a missing key
            // leaves them untouched and NullValueHandling.Ignore skips explicit nulls.
            // ExoticPremiumConvention is also null by default, while ImportCCY2 is a plain int and
            // falls back to 0 in both cases.
            this.AvoidNotionalDelta = this.DeltaConvention = this.PremiumConvention =
              this.InvertRiskfreerate = this.NotionalMode = this.SecurityType = null;
        }

        /// <summary>
        /// Gets / sets the Avoid Notional Delta
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "avoid_notional_delta",
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AvoidNotionalDelta { get; set; }

        /// <summary>
        /// Gets / sets the delta convention
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "delta_convention",
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DeltaConvention { get; set; }

        /// <summary>
        /// Gets / sets the invert_riskfreerate
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "invert_riskfreerate",
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? InvertRiskfreerate { get; set; }

        /// <summary>
        /// Gets / sets the notional mode
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "notional_mode",
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? NotionalMode { get; set; }

        /// <summary>
        /// Gets / sets the Premium Convention
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "premium_convention",
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PremiumConvention { get; set; }

        /// <summary>
        /// Gets / sets the security type
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "security_type",
                                      Required = Newtonsoft.Json.Required.Default, 
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SecurityType { get; set; }

        /// <summary>
        /// Gets / sets the Underlying Name
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "underlying_name", 
                                      Required = Newtonsoft.Json.Required.Always)]
        public string UnderlyingName { get; set; }

        /// <summary>
        /// Gets / sets the exotic premium convention property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "exotic_premium_convention",
                                      Required = Newtonsoft.Json.Required.Default,
                                      NullValueHandling =
                                         Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? ExoticPremiumConvention { get; set; }

        /// <summary>
        /// Gets / sets the import ccy2 property
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "import_ccy2",
                                      Required = Newtonsoft.Json.Required.Default,
                                      NullValueHandling = 
                                          Newtonsoft.Json.NullValueHandling.Ignore)]
        public int ImportCCY2 { get; set; }

        /// <summary>
        /// Gets the regex property
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public System.Text.RegularExpressions.Regex Regex
        {
            // UnderlyingName is used as a regular expression, not a literal name. Characters such
            // as '.' or '+' carry pattern meaning, and an unanchored pattern also matches inside
            // longer names.
            get
            {
                if (this.m_regex != null)
                {
                    return this.m_regex;
                }
                else
                {
                    // No regex is cached for an empty name, so this check reruns on every read and
                    // callers get null.
                    if (string.IsNullOrEmpty(this.UnderlyingName))
                    {
                        return null;
                    }
                    else
                    {
                        // Built once with RegexOptions.Compiled; reassigning UnderlyingName
                        // afterwards has no effect on the returned object. An invalid pattern
                        // throws ArgumentException on every read.
                        this.m_regex = new System.Text.RegularExpressions.Regex(
                            this.UnderlyingName, 
                            System.Text.RegularExpressions.RegexOptions.Compiled);;
                        return this.m_regex;
                    }
                }
            }
        }
    }
}
