namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl
    {
        /// <summary>
        /// Ids of the grid's columns (each column tag carries one), written from the uses; the
        /// members are listed in the order the column builder first names them.
        /// </summary>
        internal enum ColumnId
        {
            spacer1, callBidQty, callBid, Last, callLastQty, spacer2, Strike, spacer3, putLastQty, LastPut,
            spacer4, putOfferQty, putOffer, spacer5, putBidQty, putBid, spacer6, spacer7, putPriceStepQty,
            putPriceStep, spacer8, putPriceQty, putPrice, spacer9, putPriceStepQty2, putPriceStep2, spacer10,
            CallLeg1, CallLeg2, CallLeg3, CallLeg4, PutLeg1, PutLeg2, PutLeg3, PutLeg4, Call4Quantity,
            Call3Quantity, Call2Quantity, Call1Quantity, Put1Quantity, Put2Quantity, Put3Quantity,
            Put4Quantity, Call4Minus, Call4Plus, Call3Minus, Call3Plus, Call2Minus, Call2Plus, Call1Minus,
            Call1Plus, Put1Minus, Put1Plus, Put2Minus, Put2Plus, Put3Minus, Put3Plus, Put4Minus, Put4Plus,
            Call4Value, Call3Value, Call2Value, Call1Value, Put1Value, Put2Value, Put3Value, Put4Value,
            Expiry, CallPosition4, CallPosition3, CallPosition2, CallPosition1, CallResult4, CallResult3,
            CallResult2, CallResult1, PutPosition1, PutPosition2, PutPosition3, PutPosition4, PutResult1,
            PutResult2, PutResult3, PutResult4, CallCurrent, CallScenario1, CallScenario2, CallScenario3,
            CallScenario4, PutCurrent, PutScenario1, PutScenario2, PutScenario3, PutScenario4, CallMain,
            CallCompare1, CallCompare2, CallCompare3, CallCompare4, PutMain, PutCompare1, PutCompare2,
            PutCompare3, PutCompare4, CallCompare1Left, CallCompare1Right, CallCompare2Left,
            CallCompare2Right, CallCompare3Left, CallCompare3Right, CallCompare4Left, CallCompare4Right,
            PutCompare1Left, PutCompare1Right, PutCompare2Left, PutCompare2Right, PutCompare3Left,
            PutCompare3Right, PutCompare4Left, PutCompare4Right
        }
    }
}
