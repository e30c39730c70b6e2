using System;
using DataFeed;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorStandAlone
    {
        /// <summary>
        /// The inputs of one evaluation, as SaveCalcInputs reads them from the panel (the class is in no file; written
        /// from its uses). FindFirstChange compares it with the stored one in DataSelectionItem's order, keeps the
        /// first input that differs as its selection and says whether none does.
        /// </summary>
        internal sealed class CalcInputSnapshot
        {
            internal string PricingEngine;
            internal double Underlying;
            internal double Strike;
            internal DateTime ExpiryDate;
            internal DateTime AnalysisDate;
            internal double RiskFreeRate;
            internal double ForeignRiskFreeRate;
            internal double Volatility;
            internal double UpperBarrier;
            internal double LowerBarrier;
            internal FXPremiumConvention PremiumConvention;
            internal FXDeltaConvention DeltaConvention;
            private DataSelectionItem Selection;

            internal bool FindFirstChange(CalcInputSnapshot other)
            {
                if (PricingEngine != other.PricingEngine)
                    Selection = DataSelectionItem.PricingEngine;
                else if (Underlying != other.Underlying)
                    Selection = DataSelectionItem.Underlying;
                else if (Strike != other.Strike)
                    Selection = DataSelectionItem.Strike;
                else if (ExpiryDate != other.ExpiryDate)
                    Selection = DataSelectionItem.ExpiryDate;
                else if (AnalysisDate != other.AnalysisDate)
                    Selection = DataSelectionItem.AnalysisDate;
                else if (RiskFreeRate != other.RiskFreeRate)
                    Selection = DataSelectionItem.RiskFreeRate;
                else if (ForeignRiskFreeRate != other.ForeignRiskFreeRate)
                    Selection = DataSelectionItem.ForeignRiskFreeRate;
                else if (Volatility != other.Volatility)
                    Selection = DataSelectionItem.Volatility;
                else if (UpperBarrier != other.UpperBarrier)
                    Selection = DataSelectionItem.UpperBarrier;
                else if (LowerBarrier != other.LowerBarrier)
                    Selection = DataSelectionItem.LowerBarrier;
                else if (PremiumConvention != other.PremiumConvention)
                    Selection = DataSelectionItem.PremiumConvention;
                else if (DeltaConvention != other.DeltaConvention)
                    Selection = DataSelectionItem.DeltaConvention;
                else
                    Selection = DataSelectionItem.NO_CHANGE;
                return Selection == DataSelectionItem.NO_CHANGE;
            }

            internal DataSelectionItem GetSelection()
            {
                return Selection;
            }
        }
    }
}
