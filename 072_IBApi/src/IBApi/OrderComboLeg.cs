namespace IBApi
{
    public class OrderComboLeg
    {
        public double Price { get; set; }

        public OrderComboLeg()
        {
            // The parameterless constructor leaves Price at double.MaxValue rather than zero.
            Price = double.MaxValue;
        }

        public OrderComboLeg(double p_price)
        {
            Price = p_price;
        }

        public override bool Equals(object other)
        {
            if (!(other is OrderComboLeg))     
                return false;

            if (this == other)
                return true;

            // Prices are compared exactly, so a NaN price never equals anything, itself included.
            return Price == (other as OrderComboLeg).Price;
        }

        public override int GetHashCode()
        {
            return -814345894 + Price.GetHashCode();
        }

        [System.Security.SecuritySafeCritical]
        internal static void NotifyWaiters<T0>(T0 lockObject, short check1, int check2)
        {
            // The caller must hold the lock on lockObject, or PulseAll throws.
            System.Threading.Monitor.PulseAll(lockObject);
        }
    }
}
