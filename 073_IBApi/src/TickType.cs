// TWS API tick type ids (the field numbers tickPrice/tickSize/tickString/tickGeneric hand on),
// written from the callers in 067_IB: only the ids they name.
namespace IBApi
{
    public static class TickType
    {
        public const int OPTION_IMPLIED_VOL = 24;
        public const int LAST_TIMESTAMP = 45;
        public const int RT_TRD_VOLUME = 77;
    }
}
