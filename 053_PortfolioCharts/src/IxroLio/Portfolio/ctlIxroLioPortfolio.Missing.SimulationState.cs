using galdaLio.Portfolio;

namespace IxroLio.Portfolio
{
    public partial class ctlIxroLioPortfolio
    {
        // The state RunSimulation fills (the control and the wizard's parameters) and hands to a pool
        // thread: no file holds it. Start runs the portfolio's forward simulation with those parameters.
        private sealed class SimulationState
        {
            internal ctlIxroLioPortfolio owner;
            internal PortfolioSimulationParameters simulationParameters;

            internal void Start()
            {
                owner.quickAlerts.Portfolio?.RunForwardSimulation(simulationParameters);
            }
        }
    }
}
