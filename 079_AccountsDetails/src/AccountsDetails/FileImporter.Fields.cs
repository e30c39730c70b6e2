using System;
using DataFeed;

namespace AccountsDetails
{
    internal sealed partial class FileImporter
    {
        private sealed partial class ParseOptions
        {
            // The delegate slots the folder import fills once with its steps (Run, FileImporter.Nested.cs).
            internal Action OnStepOne;
            internal Action ExecuteSymbolQuery;
            internal Action BindUnderlying;
            internal Action BindExpiry;
            internal Action OnStepFive;
            internal Action OnStepSix;
            internal Action CloseReader;
            internal Action DisposeReader;
            internal Action ExecuteCommand;
            internal Action BindSymbolParameter;
            internal Action BindSecondParameter;
            internal Action ExecuteSecondCommand;
            internal Action OnStepThirteen;
            internal Action CloseSecondReader;
            internal Action DisposeSecondReader;
            internal Action ExecuteThirdCommand;
            internal Action BindThirdParameter;
            internal Action OnStepEighteen;
            internal Action CloseThirdReader;
            internal Action DisposeThirdReader;
            internal Action ExecuteFourthCommand;
            internal Action DisposeFourthCommand;
        }

        /// <summary>
        /// The shared instance whose methods back the import's cached delegates: the date merge of
        /// the expiry cache (FileImporter.PriceWorkers.cs) and the sort of the found options (FileImporter.OptionChain.cs).
        /// </summary>
        internal sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            public static Func<DateTime, DateTime, DateTime> DateSelector;

            internal DateTime SelectSecondDate(DateTime first, DateTime second)
            {
                return second;
            }

            internal DateTime GetExpiry(SymbolSelection symbol)
            {
                return symbol.Expiry;
            }

            internal double GetPointValue(SymbolSelection symbol)
            {
                return symbol.PointValue;
            }
        }
    }
}
