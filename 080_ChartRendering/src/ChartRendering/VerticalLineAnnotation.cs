/*
 * Represents a vertical line annotation at one horizontal position that spans the axis scale's
 * vertical range, with a date label and, while active, selection handles. HandleMouseUp decides
 * from the click whether to activate the line and sets the horizontal move direction and the
 * m_WndSingle flag. HandleDrag moves the line only while the flag, that direction and isActive all
 * hold. OnMouseUp ends the move, notifies the preview of the change and recomputes the cached
 * label. UpdatePoints and UpdateCoordinates derive the endpoints from the scale, and Render draws
 * from them.
 */
using System;
using System.Drawing;
using unvell.D2DLib;
using StockChartDX;

namespace ChartRendering
{
	#region VerticalLineAnnotation

	internal sealed class VerticalLineAnnotation : OverlayBase 
	{   
		#region Private variables
        /// <summary>
        /// Cached label text. HandleDrag clears it so Render recomputes the date from the current
        /// pixel position while the line is moving.
        /// </summary>
        private string strTime;
        /// <summary>
        /// Last x the drag handler applied, so repeated events at the same x skip the update.
        /// </summary>
        private float m_nXPoint = 0; //m_nXPoint - is a horizontal point.
        private ChartDirection m_eDirection = ChartDirection.None;
        /// <summary>
        /// Its m_WndSingle flag marks a single-object move. HandleMouseUp sets it, HandleDrag
        /// requires it, and OnMouseUp clears it.
        /// </summary>
        private ITextEditorForm.EditorState WndTextEditor = new ITextEditorForm.EditorState();
        #endregion

		#region Constructors
        public VerticalLineAnnotation(D2DColor objectColor, string Text, AxisScaleCalculator axis) : base(objectColor, axis)
        {
            m_objectType = ObjectType.otVerticalLine;
            m_Scale = axis;
            m_Preview = axis != null ? axis.Chart : null;
            m_ObjectColor = objectColor;
            initializing = false;
            WndTextEditor.m_WndSingle = false;
            StringToolTip = Text;
            LineWidth = 2;
            // GetContentAlign reads the first anchor to align the label.
            Anchors.Add(ContentAlignment.BottomRight);
            drawFont = new Font(StockChartX.ADF.Serialization.Settings.fntFont.fName, 10f);
        }
		#endregion

		#region Methods

		#region Mouse Events

        public override void ResetInteraction()
        {
            // Leaves single-object moving mode and redraws before refreshing the coordinates and
            // the label.
            if (m_Preview != null)
            {
                m_Preview.IsSingleObjectMoving = false;
                m_Preview.DrawIpmPreview();
                m_Preview.IsContainerEnabled = true;
            }
            isActive = false;
            UpdateCoordinates();
            initializing = false;
        }

        public override bool IsNearLine(D2DPoint point)
        {
            // Hit test on x distance only, with an 8 pixel tolerance. With the line at x=100,
            // x=107 hits and x=108 misses.
            return (Math.Abs(point.x - ptStart.x) < 8f);
        }

        public override void OnMouseDown(D2DPoint point)
        {            
            if (!this.isActive)
                return;

            if (m_Preview != null)
                m_Preview.DrawContextObject(m_objectType, StringToolTip);
        }

        public override void HandleMouseUp(D2DPoint point)
		{
        	if (m_Preview == null || m_Scale == null)
				return;

            if (initializing == true)
                return;

            if (IsNearLine(point))
            {
                // An already active line restarts its move. A selected line starts moving only
                // when the preview's selected count is zero, and that case also sets single-object
                // moving mode.
                bool startMoving = isActive;
                if (isSelected)
                {
                    m_Preview.InvalidateIpmPreview();
                    if (m_Preview.GetSelectedCount() == 0)
                    {
                        m_Preview.IsSingleObjectMoving = true;
                        WndTextEditor.m_WndSingle = true;
                        startMoving = true;
                    }
                }
                if (startMoving)
                {
                    m_Preview.InvalidateIpmPreview();
                    isActive = true;
                    m_eDirection = ChartDirection.Horizontal;
                    m_Preview.SetCurrentTool(ChartFlag.Select, true);
                    return;
                }
            }

            // A click away from the line deactivates it, and the redraw happens only if it had
            // been active.
            bool wasActive = isActive;
            isActive = false;
            if (wasActive)
                m_Preview.DrawIpmPreview();
            m_eDirection = ChartDirection.Horizontal;
            m_Preview.SetCurrentTool(ChartFlag.Select, true);
		}

        public override void OnMouseUp(D2DPoint point)
        {
            if (m_Preview == null || m_Scale == null)
                return;

            if (initializing == true)
                return;

            if (WndTextEditor.m_WndSingle)
            {
                m_Preview.IsSingleObjectMoving = false;
                WndTextEditor.m_WndSingle = false;
                m_Preview.NotifyObjectChanged(StringToolTip, m_objectType);
            }

            if (isActive)
            {
                // Computed before the preview state changes, so the line stays active when the
                // release is near it or a single-object move was running.
                bool keepActive = IsNearLine(point) || m_Preview.IsSingleObjectMoving;
                // Data index is the start index plus the x value plus one, rounded. With start
                // index 40 and x value 5.4, 46.4 rounds to 46.
                strTime = m_Preview.FormatDate(m_Preview.GetJDate((int)Math.Round(m_Preview.iStartDataInx + m_Preview.XValueFromPixel(ptStart.x) + 1d)));
                UpdateCoordinates();
                m_Preview.InvalidateIpmPreview();
                m_Preview.IsContainerEnabled = true;
                isActive = keepActive;
                m_Preview.DrawIpmPreview();
            }

            m_eDirection = ChartDirection.None;
            m_Preview.SetCurrentTool(ChartFlag.Select, false);
        }

        public override void HandleDrag(D2DPoint point)
        {
            if (m_Preview == null || m_Scale == null)
                return;

            if (!WndTextEditor.m_WndSingle)
                return;
            if (m_eDirection != ChartDirection.Horizontal)
                return;
            if (!this.isActive)
                return;

            // Skips the work when x has not changed since the last drag event.
            if (Math.Abs(point.x - m_nXPoint) > float.Epsilon)
            {
                strTime = string.Empty;
                ptStart.x = point.x;
                ptEnd.x = point.x;
                // Storing the data index lets UpdateCoordinates later rebuild the label from
                // s_ptStart.X.
                s_ptStart.X = m_Preview.PixelToIndex(ptStart.x);
                s_ptEnd.X = s_ptStart.X;
                m_nXPoint = point.x;
                m_Preview.Update();
            }
        }
		#endregion

		#region Geometry

        public override void UpdateCoordinates()
        {
            base.UpdateCoordinates();
            if (m_Scale != null)
            {
                // Insets the line by one unit from the scale bounds. Render calls UpdatePoints,
                // which has no inset, so the drawn line uses UpdatePoints' values.
                ptStart.y = (float)(m_Scale.MinValue + m_Scale.Padding + 1d);
                ptEnd.y = (float)(m_Scale.MaxValue - 1d);
            }
            if (m_Preview != null && m_Scale != null)
                strTime = m_Preview.FormatDate(m_Preview.GetJDate((int)Math.Round(s_ptStart.X)));
        }

        public override void UpdatePoints()
        {
            // Locks both endpoints to the start x and stretches them over the scale range plus
            // padding.
            base.UpdatePoints();
            ptEnd.x = ptStart.x;
            ptStart.y = (float)(m_Scale.MinValue + m_Scale.Padding);
            ptEnd.y = (float)m_Scale.MaxValue;
        }

        public override void OnCancel()
        {
        }
		#endregion

		#region Painting

		protected override void Render(D2DGraphics graphics)
		{		
			if (graphics == null || m_Preview == null || m_Scale == null)
				return;

            // Points are refreshed before the initializing check, so they stay current even when
            // nothing is drawn.
            UpdatePoints();
			if (initializing == true)
				return;

		    graphics.DrawLine(ptStart, ptEnd, m_ObjectColor, LineWidth, DateConversionExtensions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

			string strg = strTime;
			// Falls back to the same pixel-to-date formula used in OnMouseUp when the cache is
			// empty.
			if (string.IsNullOrEmpty(strg))
                strg = m_Preview.FormatDate(m_Preview.GetJDate((int)Math.Round(m_Preview.iStartDataInx + m_Preview.XValueFromPixel(ptStart.x) + 1d)));
            ContentAlignment alignment = GetContentAlign();
            // The box width is the font height scaled by 92/76, for example 16 gives about 19.4.
            // The text is rotated 270 degrees to run along the line.
            DrawTextRec(graphics, strg, drawFont, m_ObjectColor, new D2DRect(ptStart.x, ptStart.y, drawFont.Height * 92f / 76f, textRectHeight()), alignment, 270d);

            if (!isActive)
                return;

            float top = Math.Max(ptStart.y, ptEnd.y);
            float bottom = Math.Min(ptStart.y, ptEnd.y);
            // Places about one handle every 180 units. A span of 500 gives 2.78, which rounds to 3
            // steps of about 166.7, so 4 handles. Math.Round rounds halves to even by default, so
            // 450 gives 2.
            int count = (int)Math.Round((top - bottom) / 180f);
            D2DPoint[] points;
            // Short lines (under two steps) get handles at both ends only.
            if (count < 2)
            {
                points = new D2DPoint[] { new D2DPoint(ptStart.x, bottom), new D2DPoint(ptStart.x, top) };
            }
            else
            {
                float step = (top - bottom) / count;
                points = new D2DPoint[count + 1];
                for (int i = 0; i <= count; i++)
                {
                    float y = bottom + i * step;
                    points[i] = new D2DPoint(ptStart.x, y);
                }
            }
            m_Preview.DrawSelectionHandles(graphics, points, m_ObjectColor, LineWidth);
		}

	     /// <summary>
	     /// Returns TopCenter when there are no anchors or the first anchor fails the cast.
	     /// Otherwise it returns the first anchor, which the constructor sets to BottomRight.
	     /// </summary>
	     private ContentAlignment GetContentAlign()
        {
            ContentAlignment alignment = ContentAlignment.TopCenter;

            try
            {
                if (Anchors.Count > 0)
                    alignment = (ContentAlignment)Anchors[0];
            }
            catch
            {
                alignment = ContentAlignment.TopCenter;
            }

            return alignment;
        }
		#endregion

		#endregion
	}

	#endregion
}
