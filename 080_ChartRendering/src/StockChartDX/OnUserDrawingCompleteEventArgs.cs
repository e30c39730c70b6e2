/*
 * Event data sent when a user drawing is complete, giving its Name and an ObjectType in StudyType.
 */
using System;

namespace StockChartDX
{
    public class OnUserDrawingCompleteEventArgs:EventArgs
    {
        public string Name;
        public ObjectType StudyType;
    }
}
