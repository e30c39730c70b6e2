/*
 * Models one position entry for JSON through Newtonsoft: instrument display data, exchange
 * details, greeks, the static and dynamic parts of the position, and two identifiers. MergeWith
 * folds another, possibly partial, copy of the same entry into this one. Parts that the other copy
 * carries are updated and the rest are kept. Nested parts are merged through their own MergeWith
 * instead of being replaced.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    internal class PositionResponse
    {
        private InstrumentDisplayAndFormat _DisplayAndFormat;
        private InstrumentExchangeDetails _Exchange;
        private Greeks _Greeks;
        private string _NetPositionID;
        private PositionStatic _PositionBase;
        private string _PositionID;
        private PositionDynamic _PositionView;

        [JsonProperty(PropertyName = "DisplayAndFormat", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InstrumentDisplayAndFormat DisplayAndFormat
        {
            get => _DisplayAndFormat;
            set => _DisplayAndFormat = value;
        }

        [JsonProperty(PropertyName = "Exchange", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InstrumentExchangeDetails Exchange
        {
            get => _Exchange;
            set => _Exchange = value;
        }

        [JsonProperty(PropertyName = "Greeks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Greeks Greeks
        {
            get => _Greeks;
            set => _Greeks = value;
        }

        [JsonProperty(PropertyName = "NetPositionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string NetPositionID
        {
            get => _NetPositionID;
            set => _NetPositionID = value;
        }

        [JsonProperty(PropertyName = "PositionBase", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionStatic PositionBase
        {
            get => _PositionBase;
            set => _PositionBase = value;
        }

        [JsonProperty(PropertyName = "PositionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PositionID
        {
            get => _PositionID;
            set => _PositionID = value;
        }

        [JsonProperty(PropertyName = "PositionView", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public PositionDynamic PositionView
        {
            get => _PositionView;
            set => _PositionView = value;
        }

        public PositionResponse()
        {
            this._DisplayAndFormat = default;
            this._Exchange = default;
            this._Greeks = default;
            this._NetPositionID = default;
            this._PositionBase = default;
            this._PositionID = default;
            this._PositionView = default;
        }

        /// <summary>
        /// Does nothing when rhs is null. For each nested part present in rhs, this side gets an
        /// empty instance if it has none, and rhs's part is then merged into it, so values already
        /// here stay unless rhs supplies them. A part that is null in rhs is skipped, so this
        /// method never sets a part back to null. The method is virtual, so a subclass can merge
        /// extra fields after calling it.
        /// </summary>
        public virtual void MergeWith(PositionResponse rhs)
        {
            if (rhs is object)
            {
                if (rhs.DisplayAndFormat is object)
                {
                    // Building a blank instance and merging into it, rather than assigning
                    // rhs.DisplayAndFormat, keeps this entry from taking over rhs's own object.
                    if (this.DisplayAndFormat is null)
                        this.DisplayAndFormat = new InstrumentDisplayAndFormat();
                    this.DisplayAndFormat.MergeWith(rhs.DisplayAndFormat);
                }

                if (rhs.Exchange is object)
                {
                    if (Exchange is null)
                        Exchange = new InstrumentExchangeDetails();
                    Exchange.MergeWith(rhs.Exchange);
                }

                if (rhs.Greeks is object)
                {
                    if (this.Greeks is null)
                        this.Greeks = new Greeks();
                    this.Greeks.MergeWith(rhs.Greeks);
                }

                // Strings follow a different rule from nested parts: an empty string in rhs counts
                // as absent and never overwrites an ID already set. Example: if this entry has "A"
                // and rhs has "", the result stays "A"; if rhs has "B", the result is "B".
                if (!string.IsNullOrEmpty(rhs.NetPositionID))
                {
                    NetPositionID = rhs.NetPositionID;
                }

                if (rhs.PositionBase is object)
                {
                    if (PositionBase is null)
                        PositionBase = new PositionStatic();
                    PositionBase.MergeWith(rhs.PositionBase);
                }

                // This is the same create-then-merge step as above. Each block touches only its
                // own property, so the order of the blocks does not change the result.
                if (rhs.PositionView is object)
                {
                    if (PositionView is null)
                        PositionView = new PositionDynamic();
                    PositionView.MergeWith(rhs.PositionView);
                }
            }
        }
    }
}
