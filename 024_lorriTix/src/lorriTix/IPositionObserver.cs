namespace lorriTix
{
    /// <summary>
    /// Observer interface.
    /// A component which wants to be informed of position's events must implement 
    /// this interface. (Based om Observer Design Pattern)
    /// </summary>
    public interface IPositionObserver
    {
        /// <summary>
        /// Receives the pair and the position record describing the action taken on it.
        /// </summary>
        void PositionActionNotice(PairInfo pair, AssetInternalPosition action);
    }

}
