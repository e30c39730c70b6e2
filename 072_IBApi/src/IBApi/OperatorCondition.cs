/*
 * Holds a comparison condition as an operator flag and a string value, and converts it to and from
 * the text form "is >= value" or "is < value" and a wire form. In Serialize, Deserialize, Equals
 * and TryParse the base class handles its own part first. IsMore is written before Value, so
 * Deserialize must read them in that same order.
 */
using System;
using System.IO;

namespace IBApi
{
    public abstract class OperatorCondition : OrderCondition
    {
        protected abstract string Value { get; set; }

        public bool IsMore { get; set; }

        public override string ToString()
        {
            return "is " + (IsMore ? ">= " : "< ") + Value;
        }

        public override bool Equals(object obj)
        {
            OperatorCondition opCond = obj as OperatorCondition;
            if (opCond == null) return false;
            // string.Equals treats two null values as equal, so conditions with no value can still
            // match.
            return base.Equals(obj) && string.Equals(this.Value, opCond.Value) && IsMore == (obj as OperatorCondition).IsMore;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() + Value.GetHashCode() + IsMore.GetHashCode();
        }

        protected override bool TryParse(string cond)
        {
            if (cond.StartsWith("is "))
            {
                // Any exception thrown while slicing the text makes the method return false
                // instead of propagating.
                try
                {
                    cond = cond.Substring(3);
                    if (!cond.StartsWith(">= ") && !cond.StartsWith("< "))
                    {
                        return false;
                    }
                    IsMore = cond.Contains(">= ");
                    // The word after the last space is offered to the base parser, and it is cut
                    // off before Value is taken only if the base accepts it.
                    if (base.TryParse(cond.Substring(cond.LastIndexOf(" "))))
                    {
                        cond = cond.Substring(0, cond.LastIndexOf(" "));
                    }
                    // Skip the operator prefix: 3 characters for ">= ", 2 for "< ".
                    Value = cond.Substring(IsMore ? 3 : 2);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override void Deserialize(IDecoder inStream)
        {
            base.Deserialize(inStream);
            IsMore = inStream.ReadBoolFromInt();
            Value = inStream.ReadString();
        }

        public override void Serialize(BinaryWriter outStream)
        {
            base.Serialize(outStream);
            BeltaVo.AddParameter(outStream, IsMore);
            BeltaVo.AddParameter(outStream, Value);
        }
    }
}
