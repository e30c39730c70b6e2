/*
 * Builds a "public/set_heartbeat" request that carries one interval, which starts at 10 and cannot
 * be set lower.
 */
using Newtonsoft.Json;

namespace Fendetix
{
    internal sealed class SessionSetHeartbeatRequestParams : BaseParameters
    {
        [JsonProperty(PropertyName = "interval", Required = Required.Always)]
        public ulong Interval
        {
            get
            {
                return m_interval;
            }
            set
            {
                // Smaller values are ignored and the previous interval is kept: setting 5 leaves
                // 10, and setting 30 stores 30. A value of exactly 10 is accepted.
                if (value >= 10)
                    m_interval = value;
            }
        }
        private ulong m_interval = 10;
    }
    internal sealed class SessionSetHeartbeatRequest : BaseRequest
    {
        public SessionSetHeartbeatRequest()
        {
            Method = "public/set_heartbeat";
            Parameters = new SessionSetHeartbeatRequestParams();
        }

        [JsonProperty(PropertyName = "params", Required = Required.Always)]
        public SessionSetHeartbeatRequestParams Parameters;
    }
}
