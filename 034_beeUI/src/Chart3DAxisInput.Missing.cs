// The 3D analysis charts' axis choice, named by 053's and 059's files, held in no file.
namespace beeUI
{
    /// <summary>
    /// Which of the two analysis inputs a 3D chart puts on its X axis. The files name the two values
    /// under several names; each name here is one a caller uses. 0 keeps the inputs in place (the
    /// callers' first branch; default(Chart3DAxisInput) in PortfolioView where its twin
    /// PortfolioAnalysisView names X); 1 swaps them (the value the controls start on: Spot,
    /// PayoffValue, and (Chart3DAxisInput)1 in 059's ctlStrategyEvaluatorCompound).
    /// </summary>
    public enum Chart3DAxisInput
    {
        None = 0,
        Standard = 0,
        NotSelected = 0,
        AsSeries = 0,
        X = 0,
        Spot = 1,
        PayoffValue = 1
    }
}
