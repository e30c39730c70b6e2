/*
 * Holds an x-axis range whose upper bound lives in the Value of a PricingOutput object, along with
 * fixed point counts and the range's midpoint.
 */
namespace galdaLio
{
    public class PayoffData
    {
        /// <summary>
        /// Each instance creates its own PricingOutput, and the copy constructor copies only its
        /// Value, so two instances do not share this object.
        /// </summary>
        private OptionBinomialAmericanPut.PricingOutput xMax = new OptionBinomialAmericanPut.PricingOutput();

        private double xMin;
        public static int NUM_POINTS
        {
            get { return 250; }
        }
        public static int NUM_POINTS_SPLINE
        {
            get { return 100; }
        }
        public double XMin
        {
            get { return xMin; }
            set { xMin = value; }
        }
        public double XMax
        {
            get { return xMax.Value; }
            set { xMax.Value = value; }
        }
        public double XCenter
        {
            // Midpoint of the range: for example, XMin 2 and XMax 10 give 6.
            get { return (xMax.Value + xMin) / 2; }
        }

        public PayoffData()
        {
            xMin = 0.0;

            xMax.Value = 0.0;
        }

        public PayoffData(PayoffData rhs)
        {
            // A null source gives the same zero range as the default constructor.
            if (rhs == null)
            {
                xMin = 0.0;
                xMax.Value = 0.0;
                return;
            }
            xMin = rhs.xMin;
            xMax.Value = rhs.xMax.Value;
        }

        public virtual void Clear()
        {
            // The chained assignment sets xMin to 0.0 first, then passes that value to xMax.Value.
            this.xMax.Value = this.xMin = 0.0;
        }
    }
}
