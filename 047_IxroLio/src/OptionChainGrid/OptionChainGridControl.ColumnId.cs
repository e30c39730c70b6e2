namespace OptionChainGrid
{
    internal sealed partial class OptionChainGridControl
    {
        /// <summary>
        /// Ids of the grid's columns (each column tag carries one), written from the uses. The grid
        /// has 27 tagged columns (InitializeColumns, .ColumnSetup): per call leg 4..1 a minus button, an
        /// editable quantity and a plus button (widths 24/35/24), the main strategy's call column,
        /// the strike, the main put column, then per put leg 1..4 the same three. Each piece names
        /// them its own way, so the names below stand for the same 27 values: .ColumnSetup by the names after
        /// the members, .ExpiryRows the strike column of an expiry row Expiry, .StrategyRows the minus and plus cells
        /// Position and Result, .RowPricing the main and leg columns Current and Scenario, .PriceCells Main, Compare
        /// and CompareLeft/Right, .CellEditing Leg, .CellDoubleClick Quantity, Minus and Plus, .CellClick Value, Minus and Plus.
        /// Which button of a leg is the minus one is not pinned by any file: the left one (its
        /// header and default cell text come from the same table as .StrategyRows's Position text) is taken.
        /// </summary>
        internal enum ColumnId
        {
            Call4Minus, Call4Quantity, Call4Plus, Call3Minus, Call3Quantity, Call3Plus,
            Call2Minus, Call2Quantity, Call2Plus, Call1Minus, Call1Quantity, Call1Plus,
            CallMain, Strike, PutMain,
            Put1Minus, Put1Quantity, Put1Plus, Put2Minus, Put2Quantity, Put2Plus,
            Put3Minus, Put3Quantity, Put3Plus, Put4Minus, Put4Quantity, Put4Plus,

            // InitializeColumns (.ColumnSetup)
            spacer1 = Call4Minus, callBidQty = Call4Quantity, callBid = Call4Plus,
            Last = Call3Minus, callLastQty = Call3Quantity, spacer2 = Call3Plus,
            spacer3 = Call2Quantity, putLastQty = Call2Plus,
            LastPut = Call1Minus, spacer4 = Call1Quantity, putOfferQty = Call1Plus,
            putOffer = CallMain, spacer5 = Strike, putBidQty = PutMain,
            putBid = Put1Minus, spacer6 = Put1Quantity, spacer7 = Put1Plus,
            putPriceStepQty = Put2Minus, putPriceStep = Put2Quantity, spacer8 = Put2Plus,
            putPriceQty = Put3Minus, putPrice = Put3Quantity, spacer9 = Put3Plus,
            putPriceStepQty2 = Put4Minus, putPriceStep2 = Put4Quantity, spacer10 = Put4Plus,

            // the expiry row's label (.ExpiryRows)
            Expiry = Strike,

            // the leg columns (.RowPricing Current/Scenario, .PriceCells Main/Compare, .CellEditing Leg, .CellClick Value)
            CallCurrent = CallMain, PutCurrent = PutMain,
            CallScenario1 = Call1Quantity, CallScenario2 = Call2Quantity, CallScenario3 = Call3Quantity, CallScenario4 = Call4Quantity,
            PutScenario1 = Put1Quantity, PutScenario2 = Put2Quantity, PutScenario3 = Put3Quantity, PutScenario4 = Put4Quantity,
            CallCompare1 = Call1Quantity, CallCompare2 = Call2Quantity, CallCompare3 = Call3Quantity, CallCompare4 = Call4Quantity,
            PutCompare1 = Put1Quantity, PutCompare2 = Put2Quantity, PutCompare3 = Put3Quantity, PutCompare4 = Put4Quantity,
            CallLeg1 = Call1Quantity, CallLeg2 = Call2Quantity, CallLeg3 = Call3Quantity, CallLeg4 = Call4Quantity,
            PutLeg1 = Put1Quantity, PutLeg2 = Put2Quantity, PutLeg3 = Put3Quantity, PutLeg4 = Put4Quantity,
            Call1Value = Call1Quantity, Call2Value = Call2Quantity, Call3Value = Call3Quantity, Call4Value = Call4Quantity,
            Put1Value = Put1Quantity, Put2Value = Put2Quantity, Put3Value = Put3Quantity, Put4Value = Put4Quantity,

            // the buttons (.StrategyRows Position/Result, .PriceCells CompareLeft/Right)
            CallPosition1 = Call1Minus, CallPosition2 = Call2Minus, CallPosition3 = Call3Minus, CallPosition4 = Call4Minus,
            PutPosition1 = Put1Minus, PutPosition2 = Put2Minus, PutPosition3 = Put3Minus, PutPosition4 = Put4Minus,
            CallResult1 = Call1Plus, CallResult2 = Call2Plus, CallResult3 = Call3Plus, CallResult4 = Call4Plus,
            PutResult1 = Put1Plus, PutResult2 = Put2Plus, PutResult3 = Put3Plus, PutResult4 = Put4Plus,
            CallCompare1Left = Call1Minus, CallCompare2Left = Call2Minus, CallCompare3Left = Call3Minus, CallCompare4Left = Call4Minus,
            PutCompare1Left = Put1Minus, PutCompare2Left = Put2Minus, PutCompare3Left = Put3Minus, PutCompare4Left = Put4Minus,
            CallCompare1Right = Call1Plus, CallCompare2Right = Call2Plus, CallCompare3Right = Call3Plus, CallCompare4Right = Call4Plus,
            PutCompare1Right = Put1Plus, PutCompare2Right = Put2Plus, PutCompare3Right = Put3Plus, PutCompare4Right = Put4Plus,
        }
    }
}
