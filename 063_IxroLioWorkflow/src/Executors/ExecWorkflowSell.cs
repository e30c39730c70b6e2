/*
 * Defines a workflow step that sells a quantity of one security held by the owner item's strategy.
 * Exec checks in turn the repeat counter, the owner, the strategy, the hedge setting, the security
 * and the computed quantity. It then sends a sell order, finalizes every returned trade, and
 * lowers the repeat counter only if all trades succeed. SaveBinaryWriter and ReadBinaryReader must
 * write and read the same fields in the same order, and ToString gives a short label for display.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;

namespace IxroLio.Workflow.Executors
{
    public class ExecWorkflowSell : ExecWorkflowAbstractBuySell
    {
        #region Constructors

        /// <summary>
        /// Creates new intance of ExecWorkflowSell object.
        /// </summary>
        public ExecWorkflowSell(ref WorkflowItem owner) : base(ref owner)
        {
        }

        #endregion Constructors

        #region ExecWorkflowSell functions

        /// <summary>
        /// Creates copy of specified ExecWorkflow object.
        /// </summary>
        public static ExecWorkflowSell CreateCopy(ExecWorkflowSell rhs,
                                                  ref WorkflowItem owner)
        {
            // A null source gives a null copy instead of an exception.
            if (rhs == null) return null;

            // The copy is attached to the owner passed in, not to the source's owner, so it can be
            // placed under another workflow item.
            ExecWorkflowSell ret = new ExecWorkflowSell(ref owner);

            ret.m_id = rhs.m_id;
            ret.m_securityID = rhs.m_securityID;

            // Sell specific
            ret.m_mode = rhs.m_mode;
            ret.m_quantityAmount = rhs.m_quantityAmount;
            ret.m_maxQuantity = rhs.m_maxQuantity;
            ret.m_priceType = rhs.m_priceType;
            ret.m_abbreviation = rhs.m_abbreviation;
            ret.m_repeat = rhs.m_repeat;
            ret.m_tradePriceType = rhs.m_tradePriceType;
            // A new OrderSmartMove is built from the source, so the copy does not share that
            // object, and a null source value stays null.
            if (rhs.m_smartMove != null)
                ret.m_smartMove = new OrderSmartMove(rhs.m_smartMove);
            else
                ret.m_smartMove = null;

            return ret;
        }

        #endregion ExecWorkflowSell functions

        #region Private functions

        /// <summary>
        /// Written first by SaveBinaryWriter; ReadBinaryReader returns null when the first Int32
        /// read does not match it.
        /// </summary>
        internal const Int32 MAGIC_NUMBER = 872449473;
        /// <summary>
        /// Written after the magic number; the reader reads it but does not check its value.
        /// </summary>
        private const Int32 BINARYWRITER_VERSION = 1;

        #endregion Private functions

        #region ExecWorkflowAbstract implementation

        /// <summary>
        /// Executes ExecWorkflowSell object.
        /// </summary>
        /// <returns>If succesfully executed returns true otherwise false.
        /// </returns>
        public override bool Exec()
        {
            // Each failed guard below returns false before any order is sent, and the repeat
            // counter is left unchanged.
            Int32 quantity;
            Double qtyConversionFactor;

            // Check repeat counter
            if (m_repeat < 1)
                return false;

            // Check if trader has parent item
            if (m_owner == null)
                return false;

            // Check if trader has strategy attached
            if (m_owner.Strategy == null)
                return false;

            // Skip when hedging is enabled
            if (IsHedgeEnabled(m_securityID, Guid.Empty) == true)
                return false;

            // Get security
            Security security = m_owner.Strategy.FindSecurity(m_securityID);

            // A security ID the strategy cannot find, or a computed quantity of zero or less, ends
            // execution with false.
            if (security == null)
                return false;

            // Calculate order quantity
            if ((quantity = CalculateQuantity(false, out qtyConversionFactor)) <= 0)
                return false;

            // Send order to broker
            List<Trade> trades = security.Sell(quantity,
                                               m_tradePriceType,
                                               qtyConversionFactor,
                                               OrderSource.PLAN);

            // A null trade list and an empty trade list both count as failure.
            if (trades == null)
                return false;

            if (trades.Count < 1)
                return false;

            // The &= operator does not short-circuit, so every trade is still finalized after one
            // fails. For example, with three trades where the second fails, ret ends false, the
            // third is still finalized, and the counter is not lowered.
            bool ret = true;
            foreach (Trade trade in trades)
            {
                ret &= FinalizeTrade(trade, m_smartMove, security);
            }

            // Decrease repeat counter
            if (ret == true)
                DecreaseRepeatCount();

            return ret;
        }

        /// <summary>
        /// Returns string representation of the ExecWorkflowSell.
        /// </summary>
        public override String ToString()
        {
            // Any exception is logged and "{BAD}" is returned, so building a label never throws to
            // the caller.
            try
            {
                // Represent abbreviation
                if (String.IsNullOrEmpty(m_abbreviation) == false)
                    return m_abbreviation;

                // Text is built only when no abbreviation is set, because a non-empty abbreviation
                // is returned as it is.
                StringBuilder sb = new StringBuilder();

                // Represent action first
                sb.Append("Sell: ");

                Int32 quantity;
                Double quantityFactor;
                TradeLimitPrice priceType;

                // The quantity comes from the same CalculateQuantity(false, …) call as in Exec, so
                // the label shows what would be sold at the time of the call.
                quantity = CalculateQuantity(false,
                                             out quantityFactor,
                                             out priceType);

                sb.Append(quantity).Append(' ');

                // With no owner, no strategy or no matching security, the symbol is left out,
                // giving "Sell: 100 " followed directly by " (" and the price type.
                if (m_owner != null)
                {
                    // Get Security
                    Security security = m_owner.Strategy == null
                        ? null
                        : m_owner.Strategy.FindSecurity(m_securityID);

                    if (security != null)
                        sb.Append(security.Symbol);
                }

                sb.Append(" (").Append(m_tradePriceType.ToString()).Append(')');

                return sb.ToString();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                return @"{BAD}";
            }
        }

        #endregion ExecWorkflowAbstract implementation

        #region Serialization support

        /// <summary>
        /// A null writer makes this a no-op.
        /// </summary>
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            // The record is first built in memory and then passed whole to LoadSave.Write, and the
            // reader gets the same block back through LoadSave.Read. The write order must match
            // ReadBinaryReader(MemoryStream) field for field.
            using (MemoryStream ms1 = new MemoryStream())
            using (BinaryWriter bw1 = new BinaryWriter(ms1))
            {
                bw1.Write(MAGIC_NUMBER);
                bw1.Write(BINARYWRITER_VERSION);

                INT_SaveBinaryWriter(bw1);

                // Buy/Sell individual serialization
                bw1.Write(m_securityID.ToByteArray());
                // Enum values are stored as Int32 and cast back to their enum types when read.
                bw1.Write((Int32)m_mode);
                bw1.Write(m_quantityAmount);
                bw1.Write(m_maxQuantity);
                bw1.Write((Int32)m_priceType);
                bw1.Write((Int32)m_tradePriceType);
                bw1.Write(m_smartMove);

                // Final output
                LoadSave.Write(bw, ms1);
            }
        }

        /// <summary>
        /// A null reader gives null.
        /// </summary>
        internal static ExecWorkflowSell ReadBinaryReader(BinaryReader br)
        {
            if (br == null) return null;

            using (MemoryStream ms = new MemoryStream())
            {
                // The stored block is copied into the memory stream and then parsed by the
                // overload below.
                LoadSave.Read(br, ms);

                return ReadBinaryReader(ms);
            }
        }

        internal static ExecWorkflowSell ReadBinaryReader(MemoryStream ms)
        {
            // Seeking to the start makes parsing begin at the magic number, wherever the stream's
            // position was left.
            if (ms == null) return null;
            
            // Rewind to beginning
            ms.Seek(0, SeekOrigin.Begin);

            // Disposing this BinaryReader also closes the stream passed in.
            using (BinaryReader br = new BinaryReader(ms))
            {
                if (br.ReadInt32() != MAGIC_NUMBER)
                    return null;

                // Version
                br.ReadInt32();

                // The result has no owner, so Exec returns false until one is set.
                WorkflowItem owner = null;
                ExecWorkflowSell ret = new ExecWorkflowSell(ref owner);

                ret.INT_ReadBinaryReader(br);

                // Sixteen bytes match the length of Guid.ToByteArray written by SaveBinaryWriter.
                ret.m_securityID = new Guid(br.ReadBytes(16));
                ret.m_mode = (QuantityAmountMode)br.ReadInt32();
                ret.m_quantityAmount = br.ReadInt32();
                ret.m_maxQuantity = br.ReadInt32();
                ret.m_priceType = (ProfitLossPrice)br.ReadInt32();
                ret.m_tradePriceType = (TradeLimitPrice)br.ReadInt32();
                // Reads back the smart-move data that SaveBinaryWriter writes last.
                ret.m_smartMove = br.ReadOrderSmartMove();

                return ret;
            }
        }

        #endregion Serialization support

        // No file holds this check: hedging is the strategy's delta hedge setting, the switch 027's automatic hedging reads.
        private bool? IsHedgeEnabled(Guid securityID, Guid other)
        {
            // Gives null when the strategy or its settings are null; Exec compares the result with
            // true, so null counts as hedging off.
            return m_owner.Strategy?.Settings?.DeltaHedge;
        }
    }
}
