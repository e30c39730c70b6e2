namespace IxroLio.Volatility.Controls
{
    /// <summary>
    /// Values are implicit from 0, so reordering members changes their numbers.
    /// </summary>
    public enum StockVolatilityReference
    {
        VolatilityIndex,
        HV30,
        HV50,
        HV75,
        HV100,
        HV150,
        // Named by 033's MainRibbonForm.SkewSelection.cs (the six volatility-reference buttons of the start's
        // ribbon) and held by no version of this enum.
        None,
        ReferenceOne,
        ReferenceTwo,
        ReferenceThree,
        ReferenceFour,
        ReferenceFive,
        // Named by 033's main window (MainRibbonForm.PeriodicityState.cs/.PeriodicityMenu.cs: the volatility-reference items) and held by no version of
        // this enum.
        BS,
        IV,
        StockIV,
        BSStock,
        DefaultIV,
        DefaultIV_30P,
        HV,
        AVC,
        GVC,
        PVC,
        Custom
    }

}
