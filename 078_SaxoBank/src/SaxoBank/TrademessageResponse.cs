/*
 * Base data model for trade messages received as JSON: a timestamp, a display name and type, a
 * header, a body, a message id and a message type, each nullable and left out of the output when
 * null. StringEnumConverter reads and writes the enum fields by name, and IsoDateTimeConverter
 * handles the timestamp. ToString returns only the body. DialogBoxTitle chooses a title for
 * showing the message and can be overridden. The account depreciation subclass adds its own fields
 * and its own ToString.
 */
using System;
using Newtonsoft.Json; 
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    internal class TradeMessageResponse
    {
        private DateTime? dateTime;
        private string displayName;
        private MessageDisplayType? displayType;
        private string messageBody;
        private string messageHeader;
        private string messageID;
        private TradeMessageType? tradeMessageType; 

        /// <summary>
        /// Every property starts null, so a field absent from the JSON stays null instead of taking
        /// a default enum member or DateTime.MinValue.
        /// </summary>
        public TradeMessageResponse()
        {
            this.DateTime = null;
            this.DisplayName = null;
            this.DisplayType = null;
            this.MessageID = null;
            this.MessageHeader = null;
            this.MessageBody = null;
            this.MessageType = null;
        }

        /// <summary>
        /// IsoDateTimeConverter reads and writes this value as an ISO 8601 string.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        [JsonProperty(PropertyName="DateTime", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]

        public DateTime? DateTime
        {
            get
            {
                return this.dateTime;
            }
            set
            {
                this.dateTime = value;
            }
        }

        [JsonProperty(PropertyName="DisplayName", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
            }
        }
        /// <summary>
        /// StringEnumConverter matches the JSON string to an enum member by name, and a name with
        /// no matching member makes deserialization throw.
        /// </summary>
        [JsonProperty(PropertyName="DisplayType", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public MessageDisplayType? DisplayType
        {
            get
            {
                return this.displayType;
            }
            set
            {
                this.displayType = value;
            }

        }
        [JsonProperty(PropertyName="MessageBody", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string MessageBody
        {
            get
            {
                return this.messageBody;
            }
            set
            {
                this.messageBody = value;
            }
        }

        [JsonProperty(PropertyName="MessageHeader", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string MessageHeader
        {
            get
            {
                return this.messageHeader;
            }
            set
            {
                this.messageHeader = value;
            }

        }
        [JsonProperty(PropertyName="MessageId", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public string MessageID
        {
            get
            {
                return this.messageID;
            }
            set
            {
                this.messageID = value;
            }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty(PropertyName="MessageType", Required=Required.Default, NullValueHandling=NullValueHandling.Ignore)]
        public TradeMessageType? MessageType
        {
            get
            {
                return this.tradeMessageType;
            }
            set
            {
                this.tradeMessageType = value;
            }
        }

        /// <summary>
        /// Returns null when no body was received, so callers cannot rely on getting a string.
        /// </summary>
        public override string ToString()
        {
            return this.MessageBody;
        }

        /// <summary>
        /// Builds the title in three stages, and each later stage replaces the earlier result: a
        /// localized default, then a non-empty DisplayName, then a localized text chosen by
        /// MessageType. For example, a MarginCall message that has a DisplayName still returns
        /// LocalizedText59, because the switch runs last.
        /// </summary>
        public virtual string DialogBoxTitle
        {
            get
            {
                string result = Resources.SaxoBank.LocalizedText58();
                if (!string.IsNullOrEmpty(this.DisplayName))
                {
                    result = this.DisplayName;
                }
                // A null MessageType, or a value with no case below, keeps the DisplayName or the
                // default chosen above.
                if (this.MessageType != null)
                {
                    switch (this.MessageType.Value)
                    {
                        case TradeMessageType.AccountDepreciation:
                            result = Resources.SaxoBank.LocalizedText57();
                            break;
                        case TradeMessageType.MarginCall:
                            result = Resources.SaxoBank.LocalizedText59();
                            break; 
                        case TradeMessageType.Mifid:
                            result = Resources.SaxoBank.LocalizedText60();
                            break;
                        case TradeMessageType.Notification:
                            result = Resources.SaxoBank.LocalizedText61();
                            break;
                        case TradeMessageType.PositionDepreciation:
                            result = Resources.SaxoBank.LocalizedText62();
                            break;
                        case TradeMessageType.PriceAlert:
                            result = Resources.SaxoBank.LocalizedText63();
                            break;

                        case TradeMessageType.ShareWorkspaceNotification:
                            result = Resources.SaxoBank.LocalizedText64();
                            break;

                        case TradeMessageType.TradeConfirmation:
                            result = Resources.SaxoBank.LocalizedText65();
                            break;
                    }
                }
                return result;

            }
        }
    }
}
