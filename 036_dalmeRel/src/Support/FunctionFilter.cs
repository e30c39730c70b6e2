/*
 * Defines two structs that each hold two doubles, declaring X and Y in opposite orders.
 */
namespace Support{
    internal struct Vector2 {
        public double X;
        public double Y;
    }

    internal struct Vector2Swapped {
        public double Y;
        public double X;
    }
}
