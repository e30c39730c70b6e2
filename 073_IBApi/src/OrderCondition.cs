using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace IBApi
{
    /// <summary>
    /// Base conditional order class
    /// </summary>
    [ComVisible(true)]
    public abstract class OrderCondition
    {
        /// <summary>
        /// Condition type
        /// </summary>
        public OrderConditionType Type { get; private set; }
        /// <summary>
        /// Represents the conjunction/disjunction connection of the condition to the previous one
        /// </summary>
        public bool IsConjunctionConnection { get; set; }
        /// <summary>
        /// Factory method that creates a condition by type
        /// </summary>
        /// <param name="type">Condition type, which should be created</param>
        /// <returns>Condition</returns>
        public static OrderCondition Create(OrderConditionType type)
        {
            OrderCondition result = null;
            switch (type)
            {
                case OrderConditionType.Execution:
                    result = new ExecutionCondition();
                    break;
                case OrderConditionType.Margin:
                    result = new MarginCondition();
                    break;
                case OrderConditionType.PercentCange:
                    result = new PercentChangeCondition();
                    break;
                case OrderConditionType.Price:
                    result = new PriceCondition();
                    break;
                case OrderConditionType.Time:
                    result = new TimeCondition();
                    break;
                case OrderConditionType.Volume:
                    result = new VolumeCondition();
                    break;
            }

            // An unlisted kind falls through every case and yields null, so Type is only set on a
            // real instance.
            if (result != null)
                result.Type = type;

            return result;
        }
        /// <summary>
        /// Serializes conditions using the target stream provided
        /// </summary>
        /// <param name="outStream">Target binary stream</param>
        public virtual void Serialize(BinaryWriter outStream)
        {
            // Subclasses call this first so the connection flag precedes their own fields on the
            // wire.
            outStream.AddParameter(IsConjunctionConnection ? "a" : "o");
        }
        /// <summary>
        /// Reads the condition from the decoder
        /// </summary>
        /// <param name="inStream"></param>
        public virtual void Deserialize(IDecoder inStream)
        {
            // Only the exact value "a" sets conjunction; any other string, including null or
            // empty, reads as disjunction.
            IsConjunctionConnection = inStream.ReadString() == "a";
        }
        /// <summary>
        /// Converts string into a condition
        /// </summary>
        /// <param name="cond">String that represents a condition</param>
        /// <returns></returns>
        protected virtual bool TryParse(string cond)
        {
            // Only "a" means conjunction; "c" is accepted as disjunction, and any other text is
            // rejected, leaving the flag false.
            IsConjunctionConnection = cond == "a";
            return IsConjunctionConnection || cond == "c";
        }
        /// <summary>
        /// Creates a condition by type and vallue provided as a string
        /// </summary>
        /// <param name="cond">String that represents a condition</param>
        /// <returns></returns>
        public static OrderCondition Parse(string cond)
        {
            // Every condition kind is instantiated and tried in enum order; the first whose
            // TryParse accepts the text wins, and null is returned when none does. Because the
            // base TryParse accepts "a" or "c", a subclass that defers to it alone would claim any
            // such text.
            return Enum.GetValues(typeof(OrderConditionType)).
                        OfType<OrderConditionType>().
                        Select(Create).
                        ToList().
                        FirstOrDefault(u => u.TryParse(cond));
        }

        /// <summary>
        /// Does this condition equal another test condition.
        /// </summary>
        /// <param name="obj">The other condition to compare it with.</param>
        public override bool Equals(object obj)
        {
            // Any non-OrderCondition, including null, is unequal.
            if(!(obj is OrderCondition other))
                return false;

            return Type == other.Type && IsConjunctionConnection == other.IsConjunctionConnection;
        }

        /// <summary>
        /// A hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Summing the bool and enum hashes keeps equal conditions hashing alike, matching
            // Equals.
            return IsConjunctionConnection.GetHashCode() + Type.GetHashCode();
        }
    
        // Joins the pieces of a protobuf descriptor text.
        internal static string Concat(string[] parts, int a, int b)
        {
            return string.Concat(parts);
        }
    }
}
