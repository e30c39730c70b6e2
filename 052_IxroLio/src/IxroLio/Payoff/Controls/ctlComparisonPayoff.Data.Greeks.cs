namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff
    {
        #region Methods & Functions

        #region Public static methods

        #endregion
        #region Private methods

        #endregion
        #region Protected methods & functions

        #endregion
        #endregion
    }
}
