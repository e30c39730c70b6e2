/*
 * Lists the modes for placing automatic orders, from suggest-only to real-market placement without
 * confirmation.
 */
namespace galdaLio
{
    public enum AutoOrdersPlaceMode
    {
        AUTO_PLACE_SUGGEST,
        AUTO_PLACE_PAPERTRADING,
        AUTO_PLACE_REALMARKET_MANUAL,
        AUTO_PLACE_REALMARKET_AUTOMATIC,
        AUTO_PLACE_REALMARKET_AUTOMATIC_NO_CONFIRM
    }
}
