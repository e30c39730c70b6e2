/*
 * Rolls a position from one security leg to another inside the owner's strategy. Exec looks up
 * both legs by Guid and flattens the first. It then opens the second either with the same quantity
 * or with a quantity whose market value matches the flattened position. Every resulting trade goes
 * through FinalizeTrade, and the repeat count drops only if all succeed. The two leg IDs, the
 * quantity cap and the preserve mode are copied by CreateCopy, written by SaveBinaryWriter after a
 * magic number and version, and read back in the same order by ReadBinaryReader.
 */
using System;
using System.Collections.Generic;
using System.IO;

using calneVo;
using galdaLio;
using galdaLio.Trades;
using DataFeed;
using IxroLio.Workflow.Diagram;


namespace IxroLio.Workflow.Executors
{
    /// <summary>
    /// Simple type of rolling strategy
    /// </summary>
    public class ExecWorkflowRollingSimple : WorkflowExecutor
    {
        /// <summary>
        /// Magic number used to identify the binary representation
        /// </summary>
        internal const int MAGIC_NUMBER = 871983282;

        /// <summary>
        /// Version of the binary representation
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Guid of the leg to flat
        /// </summary>
        protected Guid m_legToFlatID = Guid.Empty;

        /// <summary>
        /// Guid of the leg to open
        /// </summary>
        protected Guid m_legToOpenID = Guid.Empty;

        /// <summary>
        /// Quantity of the leg to open
        /// </summary>
        protected int m_maxQuantity;

        /// <summary>
        /// Determines which criteria to preserve
        /// </summary>
        protected WorkflowRollingPreserve m_preserve = WorkflowRollingPreserve.Quantity;

        /// <summary>
        /// Create a new instance of ExecWorkflowRollingSimple class
        /// </summary>
        /// <param name="owner">The owner workflow item instance</param>
        public ExecWorkflowRollingSimple(ref WorkflowItem owner) : base(ref owner) { }

        /// <summary>
        /// Guid of the leg to flat
        /// </summary>
        public Guid LegToFlatID
        {
            get
            {
                return m_legToFlatID;
            }
            set
            {
                m_legToFlatID = value;
            }
        }

        /// <summary>
        /// Guid of the leg to open
        /// </summary>
        public Guid LegToOpenID
        {
            get
            {
                return m_legToOpenID;
            }
            set
            {
                m_legToOpenID = value;
            }
        }

        /// <summary>
        /// Maximum quantity for the leg to open
        /// </summary>
        public int MaxQuantity
        {
            get
            {
                return m_maxQuantity;
            }
            set
            {
                m_maxQuantity = value;
            }
        }

        /// <summary>
        /// Determines which criteria to preserve
        /// </summary>
        public WorkflowRollingPreserve Preserve
        {
            get
            {
                return m_preserve;
            }
            set
            {
                m_preserve = value;
            }
        }

        /// <summary>
        /// Create a copy of an instance of <see cref="ExecWorkflowRollingSimple" /> class
        /// </summary>
        /// <param name="rhs">The instance to copy from</param>
        /// <param name="owner">The owner workflow item instance</param>
        /// <returns>The copied instance</returns>
        public static Workflow.Executors.ExecWorkflowRollingSimple CreateCopy(Workflow.Executors.ExecWorkflowRollingSimple rhs, ref WorkflowItem owner)
        {
            // A null source gives null, not a default-filled copy.
            if (rhs == null) return null;

            // The copy is bound to the supplied owner, not to the owner of rhs. Of the base
            // fields, only the ID, abbreviation and repeat count listed here are carried over.
            return new Workflow.Executors.ExecWorkflowRollingSimple(ref owner)
            {
                m_id = rhs.m_id,

                m_legToFlatID = rhs.m_legToFlatID,
                m_legToOpenID = rhs.m_legToOpenID,
                m_maxQuantity = rhs.m_maxQuantity,
                m_preserve = rhs.m_preserve,

                m_abbreviation = rhs.m_abbreviation,
                m_repeat = rhs.m_repeat,
            };
        }

        /// <summary>
        /// Execute the strategy
        /// </summary>
        /// <returns>True if the strategy is executed successfully, false otherwise</returns>
        public override bool Exec()
        {
            // Each of these guards returns false before any order is placed: no repeats left, both
            // legs the same ID, or no owner or strategy to resolve the IDs against.
            if (m_repeat < 1)
            {
                return false;
            }
            else if (m_legToFlatID == m_legToOpenID)
            {
                return false;
            }
            else if (m_owner == null)
            {
                return false;
            }
            else if (m_owner.Strategy == null)
            {
                return false;
            }

            // Both IDs are resolved against the owner's strategy, so a leg that is no longer in
            // the strategy stops execution.
            Security legToFlat = m_owner.Strategy.FindSecurity(m_legToFlatID);
            Security legToOpen = m_owner.Strategy.FindSecurity(m_legToOpenID);

            if (legToFlat == null)
            {
                return false;
            }
            else if (legToOpen == null)
            {
                return false;
            }

            // With no position on the leg to flat there is nothing to roll. A non-zero quantity's
            // sign is used below to choose bid or ask.
            if (legToFlat.Quantity == 0)
            {
                return false;
            }

            // Any preserve value other than Amount, including an unknown value read from a stream,
            // falls into the Quantity branch through default.
            switch (m_preserve)
            {
                case WorkflowRollingPreserve.Quantity:
                default:
                    {
                        // The quantity is read before Flat is called, so the leg opened gets the
                        // position as it was before flattening.
                        double qty = legToFlat.Quantity;

                        List<Trade> flattedTrades = legToFlat.Flat(OrderSource.PLAN); 
                        // Both orders are submitted before either result is checked. A null or
                        // empty result from one side returns false even though the other side's
                        // order has already been placed.
                        List<Trade> openedTrades = legToOpen.AddTrade(qty, TradeLimitPrice.MARKET, 0, OrderSource.PLAN); 

                        // On any of these failures nothing is finalized and the repeat count is
                        // left unchanged.
                        if (flattedTrades == null)
                        {
                            return false;
                        }
                        else if (openedTrades == null)
                        {
                            return false;
                        }
                        else if (flattedTrades.Count < 1)
                        {
                            return false;
                        }
                        else if (openedTrades.Count < 1)
                        {
                            return false;
                        }

                        // The &= operator always evaluates its right side, so every trade is
                        // finalized even after an earlier one fails.
                        bool res = true;
                        foreach (Trade trade in flattedTrades)
                        {
                            res &= FinalizeTrade(trade, null, trade.Security);
                        }
                        foreach (Trade trade in openedTrades)
                        {
                            res &= FinalizeTrade(trade, null, trade.Security);
                        }

                        if (res)
                        {
                            // The repeat count is decreased only when every trade from both legs
                            // finalized successfully.
                            DecreaseRepeatCount();
                        }

                        return res;
                    }
                case WorkflowRollingPreserve.Amount:
                    {
                        // The flat price is the side the position would close at: the ask for a
                        // negative quantity and the bid for a positive one.
                        double flatPrice = 0;
                        if (legToFlat.Quantity < 0)
                        {
                            flatPrice = legToFlat.Ask;
                        }
                        else
                        {
                            flatPrice = legToFlat.Bid;
                        }

                        // A quote that is zero or negative falls back to the market profit/loss
                        // price. If that is also not positive, the roll is abandoned before any
                        // order.
                        if (flatPrice < double.Epsilon)
                        {
                            flatPrice = legToFlat.GetProfitLossPrice(ProfitLossPrice.MARKET);
                        }

                        if (flatPrice < double.Epsilon)
                        {
                            return false;
                        }

                        // The signed notional value of the leg to flat. Example: quantity 10 at
                        // price 50, lot size 1, multiplier 100 gives 50,000.
                        double amount = legToFlat.Quantity * flatPrice * legToFlat.LotSize * legToFlat.Multiplier;

                        double openPrice = 0;
                        // The open side follows the flat leg's sign: the ask when it is long, the
                        // bid when it is short. The computed quantity below keeps that same sign.
                        if (legToFlat.Quantity > 0)
                        {
                            openPrice = legToOpen.Ask;
                        }
                        else
                        {
                            openPrice = legToOpen.Bid;
                        }

                        if (openPrice < double.Epsilon)
                        {
                            openPrice = legToOpen.GetProfitLossPrice(ProfitLossPrice.MARKET);
                        }

                        if (openPrice < double.Epsilon)
                        {
                            return false;
                        }

                        // The new quantity carries the sign of amount. Example: 50,000 / (25 × 1 ×
                        // 100) = 20. Math.Round with zero digits rounds midpoints to even, so 2.5
                        // becomes 2.
                        int qty = (int)Math.Round(amount / (openPrice * legToOpen.LotSize * legToOpen.Multiplier), 0);

                        // If the matched amount rounds to zero lots, the method returns false
                        // before anything is flattened.
                        if (qty == 0)
                        {
                            return false;
                        }

                        // A MaxQuantity of zero or less disables the cap. A quantity over the cap
                        // aborts the roll instead of being clipped. Example: qty -20 with a cap of
                        // 15 returns false.
                        if (m_maxQuantity > 0 && Math.Abs(qty) > m_maxQuantity)
                        {
                            return false;
                        }

                        // From here the flatten, open and finalize sequence matches the Quantity
                        // branch, but uses the computed integer quantity.
                        List<Trade> flattedTrades = legToFlat.Flat(OrderSource.PLAN);
                        List<Trade> openedTrades = legToOpen.AddTrade(qty, TradeLimitPrice.MARKET, 0, OrderSource.PLAN);

                        if (flattedTrades == null)
                        {
                            return false;
                        }
                        else if (openedTrades == null)
                        {
                            return false;
                        }
                        else if (flattedTrades.Count < 1)
                        {
                            return false;
                        }
                        else if (openedTrades.Count < 1)
                        {
                            return false;
                        }

                        bool res = true;
                        foreach (Trade trade in flattedTrades)
                        {
                            res &= FinalizeTrade(trade, null, trade.Security);
                        }
                        foreach (Trade trade in openedTrades)
                        {
                            res &= FinalizeTrade(trade, null, trade.Security);
                        }

                        if (res)
                        {
                            DecreaseRepeatCount();
                        }

                        return res;
                    }
            }
        }

        /// <summary>
        /// Create a Windows forms control that enables the user to edit the <see cref="ExecWorkflowRollingSimple" /> class
        /// </summary>
        /// <returns>The created control</returns>
        public override Edit.Frames.ctlWorkflowItemBaseEditor CreateFrame()
        {
            // The returned editor control is bound to this instance.
            return new Edit.Frames.ctlExecWorkflowRollingSimple(this);
        }

        /// <summary>
        /// Determines whether the specified security has reference or not
        /// </summary>
        /// <param name="security">A reference to the security that should be checked</param>
        /// <returns>True if the security has reference, false otherwise</returns>
        public override bool HasReferenceSecurity(ref Security security)
        {
            // A null security never counts as referenced.
            if (security == null)
            {
                return false;
            }

            // A security is referenced if its ID matches either leg.
            if (security.ID == m_legToFlatID)
            {
                return true;
            }
            else if (security.ID == m_legToOpenID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Convert the <see cref="ExecWorkflowRollingSimple" /> instance as a string
        /// </summary>
        /// <returns>String representation of the <see cref="ExecWorkflowRollingSimple" /> instance</returns>
        public override string ToString()
        {
            // A non-empty abbreviation replaces the generated description.
            if (!string.IsNullOrEmpty(m_abbreviation))
            {
                return m_abbreviation;
            }

            // Each leg name falls back to "N/A" when the owner, the strategy or the security is
            // missing, or the name is empty. This gives text such as "Flat X - Open N/A".
            string str1 = "N/A";
            if (m_owner != null)
            {
                if (m_owner.Strategy != null)
                {
                    Security legToFlat = m_owner.Strategy.FindSecurity(m_legToFlatID);
                    string tmp = (legToFlat != null ? legToFlat.Name : "N/A");
                    if (!string.IsNullOrEmpty(tmp))
                    {
                        str1 = tmp;
                    }
                }
            }

            string str2 = "N/A";
            if (m_owner != null)
            {
                if (m_owner.Strategy != null)
                {
                    Security legToOpen = m_owner.Strategy.FindSecurity(m_legToOpenID);
                    if (legToOpen != null)
                    {
                        if (!string.IsNullOrEmpty(legToOpen.Name))
                        {
                            str2 = legToOpen.Name;
                        }
                    }
                }
            }

            return string.Format("Flat {0} - Open {1}", str1, str2);
        }

        /// <summary>
        /// Save the appropriate instance to a BinaryWriter 
        /// </summary>
        /// <param name="bw">The BinaryWriter that should be used to save the instance</param>
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer means nothing is written and no error is raised.
            if (bw == null)
            {
                return;
            }

            // The payload is built in a separate memory stream and then handed, with the outer
            // writer, to LoadSave.Write. ReadBinaryReader(BinaryReader) reverses this through
            // LoadSave.Read.
            MemoryStream ms = new MemoryStream();
            try
            {
                using (BinaryWriter msbw = new BinaryWriter(ms))
                {
                    // The field order is magic number, version, base fields, flat ID (16 bytes),
                    // open ID (16 bytes), cap, then preserve as an int.
                    // ReadBinaryReader(MemoryStream) must read them in this same order.
                    msbw.Write(Workflow.Executors.ExecWorkflowRollingSimple.MAGIC_NUMBER);
                    msbw.Write(BINARYWRITER_VERSION);

                    INT_SaveBinaryWriter(msbw);

                    msbw.Write(m_legToFlatID.ToByteArray());
                    msbw.Write(m_legToOpenID.ToByteArray());
                    msbw.Write(m_maxQuantity);
                    msbw.Write((int)m_preserve);

                    // This call sits inside the using block, so the memory stream is still open
                    // when it is copied out. Disposing msbw would close it.
                    LoadSave.Write(bw, ms);
                }
            }
            finally
            {
                ms.Dispose();
            }
        }

        /// <summary>
        /// Copies the outer block into a memory stream and parses it. A null reader gives null.
        /// </summary>
        internal static Workflow.Executors.ExecWorkflowRollingSimple ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                return ReadBinaryReader(ms);
            }
        }

        internal static Workflow.Executors.ExecWorkflowRollingSimple ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
            {
                return null;
            }

            // The stream is rewound so parsing starts at the magic number, whatever position it
            // was left at.
            ms.Seek(0, SeekOrigin.Begin);
            using (BinaryReader br = new BinaryReader(ms))
            {
                // A stream that does not start with this class's magic number gives null, and
                // nothing further is read.
                if (br.ReadInt32() != Workflow.Executors.ExecWorkflowRollingSimple.MAGIC_NUMBER)
                {
                    return null;
                }

                // The version is read and discarded, so every version is parsed with the current
                // layout.
                br.ReadInt32(); // Version

                // The new instance has no owner. Until one is attached, Exec returns false and
                // ToString shows "N/A" for both legs.
                WorkflowItem owner = null;
                Workflow.Executors.ExecWorkflowRollingSimple executorRollingQuantity = new Workflow.Executors.ExecWorkflowRollingSimple(ref owner);
                // Base fields are read before this class's own fields, matching the write order.
                executorRollingQuantity.INT_ReadBinaryReader(br);

                // A 16-byte read restores each Guid from the byte layout produced by ToByteArray.
                executorRollingQuantity.m_legToFlatID = new Guid(br.ReadBytes(16));
                executorRollingQuantity.m_legToOpenID = new Guid(br.ReadBytes(16));
                executorRollingQuantity.m_maxQuantity = br.ReadInt32();
                // The cast does not check the value, so an undefined preserve value is kept and
                // Exec treats it as Quantity.
                executorRollingQuantity.m_preserve = (WorkflowRollingPreserve)br.ReadInt32();

                return executorRollingQuantity;
            }
        }
    }
}
