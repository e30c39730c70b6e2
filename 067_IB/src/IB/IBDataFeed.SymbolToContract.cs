/*
 * Normalises an IB API Contract built from a symbol selection, and makes deep copies of contracts.
 * PostProcessSymbolToContract edits the caller's contract in place through its ref parameter. It
 * settles the expiry flag, exchange, primary exchange, multiplier, trading class and contract ID
 * in a fixed order. CreateCopy clones a contract field by field and builds new combo leg and
 * delta-neutral objects, so the copy shares none of those with its source.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using IB.Resources;
using IBApi;

using calneVo;
using renlaVel;
using zalneBex;
using beeSettings;
using beeUI;

using DataFeed;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, IBApi.EWrapper
    {
        /// <summary>
        /// Later steps read fields that earlier steps set, so the order matters; for example, an
        /// exchange copied in from the primary exchange is then found equal to it, and the primary
        /// exchange is cleared.
        /// </summary>
        private static void PostProcessSymbolToContract(SymbolSelection Selection, ref Contract Result, bool avoidSmartExchange)
        {
            // For four fixed security-type values the request includes expired contracts; for any
            // other type IncludeExpired keeps its current value.
            if ((Result.SecType == "") || (Result.SecType == "") || (Result.SecType == "") || (Result.SecType == "")) { Result.IncludeExpired = true; }

            if (avoidSmartExchange)
            {
                // A null exchange counts as empty, and the value is trimmed and upper-cased before
                // the comparison, so letter case and padding do not change the outcome.
                if ((Result.Exchange ?? string.Empty).Trim().ToUpper() == "")
                {
                    // The primary exchange replaces the exchange only when it is present and does
                    // not itself match that same fixed value.
                    if ((string.IsNullOrEmpty(Result.PrimaryExch) == false) && (Result.PrimaryExch.Trim().ToUpper() != "")) { Result.Exchange = Result.PrimaryExch; }
                }
            }

            // Drops a primary exchange that only repeats the exchange, including one just copied
            // in above.
            if (Result.Exchange == Result.PrimaryExch) { Result.PrimaryExch = string.Empty; }
            if (string.IsNullOrEmpty(Result.Multiplier)) { Result.Multiplier = "1"; }
            if (Result.SecType == "") { Result.TradingClass = string.Empty; }
            // A positive contract ID from the selection overrides the contract's own; zero or a
            // negative value leaves ConId unchanged.
            if (Selection.ContractID > 0) { Result.ConId = Selection.ContractID; }
            // SMART routing is the fallback only when both exchange fields match the fixed value.
            if ((Result.Exchange == "") && (Result.PrimaryExch == "")) { Result.Exchange = "SMART"; }
            // If the exchange is still null or empty but a primary exchange exists, that value
            // moves into Exchange and PrimaryExch becomes null.
            if (string.IsNullOrEmpty(Result.Exchange) && (string.IsNullOrEmpty(Result.PrimaryExch) == false)) { Result.Exchange = Result.PrimaryExch; Result.PrimaryExch = null; }
        }

        #region Utility

        /// <summary>
        /// Attempts to copy a Contract instance.
        /// </summary>
        /// <param name="src">The object instance to copy.</param>
        /// <returns>An Contract that has the values of the supplied src, null in case of an error.</returns>
        private static Contract CreateCopy(Contract src)
        {
            // A null source gives null back without logging anything.
            if (src == null) { return null; }

            Contract Result;

            try
            {
                Result = new Contract
                {
                    Exchange = src.Exchange,
                    ComboLegsDescrip = src.ComboLegsDescrip,
                    PrimaryExch = src.PrimaryExch,
                    Multiplier = src.Multiplier,
                    LocalSymbol = src.LocalSymbol,
                    Right = src.Right,
                    SecId = src.SecId,
                    SecIdType = src.SecIdType,
                    SecType = src.SecType,
                    IncludeExpired = src.IncludeExpired,
                    Symbol = src.Symbol,
                    Currency = src.Currency,
                    Strike = src.Strike,
                    TradingClass = src.TradingClass,
                    ConId = src.ConId,
                    LastTradeDateOrContractMonth = src.LastTradeDateOrContractMonth
                };

                if (src.ComboLegs == null) { Result.ComboLegs = null; }
                else
                {
                    Result.ComboLegs = new List<ComboLeg>();

                    // Each leg is rebuilt as a new object, so edits to the copy's legs leave the
                    // source untouched.
                    foreach (ComboLeg CL in src.ComboLegs)
                    {
                        // Null entries are dropped, so the copy can hold fewer legs than the
                        // source.
                        if (CL == null) { continue; }

                        ComboLeg NewComboLeg = new ComboLeg
                        {
                            Action = CL.Action,
                            ConId = CL.ConId,
                            DesignatedLocation = CL.DesignatedLocation,
                            Exchange = CL.Exchange,
                            ExemptCode = CL.ExemptCode,
                            OpenClose = CL.OpenClose,
                            Ratio = CL.Ratio,
                            ShortSaleSlot = CL.ShortSaleSlot
                        };

                        Result.ComboLegs.Add(NewComboLeg);
                    }
                }

                if (src.DeltaNeutralContract == null) { Result.DeltaNeutralContract = null; }
                else
                {
                    // A new object is built here too, so the copy and the source never share one
                    // delta-neutral instance.
                    Result.DeltaNeutralContract = new DeltaNeutralContract
                    {
                        ConId = src.DeltaNeutralContract.ConId,
                        Delta = src.DeltaNeutralContract.Delta,
                        Price = src.DeltaNeutralContract.Price
                    };
                }
            }
            catch (Exception xe)
            {
                // Any exception is logged, and the method then returns null rather than a partial
                // copy.
                Logger.DFIB.Error(xe);
                Result = null;
            }

            return Result;
        }

        #endregion
    }
}
