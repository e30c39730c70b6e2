/*
 * Backtests one parameter set of a strategy and turns the resulting trades into orders for a
 * results calculation. Run_StrategyEA builds a strategy status for the selection's engine and runs
 * Script.BackTest2 over the supplied bars. It then walks the trades in order while keeping a
 * signed running position, so each exit's quantity comes from what earlier trades left open. Every
 * trade yields one Order stamped with the fields _TS_ID, _TimeFrame and _NomeSottostante and a
 * commission from Commissione, and the order list goes to Ⴄ.Calcola_ByTrade. Missing selections,
 * empty trade lists and caught exceptions all end in a null result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using fenviLin;
using fenviLin.TradingObjects;
using calneVo;
using DataFeed;
using PrinoTec.EasyScript;
using beeUserFunctionManager;
using zalneBex;
using Microsoft.VisualBasic.CompilerServices;

namespace beeOptimizer
{
    public partial class beeOptimizerBruteForce : beeOptimizerBase
    {
        /// <summary>
        /// Run strategy with these parameters
        /// </summary>
        /// <param name="strategyName"></param>
        /// <param name="testerCode"></param>
        /// <param name="parameterSetName"></param>
        /// <param name="parameterSetDescription"></param>
        /// <param name="Selection"></param>
        /// <param name="symbolSelection"></param>
        /// <param name="st"></param>
        /// <param name="menager"></param>
        /// <param name="newBars"></param>
        /// <param name="processorNumber"></param>
        /// <param name="allResults"></param>
        /// <returns></returns>
        private BackTestResultsOptimizzer Run_StrategyEA(string strategyName, string testerCode, string parameterSetName, string parameterSetDescription, ChartSelection Selection, SymbolSelection symbolSelection, StrategySettings st, UserFunctionManager menager, ReadOnlyBarSerie newBars, int processorNumber, bool allResults)
        {
            // Only the calculation call assigns this, so every early return or caught exception
            // yields null; the final as-cast also yields null when the result is some other
            // ISerializable type.
            ISerializable results = null;

            try
            {
                // Without a symbol selection there is no engine type, point value or lot size to
                // work with, so nothing is run.
                if (Selection == null || Selection.SymbolSelection == null)
                    return null;

                object strategyStatus = null;

                if (Selection.SymbolSelection.StrategyEngine == StrategyEngineType.StLCriptovalute)
                {
                    // CryptoCurrencies Syntax New
                    strategyStatus = new StrategyStatusCryptoCurrencies(strategyName, testerCode, parameterSetName, parameterSetDescription, Selection, symbolSelection, st, menager);
                }
                else
                {
                    // Code new EasyLanguage
                    strategyStatus = new StrategyStatus(strategyName, testerCode, parameterSetName, parameterSetDescription, Selection, symbolSelection, st, menager);
                }

                // BackTest2 takes a StrategyStatus, so the crypto branch continues only if the
                // object it built is one; otherwise the method returns null.
                if (!(strategyStatus is StrategyStatus))
                    return null;

                // Start the test

                var trades = new Script().BackTest2((StrategyStatus)strategyStatus, newBars, false, 0) as List<Trade>;

                // BackTest2's result is cast with as, so a result that is not a List<Trade> is
                // treated the same as no trades at all.
                if (trades == null || trades.Count < 1)
                    return null;

                double pointValue = Selection.SymbolSelection.PointValue;
                double lotSize = Selection.SymbolSelection.LotSize;

                LinkedList<Order> orders = new LinkedList<Order>();

                // Signed net position: positive is long, negative is short. Each signal case
                // updates it so later exits know how much is open.
                double currentPosition = 0.0;

                var total = trades.Count - 1;

                for (int i = 0; i <= total; i++)
                {
                    var te = trades[i];

                    fenviLin.SignalType myType = fenviLin.SignalType.Other;

                    var barTime = te.Date;

                    var barRecord = te.Record;

                    // Price of the order 
                    double te_Price = te.Price;      // Closing price of the bar

                    // Trade quantity
                    double te_Qty = te.Quantity;

                    // A zero quantity defaults to flattening. With a position of 3 this gives -3.
                    // Every handled signal overwrites it, so the default survives only for Other
                    // and unrecognised signals.
                    if (Math.Abs(te_Qty) < double.Epsilon)
                        te_Qty = -currentPosition;

                    // Trying to Check the signal
                    switch (te.Signal)
                    {
                        // Enter Long
                        case PrinoTec.EasyScript.SignalType.Buy:
                            {
                                myType = fenviLin.SignalType.EnterLong;

                                // Order size and position change both use te.Quantity, so a
                                // zero-quantity Buy gives a zero order and leaves the position
                                // unchanged.
                                te_Qty = te.Quantity;

                                currentPosition += te.Quantity;

                                break;
                            }

                        // Enter Short
                        case PrinoTec.EasyScript.SignalType.SellShort:
                            {
                                myType = fenviLin.SignalType.EnterShort;

                                // Short entries become negative quantities. This branch negates
                                // te.Quantity, ignoring the zero-quantity default from above.
                                // The position itself always moves by te.Quantity.
                                te_Qty = -te.Quantity;

                                currentPosition -= te.Quantity;

                                break;
                            }

                        // Exit all
                        case PrinoTec.EasyScript.SignalType.ExitAllPosition:
                            {
                                myType = fenviLin.SignalType.ExitAllPosition;

                                // Closes long or short alike by negating the net position: a short
                                // of -2 produces an order of +2, and the position becomes 0.
                                te_Qty = -currentPosition;

                                currentPosition = 0.0;

                                break;
                            }

                        // Exit Long
                        case PrinoTec.EasyScript.SignalType.Sell:
                            {
                                myType = fenviLin.SignalType.ExitLong;

                                // The exit is capped at the open long. With a position of 5 and a
                                // quantity of 8, exitQty becomes 5, the order is -5 and the
                                // position is 0. If the position is short, Max clamps the exit to
                                // 0, giving a zero order.
                                if (te.Quantity > 0.0)
                                {
                                    double exitQty = te.Quantity;

                                    if (exitQty > currentPosition)
                                    {
                                        // Can Undo only position
                                        exitQty = Math.Max(currentPosition, 0.0);
                                    }

                                    te_Qty = -exitQty;
                                    currentPosition -= exitQty;
                                }
                                else
                                {
                                    // A zero or negative quantity closes the whole net position,
                                    // whatever its sign.
                                    te_Qty = -currentPosition;
                                    currentPosition = 0.0;
                                }

                                break;
                            }

                        // Exit Short
                        case PrinoTec.EasyScript.SignalType.ExitShort:
                            {
                                myType = fenviLin.SignalType.ExitShort;

                                if (te.Quantity > 0.0)
                                {
                                    double exitQty = te.Quantity;

                                    // Mirror of the long exit, capped at the open short. With a
                                    // position of -4 and a quantity of 6, exitQty becomes 4, the
                                    // order is +4 and the position is 0.
                                    if (exitQty > -currentPosition)
                                    {
                                        // Can Undo only position
                                        exitQty = Math.Max(-currentPosition, 0.0);
                                    }

                                    te_Qty = exitQty;
                                    currentPosition += exitQty;
                                }
                                else
                                {
                                    te_Qty = -currentPosition;
                                    currentPosition = 0.0;
                                }

                                break;
                            }

                        // Buy Close Or Buy Short Close The turn does not occur

                        case PrinoTec.EasyScript.SignalType.BuyClose:
                            {
                                // This case and the next two ignore te.Quantity and flatten the
                                // entire net position, setting it to zero.
                                myType = fenviLin.SignalType.BuyClose;

                                te_Qty = -currentPosition;

                                currentPosition = 0.0;

                                break;
                            }
                        case PrinoTec.EasyScript.SignalType.BuyShortClose:
                            {
                                myType = fenviLin.SignalType.BuyShortClose;

                                te_Qty = -currentPosition;

                                currentPosition = 0.0;
                                break;
                            }

                        case PrinoTec.EasyScript.SignalType.SellToClose:
                            {
                                myType = fenviLin.SignalType.SellToClose;

                                te_Qty = -currentPosition;

                                currentPosition = 0.0;

                                break;
                            }

                        // Other and unmatched signals keep myType as Other and leave the position
                        // unchanged. The order quantity is te.Quantity, or the flattening default
                        // when that is zero.
                        case PrinoTec.EasyScript.SignalType.Other:
                            {
                                break;
                            } // Unused
                        default:
                            {
                                break;
                            }
                    }

                    // Every trade produces exactly one order, including Other ones. The trade
                    // price fills all four price slots and the trade date both time slots. The
                    // commission is computed from the signed quantity.
                    orders.AddLast(new Order(_TS_ID, _TimeFrame, 0, myType, barTime, barTime, _NomeSottostante, te_Price, te_Price, te_Price, te_Price, te_Qty, lotSize, Commissione(_Commissione, te_Qty, te_Price, pointValue, lotSize), pointValue, barRecord));

                }

                // Launch the optimnizer heavy task

                strategyStatus = null;
                // The status and trade list are no longer needed once the orders exist, so the
                // locals stop referencing them before the calculation starts.
                trades = null;

                try
                {
                    // The calculation gets the whole order list, the AllEquityData option and the
                    // caller's allResults flag. An exception here is handled by the inner catch,
                    // so it never reaches the outer handlers.
                    results = Ⴄ.Calcola_ByTrade(_NomeSottostante, _TS_ID, _TimeFrame, default(Guid), BeckTestEngineOptions.AllEquityData, orders, allResults);
                }
                catch (Exception ex)
                {
                    // The Visual Basic runtime's project-error state is set and cleared around the
                    // handling. The exception is logged, and results is forced to null.
                    ProjectData.SetProjectError(ex);
                    Exception er = ex;
                    Logger.Main.Error(er);
                    results = null;
                    ProjectData.ClearProjectError();
                }
            }
            catch (OperationCanceledException ex)
            {
                // Cancellation is swallowed without logging, so a cancelled run quietly returns
                // null.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            catch (Exception ex)
            {
                // Any other failure, including one inside the trade conversion, is logged through
                // Logger.Main and returns null.
                ProjectData.SetProjectError(ex);
                Exception er = ex;
                Logger.Main.Error(er);

                ProjectData.ClearProjectError();
            }

            return results as BackTestResultsOptimizzer;
        }
    }
}
