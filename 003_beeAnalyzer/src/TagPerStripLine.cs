/*
 * Serializable strip line tag; the constructor sets IsOneSigmaRangeDistribution to false, which is
 * also the bool default.
 */
using beeScripts;
using Nevron.Presentation;
using System;

namespace beeAnalyzer
{
    [Serializable]
    public class TagPerStripLine
    {
        public bool IsOneSigmaRangeDistribution;

        public TagPerStripLine()
        {
            this.IsOneSigmaRangeDistribution = false;
        }
    }
}
