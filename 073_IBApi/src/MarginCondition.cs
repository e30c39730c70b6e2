using IBApi.protobuf;

namespace IBApi
{
    /*****************************************************
    * Condition when the orders is activated or canceled. 
    * Conditions determine when an order will be activated or canceled.Orders can rely on price, time, volume, and many others in order to activate or cancel an order.
    ******************************************************/
    public class MarginCondition : OperatorCondition
    {
        private int percent;

        protected override string Value
        {
            get
            {
                return Percent.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                // Parsing uses the invariant culture to mirror the getter, so the round trip does
                // not depend on the machine locale; non-numeric text throws FormatException.
                Percent = int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public override string ToString() { return /*NOi18N*/"Margin " + base.ToString(); }

        /*********************************************
        * The percent is set in numbers without the percent sign for example 5 
        ********************************************/
        public int Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        /// <summary>
        /// Only text containing "Margin" is accepted; every occurrence of that word is removed and
        /// the remainder is handed to the base operator parser.
        /// </summary>
        protected override bool TryParse(string cond)
        {
            if (!cond.Contains(/*NOi18N*/"Margin"))
            {
                return false;
            }

            // String.Replace is case-sensitive, so a lowercase "margin" has already been rejected
            // by the Contains check above.
            cond = cond.Replace(/*NOi18N*/"Margin", "");
            return base.TryParse(cond);
        }
    }
}
