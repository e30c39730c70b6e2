namespace Trading.Ui
{
    /// <summary>
    /// What a queued subscription request asks SubscriptionHub to send.
    /// </summary>
    internal enum TradingEventKind
    {
        Subscribe,
        Unsubscribe,
        Resubscribe,
        Request
    }
}
