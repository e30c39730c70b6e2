/*
 * Shared constants for the partial technical analysis class.
 */
namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        public const double NULL_VALUE = -987654321;
        /// <summary>
        /// Nine decimal places, short of full double precision.
        /// </summary>
        public const double sqrtOf2 = 1.414213562; //sqrt(2) value
    }
}
