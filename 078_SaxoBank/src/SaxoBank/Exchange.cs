using System;
using Newtonsoft.Json;

namespace SaxoBank
{
        /// <summary>
        /// Описание торговой сессии биржи с указанием времени начала, завершения и текущего статуса
        /// </summary>
        internal sealed class ExchangeSession
        {
            /// <summary>
            /// Every property starts null, so a value missing from the JSON stays null rather than
            /// defaulting to a minimum date or the first enum value.
            /// </summary>
            public ExchangeSession()
            { EndTime = StartTime = null; State = null; }


            /// <summary>
            /// Время начала сессии
            /// </summary>
            [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
            [JsonProperty(PropertyName = "StartTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public DateTime? StartTime { get; set; }



            /// <summary>
            /// Время завершения сессии
            /// </summary>


            [JsonConverter(typeof(Newtonsoft.Json.Converters.IsoDateTimeConverter))]
            [JsonProperty(PropertyName = "EndTime", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public DateTime? EndTime { get; set; }


            /// <summary>
            /// Статус сессии на текущее время
            /// </summary>
            [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
            [JsonProperty(PropertyName = "State", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public ExchangeSessionState? State { get; set; }

        }

        /// <summary>
        /// Экземпляр расширенного описания биржи.
        /// </summary>
        internal sealed class ExchangeDescription
        {
          
        /// <summary>
        /// Every field starts null, so after parsing, null means the response left the field out
        /// and callers must check before use.
        /// </summary>
        public ExchangeDescription()
        {
            // Null here means the response did not say, which is not the same as false.
            AllDay = null;
            ExchangeID = null;
            Currency = CountryCode =null;
            ExchangeSessions = null;
            PriceSourceName = null;
            Name = MarketIdentifierCode = null;
            TimeZone = null;
            TimeZoneID = TimeZoneAbbreviation = null;
            TimeZoneOffset = null;
        }

        /// <summary>
        /// Returns null when the response had no name, so display code must allow for a null
        /// string.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

            /// <summary>
            /// Ignore on null values means both an explicit JSON null and an absent field leave the
            /// property unchanged, so the two cases cannot be told apart.
            /// </summary>
            [JsonProperty(PropertyName = "AllDay", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public bool? AllDay { get; set; }

            /// <summary>
            /// Код страны местоположения биржи (2 символа)
            /// </summary>
            [JsonProperty(PropertyName = "CountryCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string CountryCode { get; set; }

            /// <summary>
            /// Стандартная валюта биржи (3-значный ISO код).
            /// </summary>
            [JsonProperty(PropertyName = "Currency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string Currency { get; set; }


            /// <summary>
            /// ID биржи
            /// </summary>
            [JsonProperty(PropertyName = "ExchangeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string ExchangeID { get; set; }


            /// <summary>
            /// Информация по экземплярам биржи - список торговых сессий
            /// </summary>
            [JsonProperty(PropertyName = "ExchangeSessions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public ExchangeSession[] ExchangeSessions { get; set; }


            /// <summary>
            /// ISO код биржи
            /// </summary>
            [JsonProperty(PropertyName = "Mic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string MarketIdentifierCode { get; set; }

            /// <summary>
            /// Название биржи
            /// </summary>
            [JsonProperty(PropertyName = "Name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string Name { get; set; }


            /// <summary>
            /// Сокращенное название биржи.
            /// </summary>
            [JsonProperty(PropertyName = "PriceSourceName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string PriceSourceName { get; set; }


            /// <summary>
            /// Часовой пояс биржи.
            /// </summary>
            [JsonProperty(PropertyName = "TimeZone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public long? TimeZone { get; set; }


            /// <summary>
            /// Сокращенное обозначение часового пояса (напр. EST, CST, CDT, MST, MDT и PST)
            /// </summary>
            [JsonProperty(PropertyName = "TimeZoneAbbreviation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string TimeZoneAbbreviation { get; set; }


            /// <summary>
            /// ID часового пояса
            /// </summary>
            [JsonProperty(PropertyName = "TimeZoneId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string TimeZoneID { get; set; }


            /// <summary>
            /// Read by the default TimeSpan handling, which expects text in a form like "01:00:00"
            /// or "-05:00:00"; a number here would fail deserialization.
            /// </summary>
            [JsonProperty(PropertyName = "TimeZoneOffset", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public TimeSpan? TimeZoneOffset { get; set; }
        }

        /// <summary>
        /// Exchange - экземпляр биржи
        /// </summary>
        internal sealed class ExchangeSummary
        {
            /// <summary>
            /// The summary has a subset of the description's fields with the same JSON names, so
            /// the same JSON could be read into either type; fields the summary lacks are dropped.
            /// </summary>
            public ExchangeSummary() { CountryCode = ExchangeID = Name = PriceSourceName = TimeZoneID = null; }
                /// <summary>
                /// Код страны местоположения биржи (2 символа)
                /// </summary>
                [JsonProperty(PropertyName = "CountryCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string CountryCode { get; set; }

            /// <summary>
            /// ID биржи
            /// </summary>
            [JsonProperty(PropertyName = "ExchangeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string ExchangeID { get; set; }

            /// <summary>
            /// Название биржи
            /// </summary>
            [JsonProperty(PropertyName = "Name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string Name { get; set; }


            /// <summary>
            /// Сокращенное название биржи.
            /// </summary>
            [JsonProperty(PropertyName = "PriceSourceName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string PriceSourceName { get; set; }


            /// <summary>
            /// ID часового пояса
            /// </summary>
            [JsonProperty(PropertyName = "TimeZoneId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public string TimeZoneID { get; set; }
        }

        /// <summary>
        /// Ответ на запрос списка бирж.
        /// </summary>
        internal sealed class GetAllExchangesResponse : BaseResponse
        {
            /// <summary>
            /// The list is read from the response field named Data; null means the response had no
            /// such field, and an empty array means it listed no exchanges.
            /// </summary>
            public GetAllExchangesResponse() { Exchanges = null; }
            /// <summary>
            /// Список описаний бирж
            /// </summary>
            [JsonProperty(PropertyName = "Data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
            public ExchangeDescription[] Exchanges { get; set; }
        }
}
