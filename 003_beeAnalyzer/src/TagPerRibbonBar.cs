/*
 * Serializable object with one public bool, IsPersonalizzed, which defaults to false.
 */
using System;


namespace beeAnalyzer
{
    [Serializable()]
    public class TagPerRibbonBar
    {
        public bool IsPersonalizzed;
    }
}
