/*
 * Compares two workflow operands with a chosen operator and reports whether the comparison holds
 * for the owning item's strategy, also saving and loading that setup in a binary form. The owner
 * supplies the strategy and manager that both operands are built with. Evaluate guards on the
 * owner and caches the result, while EvaluateSingle reads each operand's previous and current
 * values, applies the operator and fills a text trace of the numbers it compared. SaveBinaryWriter
 * and the ReadBinaryReader pair write and read the fields in one fixed order behind a marker and a
 * version number. A loaded condition has no owner and evaluates to false until SetOwner is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Text;
using IxroLio.UI;
using galdaLio.Strategies;

namespace IxroLio.Workflow
{
    public class WorkflowCondition : WorkflowSerializable
    {
        /// <summary>
        /// Source of the strategy used by Evaluate; while it or its Strategy is null, both
        /// evaluation methods return false.
        /// </summary>
        protected WorkflowItem m_owner;

        /// <summary>
        /// Result of the latest Evaluate call; it is set to false before any guard, so a call that
        /// bails out early also leaves false here.
        /// </summary>
        protected bool m_lastEvaluation;
        /// <summary>
        /// Set together with m_lastEvaluation, but only when Evaluate gets past its owner and
        /// strategy checks.
        /// </summary>
        protected bool m_blockEvaluation;
        protected WorkflowOperand m_operand1;
        protected WorkflowOperator m_operator = WorkflowOperator.Equal;
        protected WorkflowOperand m_operand2;
        /// <summary>
        /// When not blank, ToString(false, true) returns this text in place of the operand and
        /// operator text.
        /// </summary>
        protected string m_abbreviation = string.Empty;
        /// <summary>
        /// True once EvaluateSingle has passed its null checks; ClearEvaluated and deserialization
        /// set it back to false.
        /// </summary>
        [NonSerialized]
        protected bool m_evaluated = false;

        public WorkflowItem Owner
        {
            get { return m_owner; }
        }

        public WorkflowOperand Operand1
        {
            get { return m_operand1; }
            set { m_operand1 = value; }
        }
        public WorkflowOperator Operator
        {
            get { return m_operator; }
            set { m_operator = value; }
        }
        public WorkflowOperand Operand2
        {
            get { return m_operand2; }
            set { m_operand2 = value; }
        }
        public bool LastEvaluation
        {
            get { return m_lastEvaluation; }
        }
        public bool BlockEvaluation
        {
            get { return m_blockEvaluation; }
        }
        public string Abbreviation
        {
            get { return m_abbreviation; }
            set { m_abbreviation = value; }
        }
        /// <summary>
        /// Built with operand values and without the abbreviation, the reverse of the parameterless
        /// ToString.
        /// </summary>
        public string Preview
        {
            get { return ToString(true, false); }
        }
        public bool Evaluated
        {
            get { return m_evaluated; }
        }
        /// <summary>
        /// Holds the numbers behind the latest comparison; it is left unchanged when a current
        /// value is NaN, because the reset comes after that check.
        /// </summary>
        [NonSerialized]
        string m_evaluationDebugString = string.Empty;
        public string EvaluationDebugString
        {
            get { return m_evaluationDebugString; }
            private set { m_evaluationDebugString = value; }
        }

        /// <summary>
        /// Deserialized conditions always start unevaluated, the same as conditions loaded through
        /// ReadBinaryReader.
        /// </summary>
        void ProtoAfterDeserialization()
        {
            m_evaluated = false;
        }

        [System.Runtime.Serialization.OnDeserialized()]
        void OnDeserialized(System.Runtime.Serialization.StreamingContext sc)
        {
            ProtoAfterDeserialization();
        }

        [System.Runtime.Serialization.OnDeserializing()]
        void OnDeserializing(System.Runtime.Serialization.StreamingContext sc)
        {
        }

        /// <summary>
        /// Both operands receive the owner's strategy and manager, or null for both when owner is
        /// null, plus a reference to this condition.
        /// </summary>
        public WorkflowCondition(ref WorkflowItem owner)
        {
            m_owner = owner;
            StrategyContext ownerStrategy = null;
            WorkflowManager ownerManager = null;

            if (owner != null)
            {
                ownerStrategy = owner.Strategy;
                ownerManager = owner.Manager;
            }

            WorkflowCondition thisWorkflowCondition = this;
            m_operand1 = new WorkflowOperand(ref ownerStrategy, ref ownerManager, ref thisWorkflowCondition);
            m_operand2 = new WorkflowOperand(ref ownerStrategy, ref ownerManager, ref thisWorkflowCondition);
        }

        /// <summary>
        /// Copies the setup of rhs, building new operands through the WorkflowOperand copy
        /// constructor and sharing the owner; the evaluated flag and debug text are not copied. A
        /// null rhs gives an ownerless condition with fresh operands.
        /// </summary>
        public WorkflowCondition(ref WorkflowCondition rhs)
        {
            if (rhs == null)
            {
                m_owner = null;
                StrategyContext ownerStrategy = null;
                WorkflowManager ownerManager = null;
                WorkflowCondition thisWorkflowCondition = this;
                m_operand1 = new WorkflowOperand(ref ownerStrategy, ref ownerManager, ref thisWorkflowCondition);
                m_operand2 = new WorkflowOperand(ref ownerStrategy, ref ownerManager, ref thisWorkflowCondition);
            }
            else
            {
                m_owner = rhs.m_owner;

                m_lastEvaluation = rhs.m_lastEvaluation;
                m_blockEvaluation = rhs.m_blockEvaluation;
                m_operand1 = new WorkflowOperand(ref rhs.m_operand1);
                m_operator = rhs.m_operator;
                m_operand2 = new WorkflowOperand(ref rhs.m_operand2);
                m_abbreviation = rhs.m_abbreviation;
            }
        }

        /// <summary>
        /// Operand references are set to null after disposal, so a later EvaluateSingle returns
        /// false at its null checks instead of using disposed operands.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_operand1 != null)
            {
                m_operand1.Dispose();
                m_operand1 = null;
            }
            if (m_operand2 != null)
            {
                m_operand2.Dispose();
                m_operand2 = null;
            }
            m_owner = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the owner and its strategy are checked here; operand checks and the comparison are
        /// left to EvaluateSingle.
        /// </summary>
        public virtual bool Evaluate()
        {
            m_lastEvaluation = false;

            if (m_owner == null)
                return false;

            if (m_owner.Strategy == null)
                return false;

            m_lastEvaluation = (m_blockEvaluation = EvaluateSingle());
            return m_lastEvaluation;
        }

        /// <summary>
        /// Previous values and validity are read before GetValue is called for the current values.
        /// If either current value is NaN the result is false before any operator is tried, and an
        /// operator outside the switch also returns false.
        /// </summary>
        public virtual bool EvaluateSingle()
        {
            if (m_owner == null) return false;
            if (m_owner.Strategy == null) return false;
            if (m_operand1 == null) return false;
            if (m_operand2 == null) return false;

            bool isOperand1Valid = false;
            bool isOperand2Valid = false;
            double o1PrevVal = double.NaN;
            double o2PrevVal = double.NaN;
            double o1CurVal = double.NaN;
            double o2CurVal = double.NaN;

            m_evaluated = true;
            isOperand1Valid = m_operand1.IsPreviousValid;
            isOperand2Valid = m_operand2.IsPreviousValid;

            o1PrevVal = m_operand1.PreviousValue;
            o2PrevVal = m_operand2.PreviousValue;
            o1CurVal = m_operand1.GetValue(m_owner.Strategy);
            o2CurVal = m_operand2.GetValue(m_owner.Strategy);

            // For example, if operand1 yields NaN while operand2 yields 3, every operator returns
            // false here, including Different.
            if (double.IsNaN(o1CurVal) || double.IsNaN(o2CurVal))
                return false;

            EvaluationDebugString = string.Empty;
            switch (m_operator)
            {
                case WorkflowOperator.LessEqual:
                    {
                        EvaluationDebugString = o1CurVal.ToString() + " ≤ " + o2CurVal.ToString();
                        if (o1CurVal <= o2CurVal)
                            return true;
                        else
                            return false;
                    }
                case WorkflowOperator.Less:
                    {
                        EvaluationDebugString = o1CurVal.ToString() + " < " + o2CurVal.ToString();
                        if (o1CurVal < o2CurVal)
                            return true;
                        else
                            return false;
                    }
                case WorkflowOperator.Equal:
                    {
                        EvaluationDebugString = o1CurVal.ToString() + " = " + o2CurVal.ToString();
                        // double.Epsilon is the smallest positive double, so this is close to
                        // exact equality: 0.1 + 0.2 against 0.3 differs by about 5.6e-17 and
                        // counts as not equal.
                        if (Math.Abs(o1CurVal - o2CurVal) <= double.Epsilon)
                            return true;
                        else
                            return false;
                    }
                case WorkflowOperator.Greater:
                    {
                        EvaluationDebugString = o1CurVal.ToString() + " > " + o2CurVal.ToString();
                        if (o1CurVal > o2CurVal)
                            return true;
                        else
                            return false;
                    }
                case WorkflowOperator.GreaterEqual:
                    {
                        EvaluationDebugString = o1CurVal.ToString() + " ≥ " + o2CurVal.ToString();
                        if (o1CurVal >= o2CurVal)
                            return true;
                        else
                            return false;
                    }
                case WorkflowOperator.Different:
                    {
                        EvaluationDebugString = o1CurVal.ToString() + " ≠ " + o2CurVal.ToString();
                        // Any nonzero difference counts, so this branch returns the opposite of
                        // the Equal branch for the same two values.
                        if (Math.Abs(o1CurVal - o2CurVal) >= double.Epsilon)
                            return true;
                        else
                            return false;
                    }
                // A crossing needs both previous values to be valid; with one missing, the result
                // is false and the debug text stays empty.
                case WorkflowOperator.Crosses:
                    {
                        if (isOperand1Valid == false)
                            return false;
                        if (isOperand2Valid == false)
                            return false;

                        EvaluationDebugString = $"({o1PrevVal} > {o2PrevVal} And {o1CurVal} < {o2CurVal}) Or ({o1PrevVal} < {o2PrevVal} And {o1CurVal} > {o2CurVal})";

                        // A strict change of sign is needed: previous 5 against 6 then current 7
                        // against 6 returns true, but previous 6 against 6 then 7 against 6
                        // returns false because neither strict side held before.
                        if ((o1PrevVal > o2PrevVal && o1CurVal < o2CurVal) ||
                            (o1PrevVal < o2PrevVal && o1CurVal > o2CurVal))
                            return true;
                        else
                            return false;
                    }
                case WorkflowOperator.CrossesAbove:
                    {
                        if (isOperand1Valid == false)
                            return false;
                        if (isOperand2Valid == false)
                            return false;

                        EvaluationDebugString = o1PrevVal.ToString(CultureInfo.InvariantCulture) + " ≤ " + o2PrevVal.ToString(CultureInfo.InvariantCulture) + " And " + o1CurVal.ToString(CultureInfo.InvariantCulture) + " > " + o2CurVal.ToString(CultureInfo.InvariantCulture);

                        // Unlike Crosses, a tie on the previous values counts: previous 6 against
                        // 6 then current 7 against 6 returns true.
                        if (o1PrevVal <= o2PrevVal && o1CurVal > o2CurVal)
                            return true;
                        else
                            return false;
                    }
                case WorkflowOperator.CrossesBelow:
                    {
                        if (isOperand1Valid == false)
                            return false;
                        if (isOperand2Valid == false)
                            return false;

                        EvaluationDebugString = o1PrevVal.ToString(CultureInfo.InvariantCulture) + " ≥ " + o2PrevVal.ToString(CultureInfo.InvariantCulture) + " And " + o1CurVal.ToString(CultureInfo.InvariantCulture) + " < " + o2CurVal.ToString(CultureInfo.InvariantCulture);

                        // Mirror of CrossesAbove: previous 6 against 6 then current 5 against 6
                        // returns true, while previous 5 against 6 then current 4 against 6
                        // returns false.
                        if (o1PrevVal >= o2PrevVal && o1CurVal < o2CurVal)
                            return true;
                        else
                            return false;
                    }
            }

            return false;
        }


        public override string ToString()
        {
            return ToString(false, true);
        }

        /// <summary>
        /// With an abbreviation requested and present, the method returns it alone; otherwise it
        /// yields text such as "A x+ B", with "unknown" for a null operand and "??" for an operator
        /// value with no symbol.
        /// </summary>
        public string ToString(bool withValue, bool withAbbreviation)
        {
            if (withAbbreviation && string.IsNullOrWhiteSpace(m_abbreviation) == false)
                return m_abbreviation;

            StringBuilder sb = new StringBuilder();
            if (m_operand1 != null)
                sb.Append(m_operand1.ToString(withValue));
            else
                sb.Append("unknown");
            sb.Append(" ");
            WorkflowOperator op = m_operator;
            switch (op)
            {
                case WorkflowOperator.LessEqual:
                    sb.Append("<=");
                    break;
                case WorkflowOperator.Less:
                    sb.Append("<");
                    break;
                case WorkflowOperator.Equal:
                    sb.Append("==");
                    break;
                case WorkflowOperator.Greater:
                    sb.Append(">");
                    break;
                case WorkflowOperator.GreaterEqual:
                    sb.Append(">=");
                    break;
                case WorkflowOperator.Different:
                    sb.Append("!=");
                    break;
                case WorkflowOperator.Crosses:
                    sb.Append("xx");
                    break;
                case WorkflowOperator.CrossesAbove:
                    sb.Append("x+");
                    break;
                case WorkflowOperator.CrossesBelow:
                    sb.Append("x-");
                    break;
                default:
                    sb.Append("??");
                    break;
            }
            sb.Append(" ");
            if (m_operand2 != null)
                sb.Append(m_operand2.ToString(withValue));
            else
                sb.Append("unknown");

            return sb.ToString();
        }

        /// <summary>
        /// Only the operands receive the new strategy; EvaluateSingle still passes m_owner.Strategy
        /// to GetValue, so changing the owner's strategy is what changes evaluation.
        /// </summary>
        public void SetStrategy(ref StrategyContext value)
        {
            if (m_operand1 != null)
                m_operand1.SetStrategy(ref value);
            if (m_operand2 != null)
                m_operand2.SetStrategy(ref value);
        }
        /// <summary>
        /// A null owner is stored but leaves the operands' strategy, manager and owner as they
        /// were.
        /// </summary>
        public void SetOwner(ref WorkflowItem owner)
        {
            m_owner = owner;
            if (m_owner != null)
            {
                StrategyContext ownerStrategy = m_owner.Strategy;
                WorkflowManager ownerManager = m_owner.Manager;
                WorkflowCondition thisWorkflowCondition = this;

                // Each operand gets the owner's strategy, manager and this condition, matching
                // what the owner constructor gives new operands.
                if (m_operand1 != null)
                {
                    m_operand1.SetStrategy(ref ownerStrategy);
                    m_operand1.SetManager(ref ownerManager);
                    m_operand1.SetOwner(ref thisWorkflowCondition);
                }
                if (m_operand2 != null)
                {
                    m_operand2.SetStrategy(ref ownerStrategy);
                    m_operand2.SetManager(ref ownerManager);
                    m_operand2.SetOwner(ref thisWorkflowCondition);
                }
            }
        }

        /// <summary>
        /// Evaluated then reads false until the next EvaluateSingle gets past its null checks.
        /// </summary>
        public void ClearEvaluated()
        {
            m_evaluated = false;
        }

        private const int MAGIC_NUMBER = 0x1E396A6C;
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Fields go first into a private MemoryStream and are then passed with bw to
        /// calneVo.LoadSave.Write. That call stays inside both using blocks, because disposing w
        /// also closes ms.
        /// </summary>
        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                w.Write(MAGIC_NUMBER);
                w.Write(BINARYWRITER_VERSION);

                // BinaryWriter.Write(string) throws on null, so a null or blank abbreviation is
                // stored, and written, as empty; this changes the field itself.
                if (string.IsNullOrWhiteSpace(m_abbreviation))
                    m_abbreviation = string.Empty;

                // Order and types here must match the reads in ReadBinaryReader(MemoryStream)
                // field by field, or every later field is read at the wrong offset.
                w.Write(m_lastEvaluation);
                w.Write(m_blockEvaluation);
                w.Write(m_operand1);
                w.Write((int)m_operator);
                w.Write(m_operand2);
                w.Write(m_abbreviation);

                w.Write(m_evaluated);

                calneVo.LoadSave.Write(bw, ms);
            }
        }
        /// <summary>
        /// Pairs with SaveBinaryWriter: calneVo.LoadSave.Read fills a fresh MemoryStream from br,
        /// which the overload below then parses.
        /// </summary>
        public static WorkflowSerializable ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                calneVo.LoadSave.Read(br, ms);
                return ReadBinaryReader(ms);
            }
        }
        internal static WorkflowSerializable ReadBinaryReader(MemoryStream ms)
        {
            if (ms == null)
                return null;

            // The stream is rewound first, so a stream that has just been filled at its end can be
            // passed in directly. Disposing the BinaryReader also closes ms.
            ms.Seek(0, SeekOrigin.Begin);
            using (BinaryReader br = new BinaryReader(ms))
            {
                // A stream that does not start with the marker yields null, not an exception; the
                // version that follows is read past and not checked.
                if (br.ReadInt32() != MAGIC_NUMBER)
                    return null;

                br.ReadInt32();

                WorkflowCondition wfc = null;
                // Passing null takes the ownerless path of the copy constructor; its placeholder
                // operands are replaced below, and the owner stays null until SetOwner is called.
                WorkflowCondition rv = new WorkflowCondition(ref wfc);

                rv.m_lastEvaluation = br.ReadBoolean();
                rv.m_blockEvaluation = br.ReadBoolean();
                rv.m_operand1 = br.ReadWorkflowOperand();
                rv.m_operator = ((WorkflowOperator)br.ReadInt32());
                rv.m_operand2 = br.ReadWorkflowOperand();
                rv.m_abbreviation = br.ReadString();

                // The stored flag is read only to stay in step with the written layout; it is then
                // cleared so a loaded condition always starts unevaluated.
                rv.m_evaluated = br.ReadBoolean();
                rv.m_evaluated = false;

                return rv;
            }
        }
    }
}
