/*
 * A workflow action that buys a computed number of contracts of one security through the owning
 * item's strategy, and that copies, describes and serializes itself. Exec runs only while repeats
 * remain and the owner, its strategy and the security all resolve, then finalizes every trade
 * returned and uses up one repeat. SaveBinaryWriter builds a payload in a private memory stream
 * and hands it to LoadSave.Write, and ReadBinaryReader reverses this. The field order in the two
 * methods must match exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using calneVo;
using DataFeed;

using galdaLio;
using galdaLio.Trades;
using galdaLio.Strategies;

using zalneBex;

namespace IxroLio.Workflow.Executors
{
    public class ExecWorkflowBuy : ExecWorkflowAbstractBuySell
    {
        /// <summary>
        /// Written first in each payload; a reader that finds any other value returns null instead
        /// of reading on.
        /// </summary>
        internal const int MAGIC_NUMBER = 846129492;
        /// <summary>
        /// Written after the magic number, but the reader reads it and ignores it.
        /// </summary>
        private const Int32 BINARYWRITER_VERSION = 1;

        public ExecWorkflowBuy(ref WorkflowItem owner)
            : base(ref owner)
        {
        }

        public static ExecWorkflowBuy CreateCopy(ExecWorkflowBuy rhs, ref WorkflowItem owner)
        {

            if (rhs == null)
            {
                return null;
            }
            // The copy is bound to the owner passed in, not to rhs's owner.
            ExecWorkflowBuy result = new ExecWorkflowBuy(ref owner);
            result.m_id = rhs.m_id;
            result.m_securityID = rhs.m_securityID;
            result.m_abbreviation = rhs.m_abbreviation;
            result.m_mode = rhs.m_mode;
            result.m_quantityAmount = rhs.m_quantityAmount;
            result.m_maxQuantity = rhs.m_maxQuantity;
            result.m_priceType = rhs.m_priceType;
            result.m_tradePriceType = rhs.m_tradePriceType;
            result.m_repeat = rhs.m_repeat;
            if (rhs.m_smartMove != null)
            {
                // The copy gets its own OrderSmartMove instance rather than sharing the one held
                // by rhs.
                result.m_smartMove = new OrderSmartMove(rhs.m_smartMove);
            }
            else
            {
                result.m_smartMove = null;
            }
            return result;

        }

        public override bool Exec()
        {

            if (m_repeat <= 0)
            {
                return false;
            }
            if (m_owner == null)
            {
                return false;
            }
            if (m_owner.Strategy == null)
            {
                return false;
            }
            if (m_securityID == Guid.Empty)
            {
                return false;
            }

            Security security = m_owner.Strategy.FindSecurity(m_securityID);
            if (security == null)
            {
                return false;
            }

            Double orderPrice;
            // The true argument selects the mode used for a real order; ToString passes false. A
            // result of zero or less means there is nothing to buy.
            int contractsNum = this.CalculateQuantity(true, out orderPrice);
            if (contractsNum <= 0)
            {
                return false;
            }

            List<Trade> trades = security.Buy(contractsNum, m_tradePriceType, orderPrice, galdaLio.Trades.OrderSource.PLAN);

            if (trades == null)
            {
                return false;
            }
            if (trades.Count < 1)
            {
                    return false;
            }

            Boolean ret = true;
            // The &= operator on bools does not short-circuit, so FinalizeTrade still runs for
            // every trade after an earlier one fails; the result is true only if all of them
            // succeed.
            foreach (Trade trade in trades)
            {
                ret &= this.FinalizeTrade(trade, m_smartMove, security);
            }
            if (ret == false)
            {
                return false;
            }
            // A repeat is used up only when the buy produced trades and every trade was finalized.
            this.DecreaseRepeatCount();
            return true;

        }

        public override string ToString()
        {
            String strRes;
            try
            {
                // A non-empty abbreviation replaces the generated description.
                if ((m_abbreviation != null) && (m_abbreviation.Length > 0))
                {
                    strRes = m_abbreviation;
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Buy: ");
                    // quantita'
                    TradeLimitPrice tradePriceType = TradeLimitPrice.JOIN;
                    Double orderPrice;
                    // This overload also gives back a trade price type through its out parameter.
                    // That value overwrites the JOIN default, and the text below ignores it and
                    // uses m_tradePriceType.
                    int contractsNum = this.CalculateQuantity(false, out orderPrice, out tradePriceType);
                    sb.Append(contractsNum).Append(" contracts of ");
                    // security
                    if ((m_owner != null) && (m_owner.Strategy != null))
                    {
                        Security security = m_owner.Strategy.FindSecurity(m_securityID);
                        if (security != null)
                        {
                            sb.Append(security.Name);
                        }
                    }
                    sb.Append(" at ").Append(m_tradePriceType.ToString()).Append(")");
                    strRes = sb.ToString();
                }
            }
            catch (Exception ex)
            {
                // Any exception while building the text is logged, and a fixed message is returned
                // instead of the exception being thrown on.
                Logger.Iceberg.Error(ex);
                strRes = "Internal Error!";
            }
            return strRes;
        }

        public override void SaveBinaryWriter(BinaryWriter bw)
        {

            if (bw == null)
            {
                return;
            }

            // The fields are written to this buffer first, so that LoadSave.Write can pass the
            // whole payload to bw as one unit for LoadSave.Read to read back.
            MemoryStream ms = new MemoryStream();
            try
            {
                using (BinaryWriter mw = new BinaryWriter(ms))
                {
                    mw.Write(MAGIC_NUMBER);
                    mw.Write(BINARYWRITER_VERSION);

                    // Base-class fields come after the header and before this class's own fields;
                    // ReadBinaryReader reads them back at the same point.
                    INT_SaveBinaryWriter(mw);
                    // A Guid always gives 16 bytes, which is the count the reader reads back.
                    mw.Write(m_securityID.ToByteArray());
                    mw.Write((int)m_mode);
                    mw.Write(m_quantityAmount);
                    mw.Write(m_maxQuantity);
                    mw.Write((int)m_priceType);
                    mw.Write((int)this.m_tradePriceType);

                    mw.Write(m_smartMove);

                    LoadSave.Write(bw, ms);
                }
            }
            finally
            {
                if (ms != null)
                {
                    ms.Dispose();
                }
            }

        }

        /// <summary>
        /// Reads the block written by LoadSave.Write into a new memory stream and parses it with
        /// the MemoryStream overload.
        /// </summary>
        internal static ExecWorkflowBuy ReadBinaryReader(BinaryReader br)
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

        internal static ExecWorkflowBuy ReadBinaryReader(MemoryStream ms)
        {

            if (ms == null)
            {
                return null;
            }

            // Rewinds to the start so that parsing begins at the magic number, wherever the
            // stream's position was left.
            ms.Seek(0, SeekOrigin.Begin);

            using (BinaryReader mr = new BinaryReader(ms))
            {
                if (mr.ReadInt32() != MAGIC_NUMBER)
                {
                    return null;
                }
                mr.ReadInt32();
                WorkflowItem owner = null;
                // The restored action has no owner, so Exec returns false until it is given one.
                ExecWorkflowBuy ret = new ExecWorkflowBuy(ref owner);
                ret.INT_ReadBinaryReader(mr);
                // From here the reads follow the order of the writes in SaveBinaryWriter; changing
                // one method without the other misreads every later field.
                ret.m_securityID = new Guid(mr.ReadBytes(16));
                ret.m_mode = (QuantityAmountMode)mr.ReadInt32();
                ret.m_quantityAmount = mr.ReadInt32();
                ret.m_maxQuantity = mr.ReadInt32();
                ret.m_priceType = (ProfitLossPrice)mr.ReadInt32();
                ret.m_tradePriceType = (TradeLimitPrice)mr.ReadInt32();
                ret.m_smartMove = mr.ReadOrderSmartMove();

                return ret;
            }

        }

    }
}
