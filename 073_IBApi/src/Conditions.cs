// Order condition kinds the tree's conditions use but does not hold (written from OrderCondition.Create,
// PriceCondition and PercentChangeCondition): the type codes, the trigger methods and the
// contract-bound, execution and volume conditions.
using System;
using System.IO;

namespace IBApi
{
    public enum OrderConditionType
    {
        Price = 1,
        Time = 3,
        Margin = 4,
        Execution = 5,
        Volume = 6,
        PercentCange = 7
    }

    public enum TriggerMethod
    {
        Default = 0,
        DoubleBidAsk = 1,
        Last = 2,
        DoubleLast = 3,
        BidAsk = 4,
        Deprecated1 = 5,
        Deprecated2 = 6,
        LastBidAsk = 7,
        MidPoint = 8
    }

    /// <summary>A threshold condition on one contract: "of ConId on Exchange is &gt;= Value".</summary>
    public abstract class ContractCondition : OperatorCondition
    {
        public int ConId { get; set; }
        public string Exchange { get; set; }

        public override string ToString()
        {
            return "of " + ConId + " on " + Exchange + " " + base.ToString();
        }

        public override bool Equals(object obj)
        {
            ContractCondition other = obj as ContractCondition;
            return other != null && base.Equals(obj) && ConId == other.ConId && string.Equals(Exchange, other.Exchange);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() + ConId.GetHashCode() + (Exchange ?? "").GetHashCode();
        }

        protected override bool TryParse(string cond)
        {
            try
            {
                if (!cond.StartsWith("of "))
                    return false;
                cond = cond.Substring(3);
                int on = cond.IndexOf(" on ");
                ConId = int.Parse(cond.Substring(0, on));
                cond = cond.Substring(on + 4);
                int space = cond.IndexOf(' ');
                Exchange = cond.Substring(0, space);
                return base.TryParse(cond.Substring(space + 1));
            }
            catch
            {
                return false;
            }
        }

        public override void Deserialize(IDecoder inStream)
        {
            base.Deserialize(inStream);
            ConId = inStream.ReadInt();
            Exchange = inStream.ReadString();
        }

        public override void Serialize(BinaryWriter outStream)
        {
            base.Serialize(outStream);
            outStream.AddParameter(ConId);
            outStream.AddParameter(Exchange);
        }
    }

    public class ExecutionCondition : OrderCondition
    {
        public string SecType { get; set; }
        public string Exchange { get; set; }
        public string Symbol { get; set; }

        public override string ToString()
        {
            return "trade occurs for " + Symbol + " symbol on " + Exchange + " exchange for " + SecType + " security type";
        }

        public override bool Equals(object obj)
        {
            ExecutionCondition other = obj as ExecutionCondition;
            return other != null && base.Equals(obj) && SecType == other.SecType && Exchange == other.Exchange && Symbol == other.Symbol;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() + (SecType ?? "").GetHashCode() + (Exchange ?? "").GetHashCode() + (Symbol ?? "").GetHashCode();
        }

        public override void Deserialize(IDecoder inStream)
        {
            base.Deserialize(inStream);
            SecType = inStream.ReadString();
            Exchange = inStream.ReadString();
            Symbol = inStream.ReadString();
        }

        public override void Serialize(BinaryWriter outStream)
        {
            base.Serialize(outStream);
            outStream.AddParameter(SecType);
            outStream.AddParameter(Exchange);
            outStream.AddParameter(Symbol);
        }
    }

    public class VolumeCondition : ContractCondition
    {
        public int Volume { get; set; }

        protected override string Value
        {
            get { return Volume.ToString(); }
            set { Volume = int.Parse(value); }
        }
    }
}
