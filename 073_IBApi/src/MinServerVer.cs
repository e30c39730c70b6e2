// Server versions from which TWS sends or accepts a field or message (the protocol's numbering).
// Only the versions the code checks are listed.
namespace IBApi
{
    public class MinServerVer
    {
        public const int SNAPSHOT_MKT_DATA = 35;
        public const int DELTA_NEUTRAL = 40;
        public const int REQ_MKT_DATA_CONID = 47;
        public const int REQ_MARKET_DATA_TYPE = 55;
        public const int TRADING_CLASS = 68;
        public const int LINKING = 70;
        public const int OPTIONAL_CAPABILITIES = 72;
        public const int MIN_VERSION = 100;
        public const int MODELS_SUPPORT = 103;
        public const int PAST_LIMIT = 109;
        public const int MD_SIZE_MULTIPLIER = 110;
        public const int SERVICE_DATA_TYPE = 120;
        public const int AGG_GROUP = 121;
        public const int UNDERLYING_INFO = 122;
        public const int SYNT_REALTIME_BARS = 124;
        public const int MARKET_RULES = 126;
        public const int UNREALIZED_PNL = 129;
        public const int MARKET_CAP_PRICE = 131;
        public const int PRE_OPEN_BID_ASK = 132;
        public const int REAL_EXPIRATION_DATE = 134;
        public const int REALIZED_PNL = 135;
        public const int LAST_LIQUIDITY = 136;
        public const int TICK_BY_TICK = 137;
        public const int TICK_BY_TICK_IGNORE_SIZE = 140;
        public const int ORDER_CONTAINER = 145;
        public const int SMART_DEPTH = 146;
        public const int MKT_DEPTH_PRIM_EXCHANGE = 149;
        public const int COMPLETED_ORDERS = 150;
        public const int STOCK_TYPE = 152;
        public const int ENCODE_MSG_ASCII7 = 153;
        public const int PRICE_BASED_VOLATILITY = 156;
        public const int FRACTIONAL_SIZE_SUPPORT = 163;
        public const int SIZE_RULES = 164;
        public const int ADVANCED_ORDER_REJECT = 166;
        public const int PROTOBUF = 201;

        // Holder of the send lock of App.Transport.MessageSender.
        internal sealed class Ⴀ
        {
            internal object Ⴅ;
        }
    }
}
