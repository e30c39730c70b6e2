/*
 * Draws an ellipse annotation on a stock chart and lets the user create, move and resize it with
 * the mouse. The shape is held as two opposite pixel corners, _rectangle and
 * _rectangle_intermediate2, and as chart points rp1 and rp2 (bar index from x, price from y); the
 * mouse handlers update both. OnMouseDown picks what the drag acts on, a corner handle or the
 * whole shape, and records the press point. OnMouseMove applies the distance moved since the last
 * recorded point, and OnMouseUp ends the edit and reports changes. Draw puts the corners in order
 * and rebuilds the ellipse that HitTest later tests against.
 */
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
    internal sealed class EllipseDrawingObject : DrawingObject3
    {
        /// <summary>
        /// Set to Captured on a press and by SyncFromControl, and back to Released on mouse up;
        /// while Captured, OnMouseDown keeps the reference point it already has, and OnMouseMove
        /// flips the anchor when the corners get swapped.
        /// </summary>
        private DragTarget _dragTarget;
        /// <summary>
        /// Holds the dragged part (Anchor), the last mouse point used as the drag reference
        /// (OffsetX/OffsetY), and the ellipse built by the last Draw, which HitTest reads.
        /// </summary>
        private ChartDataLoader.EllipseMarker _marker = new ChartDataLoader.EllipseMarker();

        public EllipseDrawingObject(D2DColor lineColor, string description, ChartBackgroundRenderer stockChartControl) : base(lineColor, stockChartControl)
        {
            // Initialize runs before the assignments below, so these values are the ones in effect
            // once construction ends. A null control leaves _stockChart null, and every mouse
            // handler then returns at once.
            Initialize();
            _objectType = ObjectType.otEllipse;
            _stockChartDx = stockChartControl;
            _stockChart = stockChartControl?.Chart;
            _lineColor = lineColor;
            _hidden = false;
            // dsFirstPointSet is the "nothing grabbed" anchor; OnMouseUp fires OnDrawingModified
            // only when the anchor differs from it.
            _marker.Anchor = DrawingStage.dsFirstPointSet;
            _dragTarget = DragTarget.Released;
            _marker.OffsetX = 0f;
            _marker.OffsetY = 0f;
            _description = description;
        }

        protected override void OnSelectedChanged(bool recreate)
        {
            base.OnSelectedChanged(recreate);
        }

        #region DRAG & DROP METHODS

        /// <summary>
        /// Clears the drag reference and ends any edit, both on the chart and here, then applies
        /// pending changes and makes the object visible again.
        /// </summary>
        public override void ResetDrawing()
        {
            _marker.OffsetX = 0f;
            _marker.OffsetY = 0f;

            if (_stockChart != null)
            {
                _stockChart.IsDrawingInProgress = false;
                _stockChart.DrawingsUpdate();
                _stockChart.DrawingsChanged = true;
            }

            _drawingIsInProgress = false;
            ApplyChanges();
            _hidden = false;
        }


        /// <summary>
        /// Only acts while an edit is in progress, handing the object type and description to the
        /// chart's text editor.
        /// </summary>
        public override void CommitDrawing(D2DPoint p)
        {
            if (!_drawingIsInProgress) return;
            _stockChart?.TextEditor(_objectType, _description);
        }


        public override void OnMouseDown(D2DPoint p)
        {
            if (_stockChart == null) return;
            // A hidden ellipse ignores presses entirely, so its selection state is not touched.
            if (_hidden) return;

            // HitTest is false for an unselected ellipse, so every press on an unselected one
            // takes this branch. It ends the edit, refreshes the drawings list only if an edit was
            // running, and still marks the drag Captured.
            if (!HitTest(p))
            {
                bool wasInProgress = _drawingIsInProgress;
                _drawingIsInProgress = false;
                _stockChartDx.MarkDirty();
                if (wasInProgress)
                {
                    _stockChart.DrawingsUpdate();
                }
                _dragTarget = DragTarget.Captured;
                _stockChart.Redraw(RedrawMode.Drawings, true);
                return;
            }

            // A brand-new drawing clears other selections and, when none remain selected, tells
            // the chart a drawing is in progress.
            if (_isNew)
            {
                _stockChart.DeselectAllDrawings();
                if (_stockChart.SelectedDrawingsCount() == 0)
                {
                    _stockChart.IsDrawingInProgress = true;
                }
            }

            // When already Captured, for example after SyncFromControl seeded the offsets from the
            // mouse, the earlier reference point is kept rather than replaced by this press.
            if (_dragTarget != DragTarget.Captured)
            {
                _marker.OffsetX = p.x;
                _marker.OffsetY = p.y;
            }

            // These corner names hold because Draw sorts the corners so _rectangle has the smaller
            // x and y.
            D2DPoint topLeft = new D2DPoint(_rectangle.x, _rectangle.y);
            D2DPoint topRight = new D2DPoint(_rectangle_intermediate2.x, _rectangle.y);
            D2DPoint bottomLeft = new D2DPoint(_rectangle.x, _rectangle_intermediate2.y);
            D2DPoint bottomRight = new D2DPoint(_rectangle_intermediate2.x, _rectangle_intermediate2.y);

            // Corners are tried in order and the first match wins; a press that hits the shape but
            // no corner handle moves the whole ellipse.
            if (ChartFontSerializationSupport.HitTestPoint(ref topLeft, p.x, p.y, 8, 720, 'ʻ'))
            {
                _marker.Anchor = DrawingStage.dsTopLeft;
            }
            else if (ChartFontSerializationSupport.HitTestPoint(ref topRight, p.x, p.y, 8, 920, 'ϳ'))
            {
                _marker.Anchor = DrawingStage.dsTopRight;
            }
            else if (ChartFontSerializationSupport.HitTestPoint(ref bottomLeft, p.x, p.y, 8, 882, '\u0319'))
            {
                _marker.Anchor = DrawingStage.dsBottomLeft;
            }
            else if (ChartFontSerializationSupport.HitTestPoint(ref bottomRight, p.x, p.y, 8, 579, 'Ȩ'))
            {
                _marker.Anchor = DrawingStage.dsBottomRight;
            }
            else
            {
                _marker.Anchor = DrawingStage.dsMoving;
            }

            _stockChart.DeselectAllDrawings();
            _drawingIsInProgress = true;
            _dragTarget = DragTarget.Captured;
            _stockChart.Redraw(RedrawMode.Drawings, true);
        }


        /// <summary>
        /// Moves only act between a press that started an edit and the matching release.
        /// </summary>
        public override void OnMouseMove(D2DPoint p)
        {
            if (_stockChart == null) return;
            if (_stockChartDx == null) return;
            if (!_drawingIsInProgress) return;

            // If the stored corners were swapped while dragging, the anchor is flipped
            // left-to-right only (TopLeft with TopRight, BottomLeft with BottomRight), so the
            // handle under the mouse stays the one being dragged.
            if (_dragTarget == DragTarget.Captured && DrawingObject3.SwapIfReversed(ref _rectangle, ref _rectangle_intermediate2))
            {
                switch (_marker.Anchor)
                {
                    case DrawingStage.dsTopLeft:
                        _marker.Anchor = DrawingStage.dsTopRight;
                        break;
                    case DrawingStage.dsTopRight:
                        _marker.Anchor = DrawingStage.dsTopLeft;
                        break;
                    case DrawingStage.dsBottomLeft:
                        _marker.Anchor = DrawingStage.dsBottomRight;
                        break;
                    case DrawingStage.dsBottomRight:
                        _marker.Anchor = DrawingStage.dsBottomLeft;
                        break;
                }
            }

            // Deltas are taken from the last recorded point, not from the press point. With
            // offsets at (100, 50) and the mouse at (104, 47), the deltas are 4 and -3.
            float delta_X = p.x - _marker.OffsetX;
            float delta_Y = p.y - _marker.OffsetY;

            // When both deltas are within float.Epsilon of zero, nothing moves and the offsets
            // stay as they were.
            if (!(TradesAndVolumesDisplayItemExtensions.AbsValue(delta_X, 144, 156) > float.Epsilon) &&
                !(TradesAndVolumesDisplayItemExtensions.AbsValue(delta_Y, 483, 495) > float.Epsilon))
            {
                return;
            }

            switch (_marker.Anchor)
            {
                case DrawingStage.dsMoving:
                    _rectangle.x = _rectangle.x + delta_X;
                    _rectangle.y = _rectangle.y + delta_Y;
                    _rectangle_intermediate2.x = _rectangle_intermediate2.x + delta_X;
                    _rectangle_intermediate2.y = _rectangle_intermediate2.y + delta_Y;
                    rp1.X = _stockChart.GetIndexFromX(_rectangle.x);
                    rp2.X = _stockChart.GetIndexFromX(_rectangle_intermediate2.x);
                    // NaN means no price has been set yet, so both prices come straight from
                    // pixels. Otherwise only rp1 is converted and rp2 is shifted by the same price
                    // change, which keeps the ellipse's price height. For example, rp1 going from
                    // 100 to 102 moves rp2 from 110 to 112.
                    if (DoubleUtil.IsNaN(rp1.Y))
                    {
                        rp1.Y = _stockChartDx.PixelToPrice(_rectangle.y);
                        rp2.Y = _stockChartDx.PixelToPrice(_rectangle_intermediate2.y);
                    }
                    else
                    {
                        double previousY = rp1.Y;
                        rp1.Y = _stockChartDx.PixelToPrice(_rectangle.y);
                        double shift = rp1.Y - previousY;
                        rp2.Y = rp2.Y + shift;
                    }
                    UpdatePixelPoints();
                    break;
                // Top-left edits whichever stored corner has the smaller x and, separately,
                // whichever has the smaller y, so x and y may come from different corners. The
                // matching rp point is recomputed for each.
                case DrawingStage.dsTopLeft:
                    if (_rectangle.x < _rectangle_intermediate2.x)
                    {
                        _rectangle.x = _rectangle.x + delta_X;
                        rp1.X = _stockChart.GetIndexFromX(_rectangle.x);
                    }
                    else
                    {
                        _rectangle_intermediate2.x = _rectangle_intermediate2.x + delta_X;
                        rp2.X = _stockChart.GetIndexFromX(_rectangle_intermediate2.x);
                    }
                    if (_rectangle.y < _rectangle_intermediate2.y)
                    {
                        _rectangle.y = _rectangle.y + delta_Y;
                        rp1.Y = _stockChartDx.PixelToPrice(_rectangle.y);
                    }
                    else
                    {
                        _rectangle_intermediate2.y = _rectangle_intermediate2.y + delta_Y;
                        rp2.Y = _stockChartDx.PixelToPrice(_rectangle_intermediate2.y);
                    }
                    break;
                // Top-right edits the corner with the larger x and the one with the smaller y.
                case DrawingStage.dsTopRight:
                    if (_rectangle.x > _rectangle_intermediate2.x)
                    {
                        _rectangle.x = _rectangle.x + delta_X;
                        rp1.X = _stockChart.GetIndexFromX(_rectangle.x);
                    }
                    else
                    {
                        _rectangle_intermediate2.x = _rectangle_intermediate2.x + delta_X;
                        rp2.X = _stockChart.GetIndexFromX(_rectangle_intermediate2.x);
                    }
                    if (_rectangle.y < _rectangle_intermediate2.y)
                    {
                        _rectangle.y = _rectangle.y + delta_Y;
                        rp1.Y = _stockChartDx.PixelToPrice(_rectangle.y);
                    }
                    else
                    {
                        _rectangle_intermediate2.y = _rectangle_intermediate2.y + delta_Y;
                        rp2.Y = _stockChartDx.PixelToPrice(_rectangle_intermediate2.y);
                    }
                    break;
                // Bottom-left edits the corner with the smaller x and the one with the larger y.
                case DrawingStage.dsBottomLeft:
                    if (_rectangle.x < _rectangle_intermediate2.x)
                    {
                        _rectangle.x = _rectangle.x + delta_X;
                        rp1.X = _stockChart.GetIndexFromX(_rectangle.x);
                    }
                    else
                    {
                        _rectangle_intermediate2.x = _rectangle_intermediate2.x + delta_X;
                        rp2.X = _stockChart.GetIndexFromX(_rectangle_intermediate2.x);
                    }
                    if (_rectangle.y > _rectangle_intermediate2.y)
                    {
                        _rectangle.y = _rectangle.y + delta_Y;
                        rp1.Y = _stockChartDx.PixelToPrice(_rectangle.y);
                    }
                    else
                    {
                        _rectangle_intermediate2.y = _rectangle_intermediate2.y + delta_Y;
                        rp2.Y = _stockChartDx.PixelToPrice(_rectangle_intermediate2.y);
                    }
                    break;
                // Bottom-right edits the corner with the larger x and the one with the larger y.
                case DrawingStage.dsBottomRight:
                    if (_rectangle.x > _rectangle_intermediate2.x)
                    {
                        _rectangle.x = _rectangle.x + delta_X;
                        rp1.X = _stockChart.GetIndexFromX(_rectangle.x);
                    }
                    else
                    {
                        _rectangle_intermediate2.x = _rectangle_intermediate2.x + delta_X;
                        rp2.X = _stockChart.GetIndexFromX(_rectangle_intermediate2.x);
                    }
                    if (_rectangle.y > _rectangle_intermediate2.y)
                    {
                        _rectangle.y = _rectangle.y + delta_Y;
                        rp1.Y = _stockChartDx.PixelToPrice(_rectangle.y);
                    }
                    else
                    {
                        _rectangle_intermediate2.y = _rectangle_intermediate2.y + delta_Y;
                        rp2.Y = _stockChartDx.PixelToPrice(_rectangle_intermediate2.y);
                    }
                    break;
            }

            // Storing the current point makes the next move's delta relative to this one, so the
            // deltas add up to the total drag.
            _marker.OffsetX = p.x;
            _marker.OffsetY = p.y;
            _stockChart.Update();
        }


        public override void OnMouseUp(D2DPoint p)
        {
            if (_stockChart == null) return;
            if (_hidden) return;

            // The anchor is saved before being reset, so the check below still knows whether a
            // handle or a move was grabbed, while the next press starts from dsFirstPointSet.
            DrawingStage anchor = _marker.Anchor;
            _marker.Anchor = DrawingStage.dsFirstPointSet;

            // This is read before IsDrawingInProgress is cleared below, so an edit the chart had
            // running keeps this object in edit state.
            bool isActive = HitTest(p) || _stockChart.IsDrawingInProgress;

            if (_drawingIsInProgress)
            {
                _stockChart.ContainerDrawingObject.SetCursor(MouseCursorEnum.MOUSE_DEFAULT);
                _stockChart.IsDrawingInProgress = false;
                // When the two corners are reported equal, as after a click without dragging, the
                // second corner is moved by OffsetPoint with 20 and 10 so the shape does not stay
                // at zero size.
                if (PlotSeries.ArePointsEqual(_rectangle, _rectangle_intermediate2, 'Ȥ', 535))
                {
                    VerticalLineDrawing.OffsetPoint(ref _rectangle_intermediate2, 20f, 10f, 161, 'ã');
                }
                ApplyChanges();
                _drawingIsInProgress = isActive;
                _stockChart.DeselectAllDrawings();
                // Assigned again after DeselectAllDrawings, so isActive is the final edit state
                // whatever deselection changed.
                _drawingIsInProgress = isActive;
                _stockChart.DrawingsChanged = true;
                // A release with no grabbed handle or move does not count as a modification.
                if (anchor != DrawingStage.dsFirstPointSet)
                {
                    _stockChart.OnDrawingModified(_description, _objectType);
                }
                _stockChart.DrawingsUpdate();
            }

            _dragTarget = DragTarget.Released;
            _stockChart.Redraw(RedrawMode.Drawings, false);
        }


        public override bool HitTest(D2DPoint p)
        {
            // Unselected ellipses never report a hit, which also routes OnMouseDown to its
            // "pressed outside" branch.
            if (!_selected) return false;
            if (_stockChart == null) return false;
            if (_stockChartDx == null) return false;

            // With either radius at 16 or below, the inner ellipse below would have a radius of
            // zero or less, so the whole ellipse counts as a hit.
            if (_marker.Ellipse.radiusX <= 16f || _marker.Ellipse.radiusY <= 16f)
            {
                if (PriceLevel.HitTestEllipse(ref _marker.Ellipse, p.x, p.y, 8, 306, 'č'))
                {
                    return true;
                }
            }

            // Larger ellipses are hit only on a ring: inside the outer ellipse but outside one 16
            // smaller on each radius. Radii of 50 and 30 give an inner ellipse of 34 by 14, so
            // clicks near the centre miss.
            D2DEllipse e = new D2DEllipse(_marker.Ellipse.origin, _marker.Ellipse.radiusX - 16f, _marker.Ellipse.radiusY - 16f);

            if (PriceLevel.HitTestEllipse(ref _marker.Ellipse, p.x, p.y, 8, 746, '˕'))
            {
                if (!PriceLevel.HitTestEllipse(ref e, p.x, p.y, 8, 312, 'ć'))
                {
                    return true;
                }
            }

            // Puts the stored corners in order before building the handle points; this changes the
            // object's own corner fields.
            DrawingObject3.SwapIfReversed(ref _rectangle, ref _rectangle_intermediate2);

            D2DPoint[] ps =
            {
                new D2DPoint(_rectangle.x, _rectangle.y),
                new D2DPoint(_rectangle_intermediate2.x, _rectangle.y),
                new D2DPoint(_rectangle.x, _rectangle_intermediate2.y),
                new D2DPoint(_rectangle_intermediate2.x, _rectangle_intermediate2.y)
            };

            // Any of the four corner handles counts as a hit, even outside the ring.
            for (int i = 0; i < ps.Length; i++)
            {
                D2DPoint p1 = ps[i];
                if (ChartFontSerializationSupport.HitTestPoint(ref p1, p.x, p.y, 8, 98, '\t'))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Starts a new drawing at the current mouse position. Both corners sit on the mouse and
        /// the bottom-right corner is grabbed, so the moves that follow drag the shape open from
        /// there; an edit is in progress only if the object is new.
        /// </summary>
        public override void SyncFromControl()
        {
            _drawingIsInProgress = _isNew;
            _marker.Anchor = DrawingStage.dsBottomRight;
            _dragTarget = DragTarget.Captured;

            if (_stockChart == null) return;

            _marker.OffsetX = _stockChart.GetMouseX();
            _marker.OffsetY = _stockChart.GetMouseY();
            // Both corners are placed at the same point, so the shape starts at zero size until
            // the mouse moves.
            CandleVolumeRenderer.SetXY(ref _rectangle, _marker.OffsetX, _marker.OffsetY, 495, 455);
            _rectangle_intermediate2.SetXY(_marker.OffsetX, _marker.OffsetY);
        }


        protected override void Draw(D2DGraphics g)
        {
            if (g == null) return;
            if (_stockChartDx == null) return;
            if (_stockChart == null) return;

            // Same horizontal anchor flip as in OnMouseMove, but applied whenever a swap happens,
            // not only while captured.
            if (DrawingObject3.SwapIfReversed(ref _rectangle, ref _rectangle_intermediate2))
            {
                switch (_marker.Anchor)
                {
                    case DrawingStage.dsTopLeft:
                        _marker.Anchor = DrawingStage.dsTopRight;
                        break;
                    case DrawingStage.dsTopRight:
                        _marker.Anchor = DrawingStage.dsTopLeft;
                        break;
                    case DrawingStage.dsBottomLeft:
                        _marker.Anchor = DrawingStage.dsBottomRight;
                        break;
                    case DrawingStage.dsBottomRight:
                        _marker.Anchor = DrawingStage.dsBottomLeft;
                        break;
                }
            }

            // Pixel points are refreshed before the hidden check, so corner positions stay current
            // even when nothing is drawn.
            UpdatePixelPoints();
            if (_hidden) return;

            // After these two swaps _rectangle holds the smaller x and y, which the corner names
            // in OnMouseDown and the handle points rely on.
            if (_rectangle.x > _rectangle_intermediate2.x)
            {
                float x = _rectangle_intermediate2.x;
                _rectangle_intermediate2.x = _rectangle.x;
                _rectangle.x = x;
            }

            if (_rectangle.y > _rectangle_intermediate2.y)
            {
                float y = _rectangle_intermediate2.y;
                _rectangle_intermediate2.y = _rectangle.y;
                _rectangle.y = y;
            }

            float width = GetWidth();
            float height = GetHeight();
            // The bounding rectangle is cached in _boundingRect; the ellipse built from it is
            // stored on the marker for HitTest.
            _boundingRect = new D2DRect(CustomCursors.MinOf(_rectangle.x, _rectangle_intermediate2.x, 415, 'Ʒ'),
                                        CustomCursors.MinOf(_rectangle.y, _rectangle_intermediate2.y, 692, 'ʜ'), width, height);

            _marker.Ellipse = new D2DEllipse(_boundingRect.left + CustomCursors.GetExtent(ref _boundingRect, 491, 393) / 2f,
                                             _boundingRect.top + CustomCursors.GetExtent(ref _boundingRect, 255, 158) / 2f,
                                             CustomCursors.GetExtent(ref _boundingRect, 996, 902) / 2f,
                                             CustomCursors.GetExtent(ref _boundingRect, 27, 122) / 2f);

            // The opaque style draws a filled ellipse in the line colour; any other fill style
            // draws only an outline using the line width and dash style.
            if (_fillStyle == FillStyle.fsOpaque)
            {
                DateTimeParts.DrawFilledEllipse(g, _marker.Ellipse, _lineColor, 220, '\u0084');
            }
            else
            {
                ThreeLineBreakRenderer.DrawEllipseShape(g, _marker.Ellipse, _lineColor, _lineWidth, DoubleUtil.ToDashStyle(_lineStyle),
                                                        D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 200, 176);
            }

            // Corner handles are drawn only while the ellipse is being edited.
            if (_drawingIsInProgress)
            {
                D2DPoint[] e = {_rectangle, _rectangle_intermediate2, new D2DPoint(_rectangle.x, _rectangle_intermediate2.y), new D2DPoint(_rectangle_intermediate2.x, _rectangle.y)};
                _stockChart.DrawSelectionHandles(g, e, _lineColor, _lineWidth);
            }
        }


        #endregion
    }
}
