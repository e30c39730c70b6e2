/*
 * Declares one part of a partial class with four public double fields, each zero until set.
 */
namespace IxroLio.UI.Forms.Securities
{
    public partial class TShortPutExercisePosition
    {
        public double atNow;
        public double realized;
        public double underlyingExposure;
        public double underlyingQuantity;
    }
}
