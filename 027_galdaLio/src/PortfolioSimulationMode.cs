/*
 * Chooses an Indipendent or Correlated mode for portfolio simulation.
 */
namespace galdaLio
{
    public enum PortfolioSimulationMode
    {
        Indipendent,
        Correlated
    }
}
