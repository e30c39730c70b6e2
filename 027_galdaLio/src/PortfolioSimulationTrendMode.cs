/*
 * Chooses the portfolio simulation trend mode: Automatic, Single or Individual.
 */
namespace galdaLio
{
    public enum PortfolioSimulationTrendMode
    {
        Automatic,
        Single,
        Individual
    }
}
