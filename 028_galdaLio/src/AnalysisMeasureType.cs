namespace galdaLio
{/// <summary>
/// The chart measure type.
/// </summary>
public enum AnalysisMeasureType
{
    /// <summary>
    /// The option price.
    /// </summary>
    AtNow = 1,

    /// <summary>
    /// The option delta.
    /// </summary>
    Delta = 2,

    /// <summary>
    /// The option gamma.
    /// </summary>
    Gamma = 4,

    /// <summary>
    /// The option theta.
    /// </summary>
    Theta = 8,

    /// <summary>
    /// The option vega.
    /// </summary>
    Vega = 16,

    /// <summary>
    /// The option rho.
    /// </summary>
    Rho = 32,

    /// <summary>
    /// The option vanna.
    /// </summary>
    Vanna = 64,

    /// <summary>
    /// The option charm.
    /// </summary>
    Charm = 128,

    /// <summary>
    /// The option speed.
    /// </summary>
    Speed = 256,

    /// <summary>
    /// The option zomma.
    /// </summary>
    Zomma = 512,

    /// <summary>
    /// The option color.
    /// </summary>
    Color = 1024,

    /// <summary>
    /// The option veta.
    /// </summary>
    Veta = 2048,

    /// <summary>
    /// The option vomma.
    /// </summary>
    Vomma = 4096,

    /// <summary>
    /// The option ultima.
    /// </summary>
    Ultima = 8192,

    /// <summary>
    /// The option time value.
    /// </summary>
    TimeValue = 16384,

    /// <summary>
    /// The commitment value.
    /// </summary>
    Commitment = 32768,

    /// <summary>
    /// The value at risk.
    /// </summary>
    ValueAtRisk = 65536,

    /// <summary>
    /// The price delta.
    /// </summary>
    DeltaPercent = 131072,

    /// <summary>
    /// The price gamma.
    /// </summary>
    GammaPercent = 262144,

    /// <summary>
    /// The price theta.
    /// </summary>
    ThetaPercent = 524288,

    /// <summary>
    /// The price vega.
    /// </summary>
    VegaPercent = 1048576,

    /// <summary>
    /// The price rho.
    /// </summary>
    RhoPercent = 2097152,

    /// <summary>
    /// The price Notional Delta.
    /// </summary>
    NotionalDelta = 4194304,

    // The profit and loss SimulationAnalysisView (053) and 033's 3D chart show; the next unused bit
    ProfitLoss = 8388608
}
}
