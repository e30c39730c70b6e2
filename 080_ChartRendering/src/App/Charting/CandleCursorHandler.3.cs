/*
 * Empties the collections returned by GetThickness and GetSecondaryColor, then calls StartRefresh;
 * separately passes the show-position flag and the open position to hitTester.
 */
using DataFeed;
namespace App.Charting
{
    internal sealed partial class CandleCursorHandler : ChartDrawingObject
    {
        public void ResetState()
        {
            GetThickness().Clear();
            GetSecondaryColor().Clear();
            StartRefresh();
        }
        public void UpdatePosition(bool showPosition, DataFeed.OpenPosition position)
        {
            hitTester.SetShowPosition(showPosition);
            hitTester.SetPosition(position);
        }
    }
}
