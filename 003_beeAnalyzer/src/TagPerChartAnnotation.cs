/*
 * Serializable marker saying whether a chart annotation is a personal drawing.
 */
using System;

namespace beeAnalyzer
{
    [Serializable]
    public class TagPerChartAnnotation
    {
        public bool IsPersonalDrawingAnnotation;

        public TagPerChartAnnotation()
        {
            
        }
    }
}
