/*
 * Closes every position of the owner's strategy as a trailing stop on profit, and saves or loads
 * its settings. Exec fires only after the strategy's highest open profit has reached MinTarget and
 * the current profit has fallen by RiskPercent of that peak. It then calls FlatAll, finalizes each
 * returned trade, and lowers the repeat count only if every trade finalized. SaveBinaryWriter
 * writes a magic number, a version, the base fields and the two doubles into a memory stream,
 * which goes to calneVo.LoadSave. ReadBinaryReader reads the same fields back in the same order.
 */
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.Workflow.Edit.Frames;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace IxroLio.Workflow.Executors
{
    public class ExecWorkflowTrailingStopAll : WorkflowExecutor
    {
        /// <summary>
        /// Written first by SaveBinaryWriter; the reader returns null when the first Int32 differs
        /// from it.
        /// </summary>
        internal const int MAGIC_NUMBER = 906950397;

        /// <summary>
        /// When this is not true, the serilization becomes different. Do not change ever!
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Both start as NaN, and Exec rejects NaN, so the executor does nothing until both values
        /// are set.
        /// </summary>
        protected double m_minTarget = double.NaN;
        protected double m_riskPercent = double.NaN;

        public ExecWorkflowTrailingStopAll(ref WorkflowItem owner)
            : base(ref owner)
        {
        }

        public double MinTarget
        {
            get
            {
                return m_minTarget;
            }
            set
            {
                m_minTarget = value;
            }
        }

        public double RiskPercent
        {
            get
            {
                return m_riskPercent;
            }
            set
            {
                m_riskPercent = value;
            }
        }

        /// <summary>
        /// Returns null for a null source. Id, abbreviation, repeat count and both thresholds are
        /// copied, but the owner comes from the caller, not from rhs.
        /// </summary>
        public static ExecWorkflowTrailingStopAll CreateCopy(ExecWorkflowTrailingStopAll rhs, ref WorkflowItem owner)
        {
            if (rhs == null)
                return null;

            return new ExecWorkflowTrailingStopAll(ref owner)
            {
                m_id = rhs.m_id,
          
                m_minTarget = rhs.m_minTarget,
                m_riskPercent = rhs.m_riskPercent,
                m_abbreviation = rhs.m_abbreviation,
                m_repeat = rhs.m_repeat

            };

        }

        /// <summary>
        /// Every early false leaves the repeat count unchanged, so a later call can still fire.
        /// </summary>
        public override bool Exec()
        {
            double riskPrice;

            if (m_repeat < 1)
                return false;

            if (m_owner == null)
                return false;

            if (m_owner.Strategy == null)
                return false;

            if (m_minTarget.IsZero())
                return false;

            if (double.IsNaN(m_minTarget))
                return false;

            // The checks here and at 103 reject zero, NaN and any value that is not positive. For
            // example, a MinTarget of -5 passes IsZero but fails here.
            if (m_minTarget < double.Epsilon)
                return false;

            if (m_riskPercent.IsZero())
                return false;

            if (double.IsNaN(m_riskPercent))
                return false;

            if (m_riskPercent < double.Epsilon)
                return false;

            // The strategy's highest open profit must have reached the minimum target before any
            // risk check; below it nothing is closed and the repeat count is kept.
            if (m_owner.Strategy.MaxOpenPositionProfit_AssetCurrency < m_minTarget) // only continue if the profit is high enough
                return false;

            // Risk level sits the given percentage below the highest profit. Example: highest profit
            // 200 and risk 5 give 200 - 200*5/100 = 190, so the action fires only once the profit
            // at now is at or below 190.
            riskPrice = m_owner.Strategy.MaxOpenPositionProfit_AssetCurrency - m_owner.Strategy.MaxOpenPositionProfit_AssetCurrency * m_riskPercent / 100.0;
            if (m_owner.Strategy.AtNow_AssetCurrency > riskPrice) // only continue if risk is not breached
                return false;

            // The log records the peak, the target, the percent, the computed risk level and the
            // current profit, all formatted the same way.
            Logger.Iceberg.Debug(string.Format(Strings.TriggerActions, m_owner.Strategy.MaxOpenPositionProfit_AssetCurrency.ToString(Strings.FormatPrice), m_minTarget.ToString(Strings.FormatPrice), m_riskPercent.ToString(Strings.FormatPrice), riskPrice.ToString(Strings.FormatPrice), m_owner.Strategy.AtNow_AssetCurrency.ToString(Strings.FormatPrice)));

            // This loop only logs securities whose unrealized amount is non-zero; it closes
            // nothing. The closing happens in the FlatAll call that follows.
            if (m_owner.Strategy.Securities != null)
            {
                foreach (Security s in m_owner.Strategy.Securities)
                {
                    if (s == null)
                        continue;

                    if (s.DataFeed == null)
                        continue;

                    if (s.UnRealized == 0)
                        continue;

                    zalneBex.Logger.Iceberg.Debug(string.Format(Strings.FlatingTradesSecurity, s.Symbol, s.UnRealized.ToString(), s.UnRealizedPercent.ToString(Strings.FormatPrice), s.UnRealized_AssetCurrency.ToCurrencyString(s.CurrencySymbol), s.Bid.ToString(System.Globalization.CultureInfo.InvariantCulture), s.Ask.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                }
            }

            // A null or empty result counts as failure, so the repeat count stays unchanged when
            // nothing was closed.
            List<Trade> ret = m_owner.Strategy.FlatAll(OrderSource.PLAN);

            if (ret == null)
                return false;

            if (ret.Count <= 0)
                return false;

            bool bret = true;
            // &= does not short-circuit, so FinalizeTrade still runs for every trade after one has
            // failed. The result is true only if all of them succeed.
            foreach (Trade t in ret)
                bret &= FinalizeTrade(t, null, t.Security);

            if (bret == true)
                this.DecreaseRepeatCount();

            return bret;
        }

        public override ctlWorkflowItemBaseEditor CreateFrame()
        {
            return new ctlExecWorkflowTrailingStopAll(this);
        }

        /// <summary>
        /// A non-empty abbreviation takes priority over the generated description.
        /// </summary>
        public override string ToString()
        {
            switch (!string.IsNullOrEmpty(m_abbreviation))
            {
                case true:
                    return m_abbreviation;
            }

            string st = string.Empty;
            // With no strategy, st stays empty and MinTarget uses default formatting; otherwise it
            // uses the price format.
            if (Strategy != null)
            {
                st = Strings.FormatPrice;
            }

            System.Text.StringBuilder sb = new StringBuilder();
            sb.Append(Strings.StrategyName);
            sb.Append(Strings.Minimum).Append(m_minTarget.ToString(st));
            sb.Append(Strings.MaxRisk).Append(m_riskPercent.ToString(Strings.FormatPrice, CultureInfo.InvariantCulture)).Append(" %");

            return sb.ToString();
        }

        /// <summary>
        /// A null writer writes nothing. The write order here must match the read order in
        /// ReadBinaryReader(MemoryStream).
        /// </summary>
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            switch (bw != null)
            {
                case true:
                    break;
                default:
                    return;
            }

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter tbw = new BinaryWriter(ms))
            {
                tbw.Write(MAGIC_NUMBER);        // +4 = 4
                tbw.Write(BINARYWRITER_VERSION);    // +4 = 8

                INT_SaveBinaryWriter(tbw);
                tbw.Write(m_minTarget);         // +8 = ...
                tbw.Write(m_riskPercent);     // +8 = ...

                // The whole record is built in ms first and then handed to LoadSave together with
                // the outer writer.
                calneVo.LoadSave.Write(bw, ms);
            } // using
        }

        /// <summary>
        /// Returns null for a null reader. Otherwise LoadSave fills a fresh memory stream, which
        /// the overload below parses.
        /// </summary>
        internal static new ExecWorkflowTrailingStopAll ReadBinaryReader(BinaryReader br)
        {
            switch (br != null)
            {
                case true:
                    break;
                default:
                    return null;
            } // switch

            using (MemoryStream ms = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, ms);
                return ReadBinaryReader(ms);
            }
        }

        internal new static ExecWorkflowTrailingStopAll ReadBinaryReader(MemoryStream ms)
        {
            switch (ms != null)
            {
                case false:
                    return null;
            } // switch

            // Rewinding is needed because the magic number must be read from the start of the
            // buffer, whatever position the stream was left at.
            ms.Seek(0, SeekOrigin.Begin);

            using (BinaryReader br = new BinaryReader(ms))
            {
                switch (br.ReadInt32() == MAGIC_NUMBER)
                {
                    case false:
                        return null;
                } // switch

                ExecWorkflowTrailingStopAll conditionType;
                WorkflowItem owner = null;

                // The version is read to keep the field order aligned, but its value is not
                // checked.
                br.ReadInt32(); // version

                // The executor is built with a null owner reference.
                conditionType = new ExecWorkflowTrailingStopAll(ref owner);
                conditionType.INT_ReadBinaryReader(br);
                conditionType.m_minTarget = br.ReadDouble();
                conditionType.m_riskPercent = br.ReadDouble();
                return conditionType;
            } // using
        }
    }
}
