/*
 * Groups six public numeric fields without behavior or validation.
 */
namespace OrderEntry
{
    internal sealed class Measurements
    {
        public double Weight;
        public int Count;
        public double Height;
        public int Level;
        public double Depth;
        public double Scale;
        /// <summary>
        /// Static, so every instance shares this one array.
        /// </summary>
        internal static byte[] Payload;
    }
}
