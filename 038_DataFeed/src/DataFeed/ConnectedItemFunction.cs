namespace DataFeed;

/// <summary>
/// REALTIME is 0, so an unset ConnectedItemFunction selects the real-time stream.
/// </summary>
public enum ConnectedItemFunction
{
    REALTIME = 0,
    DOM = 1,
    // the OblaRel feed's (079) position updates stream
    PositionsUpdates = 2,
}
