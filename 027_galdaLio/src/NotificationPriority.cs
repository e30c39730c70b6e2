/*
 * Ranks notifications as Low, Normal or High, numbered 0 to 2.
 */
namespace galdaLio
{
    public enum NotificationPriority
    {
        Low = 0,
        Normal = 1, 
        High = 2 
    }
}
