/*
 * Gathers the result of a chart request in one object: metadata in ChartInfo, the sample array
 * under Data, a DataVersion number and a DisplayAndFormat block. Newtonsoft.Json builds all of
 * these nested objects in one pass. Unlike the FX responses, it does not derive from BaseResponse.
 */
using Newtonsoft.Json;

namespace SaxoBank
{
    sealed class GetChartDataResponse
    {
        private ChartInfo chartInfo;
        private ChartSample[] data;
        private long? dataVersion;
        private DisplayAndFormat displayAndFormat;

        [JsonProperty(PropertyName = "ChartInfo", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ChartInfo ChartInfo
        {
            get { return chartInfo; }
            set { chartInfo = value; }
        }
        /// <summary>
        /// Every key is optional, so code reading Data[i].Close must check Data, then the element,
        /// then the value for null in turn.
        /// </summary>
        [JsonProperty(PropertyName = "Data", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ChartSample[] Data
        {
            get { return data; }
            set { data = value; }
        }
        [JsonProperty(PropertyName = "DataVersion", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public long? DataVersion
        {
            get { return dataVersion; }
            set { dataVersion = value; }
        }
        [JsonProperty(PropertyName = "DisplayAndFormat", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public DisplayAndFormat DisplayAndFormat
        {
            get { return displayAndFormat; }
            set { displayAndFormat = value; }
        }
        public GetChartDataResponse()
        {
            ChartInfo = null;
            Data = null;
            DataVersion = default(long?);
            DisplayAndFormat = null;
        }
    }
}
