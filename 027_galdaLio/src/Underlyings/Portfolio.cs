using System;
using System.ComponentModel.DataAnnotations;

namespace galdaLio.Underlyings
{
    /// <summary>
    /// Members are numbered from zero, so stored settings depend on this order.
    /// </summary>
    public enum FutureMode
    {
        TreatAsFuture,
        TreatAsStock
    }
}

namespace galdaLio.Portfolio
{
    public enum PortfolioGroupByPeriod
    {
        Day,
        Month
    }

    public enum PortfolioSimulationMode
    {
        /// <summary>
        /// The member name is used as it stands; renaming it changes serialized or displayed text.
        /// </summary>
        Indipendent,
        Correlated
    }

    public enum PortfolioSimulationTrendMode
    {
        Automatic,
        Single,
        Individual
    }
}
