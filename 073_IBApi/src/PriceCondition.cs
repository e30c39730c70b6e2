/*
 * Adds a trigger method to a contract price condition and keeps the price as the condition's text
 * value, formatted and parsed in Util.CurrentCulture. Serialization and decoding handle the base
 * fields first and the trigger method after them as an int, so both sides must keep that order.
 * The text form puts the trigger method's friendly name in front of the base text.
 */
using System;
using System.IO;
using System.Linq;

namespace IBApi
{
    //! [PriceCondition]
    public class PriceCondition : ContractCondition
    {
        private TriggerMethod _triggerMethod;

        protected override string Value
        {
            get
            {
                return Price.ToString(Util.CurrentCulture);
            }
            set
            {
                Price = double.Parse(value, Util.CurrentCulture);
            }
        }

        public override string ToString()
        {
            return CTriggerMethod.ToFriendlyString(TriggerMethod) + " " + base.ToString();
        }

        public override bool Equals(object obj)
        {
            // A null argument, or one that is not a PriceCondition, is unequal; otherwise both
            // base equality and the same trigger method are required.
            if (null == obj as PriceCondition)
                return false;

            if (base.Equals(obj))
                return TriggerMethod == (obj as PriceCondition).TriggerMethod;

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() + TriggerMethod.GetHashCode();
        }

        public double Price { get; set; }

        public TriggerMethod TriggerMethod
        {
            get { return _triggerMethod; }
            set { _triggerMethod = value; }
        }

        public override void Deserialize(IDecoder inStream)
        {
            base.Deserialize(inStream);
            TriggerMethod = (TriggerMethod)inStream.ReadInt();
        }

        public override void Serialize(BinaryWriter outStream)
        {
            base.Serialize(outStream);
            outStream.AddParameter((int)TriggerMethod);
        }

        protected override bool TryParse(string cond)
        {
            // Takes the longest friendly name found anywhere in the text, so a name that contains
            // a shorter one wins over it.
            string parsedTrigMethodFriendlyName = (from x in CTriggerMethod.friendlyNames where cond.Contains(x) orderby x.Length descending select x).FirstOrDefault();

            if (parsedTrigMethodFriendlyName == null)
                return false;

            // Any exception from the name lookup, the substring or the base parse makes the result
            // false.
            try
            {
                TriggerMethod = CTriggerMethod.FromFriendlyString(parsedTrigMethodFriendlyName);

                // Drops everything through the name plus one more character, the space that
                // ToString puts between the name and the base text, before the base parses the
                // rest.
                cond = cond.Substring(cond.IndexOf(parsedTrigMethodFriendlyName) + parsedTrigMethodFriendlyName.Length + 1);

                return base.TryParse(cond);
            }
            catch {}

            return false;
        }
    
        // String decoder of the obfuscated protobuf descriptors; its table is not in the source,
        // so it returns no text.
        internal static string Ⴄ(int a, char b, int c, long d)
        {
            return "";
        }
    }
    //! [pricecondition]
}
