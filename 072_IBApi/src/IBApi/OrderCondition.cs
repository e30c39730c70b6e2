using System; 
using System.Linq;

namespace IBApi
{
    // This class is the base for all order conditions 
    // There are 6 types of conditions: 
    // price   |  time  |  margin  |  execution  |  volume   |  percent change 

    [System.Runtime.InteropServices.ComVisible(true)]
    public abstract class OrderCondition
    {
        internal bool isConjunction;
        internal string conditionText;

        private OrderConditionType type;
        private bool conjunctionConnection;

        protected OrderCondition() { } 
     
        public OrderConditionType Type 
        {
            get { return type; }
            private set { type = value; } 
        }

        public bool IsConjunctionConnection
        {
            get { return conjunctionConnection; }
            set { conjunctionConnection = value; }
        }
 
        //static functions 
        public static OrderCondition Create(OrderConditionType type)
        {
            OrderCondition retVal = null;

            switch (type)
            {
                case OrderConditionType.Price:
                    retVal = new PriceCondition();
                    break;
                case OrderConditionType.Time:
                    retVal = new TimeCondition();
                    break;
                case OrderConditionType.Margin:
                    retVal = new MarginCondition();
                    break;
                case OrderConditionType.Execution:
                    retVal = new ExecutionCondition();
                    break;
                case OrderConditionType.Volume:
                    retVal = new VolumeCondition();
                    break;
                case OrderConditionType.PercentCange:
                    retVal = new PercentChangeCondition();
                    break;

                default:     
                    break;
            }

            // Type is assigned only here, so a condition built by its own constructor keeps the
            // default type.
            if(retVal is OrderCondition)               
                (retVal as OrderCondition).Type = type; 

            return retVal as OrderCondition; 
        }
 
        //Serialize
        //Append the conjunction mode to the string representation, if it applies
        public virtual void Serialize(System.IO.BinaryWriter outStream)
        {
            // Writes "a" for an "and" link to the next condition and "o" for "or".
            BeltaVo.AddParameter(outStream, (IsConjunctionConnection) ? "a" : "o"); 
        }

        public virtual void Deserialize(IDecoder inStream)
        {
            // Any value other than "a" is read as "or".
            IsConjunctionConnection = inStream.ReadString() == "a"; 
        }

        protected virtual bool TryParse(string cond) 
        {
            // The flag is set even when parsing then fails.
            IsConjunctionConnection = (cond == "a");

            if (IsConjunctionConnection)
                return true;

            return cond == Contract.ႳႷ(11, 7, typeof(CommissionReport), 2073260897);
        }

        public static OrderCondition Parse(string cond)
        {
            //create one condition of each type, then return the first one that parses the string 
            return Enum.GetValues(typeof(OrderConditionType))
                .OfType<OrderConditionType>()
                .Select(t => Create(t))
                .ToList()
                .FirstOrDefault(c => c.TryParse(cond));
        }

        public override bool Equals(object obj)
        {
            if (!(obj is OrderCondition))
                return false;

            // Only the link mode and the type are compared, so subclasses must add their own
            // fields.
            return IsConjunctionConnection == (obj as OrderCondition).IsConjunctionConnection &&
                Type == (obj as OrderCondition).Type;
        }

        public override int GetHashCode()
        {
            // This hash agrees with Equals, which uses the same two fields.
            return IsConjunctionConnection.GetHashCode() + Type.GetHashCode();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool DecimalsDiffer(decimal first, decimal second, short check1, short check2)
        {
            // Decimal equality ignores trailing zeros, so 1.0m and 1.00m do not differ.
            return first != second;
        }
    }
}
