/*
 * Plain holder carrying three strings together as one object, with no logic.
 */
namespace OrderEntry
{
    internal sealed class StringBundle
    {
        public string FirstValue;
        public string SecondValue;
        public string ThirdValue;
    }
}
