/*
 * Routes pointer events from the chart to the labels, candles, lines, markers and cached drawings
 * it holds, skipping null entries. Mouse-down goes to every group except markers. On a move, the
 * hit handler gets first claim; an active layer drag then shifts the vertical offset and redraws;
 * otherwise left-button moves are forwarded to each group.
 */
namespace ChartRendering
{
    using System;
    using unvell.D2DLib;

    internal sealed partial class ChartBackgroundRenderer : IDisposable
    {
        public void DispatchMouseDown(D2DPoint e)
        {
            foreach (var kvp in Labels)
            {
                if (kvp.Value != null)
                    kvp.Value.Drag(e);
            }

            foreach (var kvp in Candles)
            {
                if (kvp.Value != null)
                    kvp.Value.OnMouseDown(e);
            }

            foreach (var kvp in Lines)
            {
                if (kvp.Value != null)
                    kvp.Value.OnMouseDown(e);
            }

            foreach (var kvp in DrawingCache)
            {
                // A null value casts to null and is skipped by the check below.
                DrawingObject3 item = (DrawingObject3)kvp.Value;
                if (item != null)
                    item.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Returns true only when the hit handler consumes the point or a layer drag moved the
        /// offset; a null chart or a caught exception gives false.
        /// </summary>
        public bool HandleMouseDrag(D2DPoint e, bool isRightButton)
        {
            if (Chart == null)
                return false;

            bool result = false;

            try
            {
                if (Hits.HandleMouseDown(e))
                    return true;

                if (LayerState.IsDragging)
                {
                    float deltaPrice = e.y - LastPointerY;
                    float range = (float)(BaseLine - MinValue);
                    // Example: BaseOffset 50, AccumulatedOffset 10, BaseLine 100, MinValue 20
                    // gives ratio 40/80 = 0.5, so a 6-pixel move adds 3 to both offsets; a
                    // near-zero range uses 1 to avoid dividing by zero.
                    float ratio;

                    if (Math.Abs(range) > float.Epsilon)
                        ratio = (float)(BaseOffset - AccumulatedOffset) / range;
                    else
                        ratio = 1f;

                    HasResized = true;
                    BaseOffset += deltaPrice * ratio;
                    AccumulatedOffset += deltaPrice * ratio;
                    // Storing the pointer makes the next delta relative to this event.
                    LastPointerY = e.y;

                    Chart.Redraw(true);
                    return true;
                }

                if (!isRightButton)
                {
                    foreach (var kvp in DrawingCache)
                    {
                        if (kvp.Value != null)
                            kvp.Value.OnMouseMove(e);
                    }

                    // Labels are asked whether they can be dragged, not sent a move.
                    foreach (var kvp in Labels)
                    {
                        if (kvp.Value != null)
                            kvp.Value.CanDrag(e);
                    }

                    foreach (var kvp in Candles)
                    {
                        if (kvp.Value != null)
                            kvp.Value.OnMouseMove(e);
                    }

                    foreach (var kvp in Lines)
                    {
                        if (kvp.Value != null)
                            kvp.Value.OnMouseMove(e);
                    }

                    foreach (var kvp in Markers)
                    {
                        if (kvp.Value != null)
                            kvp.Value.OnMouseMove(e);
                    }
                }

                result = false;
            }
            catch (Exception ex)
            {
                Chart?.OnError(ex);
                result = false;
            }

            return result;
        }
    }
}
