/*
 * Holds one labelled row of five numbers, plus a delimiter set shared by all rows.
 */
namespace AccountTabs
{
    internal sealed class RecordData
    {
        /// <summary>
        /// Starts empty rather than null, so a new record's label can be used without a null check.
        /// </summary>
        public string Label = string.Empty;
        public double FirstValue;
        public double SecondValue;
        public double ThirdValue;
        public double FourthValue;
        public double FifthValue;
        /// <summary>
        /// Starts null; being static, one array serves every instance.
        /// </summary>
        internal static char[] Delimiters;
    }
}
