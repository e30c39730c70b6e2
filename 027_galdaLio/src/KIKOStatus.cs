/*
 * Holds a knock-in/knock-out state: none, knocked in or knocked out.
 */
namespace galdaLio
{
    public enum KIKOStatus
    {
        None,
        KnockedIn,
        KnockedOut
    }
}
