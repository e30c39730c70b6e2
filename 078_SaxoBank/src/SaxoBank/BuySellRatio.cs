/*
 * Carries six optional client buying and selling figures, one for each of day end, week end and
 * month end, as nullable decimals that Newtonsoft.Json reads and writes under the same member
 * names. Each property only passes its value to or from one private field, so nothing is computed
 * or checked here. A member that is missing from the JSON, or null in it, leaves the property
 * null.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal sealed class BuySellRatio
    {
        /// <summary>
        /// These six fields back the properties. Null means there is no figure, which differs from
        /// a figure of 0.
        /// </summary>
        private decimal? dayEndClientsBuying;
        private decimal? dayEndClientsSelling;
        private decimal? monthEndClientsBuying;
        private decimal? monthEndClientsSelling;
        private decimal? weekEndClientsBuying;
        private decimal? weekEndClientsSelling;

        /// <summary>
        /// Required.Default lets the member be missing or null on input. NullValueHandling.Ignore
        /// drops it from output while it is null, so an object with only DayEndClientsBuying set
        /// serializes to just that one member.
        /// </summary>
        [JsonProperty(PropertyName = "DayEndClientsBuying", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? DayEndClientsBuying
        {
            get
            {
                return this.dayEndClientsBuying;
            }
            
            set
            {
                this.dayEndClientsBuying = value;
            }
        }

        [JsonProperty(PropertyName = "DayEndClientsSelling", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? DayEndClientsSelling
        {
            get
            {
                return this.dayEndClientsSelling;
            }
            
            set
            {
                this.dayEndClientsSelling = value;
            }
        }

        [JsonProperty(PropertyName = "MonthEndClientsBuying", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MonthEndClientsBuying
        {
            get
            {
                return this.monthEndClientsBuying;
            }
            
            set
            {
                this.monthEndClientsBuying = value;
            }
        }

        [JsonProperty(PropertyName = "MonthEndClientsSelling", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MonthEndClientsSelling
        {
            get
            {
                return this.monthEndClientsSelling;
            }
            
            set
            {
                this.monthEndClientsSelling = value;
            }
        }

        [JsonProperty(PropertyName = "WeekEndClientsBuying", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? WeekEndClientsBuying
        {
            get
            {
                return this.weekEndClientsBuying;
            }
            
            set
            {
                this.weekEndClientsBuying = value;
            }
        }

        [JsonProperty(PropertyName = "WeekEndClientsSelling", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public decimal? WeekEndClientsSelling
        {
            get
            {
                return this.weekEndClientsSelling;
            }
            
            set
            {
                this.weekEndClientsSelling = value;
            }
        }

        #region ctor

        /// <summary>
        /// Starts all six figures as null until deserialization or a caller fills them in.
        /// </summary>
        public BuySellRatio()
        {
            // Because decimal? is a value type, each property assigned from one temporary gets its
            // own copy. Setting WeekEndClientsSelling later does not change DayEndClientsSelling.
            decimal? tempVar = null;
            
            this.WeekEndClientsSelling = tempVar;
            this.DayEndClientsSelling = tempVar;
            
            decimal? tempVar2 = null;
            
            
            this.WeekEndClientsBuying = tempVar2;
            
            this.DayEndClientsBuying = tempVar2;
            
            decimal? tempVar3 = null;
            
            this.MonthEndClientsSelling = tempVar3;
            
            this.MonthEndClientsBuying = tempVar3;
        }
        #endregion
    }
}
