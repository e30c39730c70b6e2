namespace Trading.Helpers
{
    /// <summary>State of the broker session's login, set by BrokerSession from the server's login message.</summary>
    internal enum LoginStatus
    {
        Unknown,
        Disconnected,
        Connected,
        Error
    }
}
