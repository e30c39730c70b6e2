/*
 * Exposes the chart control's settings as public properties, mostly by reading and writing the
 * shared chartState object, private fields, or get/set helper methods elsewhere in the class. Most
 * direct setters store a value only when it differs from the current one and do not redraw by
 * themselves. VolumeOverlay and the Font override are the property setters that act beyond storing
 * a value: one refreshes the series and the other invalidates cached layout. The remaining methods
 * edit a value in the first series that accepts a key, request a refresh from any thread, and
 * scroll the visible record window left within its bounds.
 */
using Charting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
	public partial class StockChartControl : D2DControl
	{
		/// <summary>
		/// The designer attributes keep this color out of designer-generated code and the property
		/// grid, so it is only set at run time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public D2DColor CandleUpOutlineColor
		{
			get
			{
				return chartState.UpOutlineColor;
			}
			set
			{
				// The color is stored only when the comparison reports a change, and it is then
				// pushed into the candle and Heikin-Ashi parameter objects so both price styles
				// draw with the same up outline.
				if (OnSeriesMovedEventArgs.AreColorsDifferent(value, chartState.UpOutlineColor, 'ʙ', 'ʼ'))
				{
					chartState.UpOutlineColor = value;
					// The TryGetValue and type pattern together skip a missing entry, or one of
					// another type, without throwing.
					if (priceStyleParameters.TryGetValue(PriceStyleEnum.psCandleChart, out var value2) && value2 is CandlesParameters candlesParameters)
					{
						candlesParameters.UpOutlineColor = value;
					}
					if (priceStyleParameters.TryGetValue(PriceStyleEnum.psHeikinAshi, out value2) && value2 is HeikinAshiParameters heikinAshiParameters)
					{
						heikinAshiParameters.UpOutlineColor = value;
					}
				}
			}
		}

		/// <summary>
		/// Backed by the isRecalculating field; setting it stores the flag and requests no redraw.
		/// </summary>
		public bool UseVolumeUpDownColors
		{
			get
			{
				return isRecalculating;
			}
			set
			{
				if (value != isRecalculating)
				{
					isRecalculating = value;
				}
			}
		}

		public double BarStartTime
		{
			get
			{
				return chartState.BarStartTime;
			}
			set
			{
				// This is an exact double comparison, and NaN never equals itself, so assigning
				// NaN always writes.
				if (value != chartState.BarStartTime)
				{
					chartState.BarStartTime = value;
				}
			}
		}

		public double YScaleMinTick
		{
			get
			{
				return chartState.YScaleMinTick;
			}
			set
			{
				if (value != chartState.YScaleMinTick)
				{
					chartState.YScaleMinTick = value;
				}
			}
		}

		public float TextAreaFontSize
		{
			get
			{
				return fontSizeValue;
			}
			set
			{
				if (value != fontSizeValue)
				{
					fontSizeValue = value;
				}
			}
		}

		public string TextAreaFontName
		{
			get
			{
				return fontFamilyName;
			}
			set
			{
				// The field is replaced only when EllipseTool.IsDifferent returns true; the same
				// check guards VolumePostfixLetter and Trademark.
				if (EllipseTool.IsDifferent(value, fontFamilyName, 718, 693))
				{
					fontFamilyName = value;
				}
			}
		}

		public string VolumePostfixLetter
		{
			get
			{
				return labelText;
			}
			set
			{
				if (EllipseTool.IsDifferent(value, labelText, 79, 52))
				{
					labelText = value;
				}
			}
		}

		public bool ExtraTimePrecision
		{
			get
			{
				return extraTimePrecisionEnabled;
			}
			set
			{
				if (value != extraTimePrecisionEnabled)
				{
					extraTimePrecisionEnabled = value;
				}
			}
		}

		public string Trademark
		{
			get
			{
				return chartState.Trademark;
			}
			set
			{
				if (EllipseTool.IsDifferent(value, chartState.Trademark, 648, 755))
				{
					chartState.Trademark = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public D2DColor ValuePanelBackgroundColor
		{
			get
			{
				return GetBackgroundColor();
			}
			set
			{
				SetBackgroundColor(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public D2DColor ChartForeColor
		{
			get
			{
				return GetLineColor();
			}
			set
			{
				SetLineColor(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public D2DColor GridColor
		{
			get
			{
				return GetFillColor();
			}
			set
			{
				SetFillColor(value);
			}
		}

		public YAxisScaleType ScaleType
		{
			get
			{
				return GetYAxisScale();
			}
			set
			{
				SetYAxisScale(value);
			}
		}

		public string Symbol
		{
			get
			{
				return GetChartTitle();
			}
			set
			{
				SetChartTitle(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public D2DColor UpColor
		{
			get
			{
				return GetGridColor();
			}
			set
			{
				SetUpColor(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public D2DColor DownColor
		{
			get
			{
				return GetUpColor();
			}
			set
			{
				SetDownColor(value);
			}
		}

		public bool Changed => IsRedrawPending();

		public int VisibleRecordCount
		{
			get
			{
				return GetVisibleCount();
			}
			set
			{
				// Writing the count runs RecalculateRange with the value instead of storing it
				// directly.
				RecalculateRange(value);
			}
		}

		public int RecordCount => CountSeriesItems();

		public int FirstVisibleRecord
		{
			get
			{
				return GetRangeStart();
			}
			set
			{
				SetLastIndex(value);
			}
		}

		public int LastVisibleRecord
		{
			get
			{
				return GetSelectionStart();
			}
			set
			{
				SetSelectionStart(value);
			}
		}

		public int SeriesCount => CountSeriesItems2();

		public int RightDrawingSpacePixels
		{
			get
			{
				return GetCursorX();
			}
			set
			{
				SetCursorX(value);
			}
		}

		public bool DarvasBoxes
		{
			get
			{
				return IsDragging2();
			}
			set
			{
				SetDragging(value);
			}
		}

		public double DarvasStopPercent
		{
			get
			{
				return GetZoomFactor();
			}
			set
			{
				SetZoomFactor(value);
			}
		}

		public int BarWidth
		{
			get
			{
				return GetVisibleStart();
			}
			set
			{
				SetVisibleStart(value);
			}
		}

		public int PanelCount => CountVisibleSeries2();

		public bool AntialiasLines
		{
			get
			{
				return IsHighlighted();
			}
			set
			{
				SetHighlighted(value);
			}
		}

		public bool UserEditing => HasRenderer();

		public string SelectedKey => BuildSeriesKey();

		public int CurrentPanel => GetPanelIndex();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public D2DColor PanelHeaderColor
		{
			get
			{
				return GetBackgroundColor2();
			}
			set
			{
				SetBackgroundColor2(value);
			}
		}

		public bool ShowIndicatorsInPanelTitle
		{
			get
			{
				return IsGridVisible();
			}
			set
			{
				SetGridVisible(value);
			}
		}

		public bool ShowIndicatorsLongNames
		{
			get
			{
				return chartState.ShowIndicatorsLongNames;
			}
			set
			{
				// Assigned with no change check and no refresh.
				chartState.ShowIndicatorsLongNames = value;
			}
		}

		public int ScrollLastVisibleRecord
		{
			get
			{
				return CountSelectedItems();
			}
			set
			{
				UpdateScale(value);
			}
		}

		public string DisplaySymbol
		{
			get
			{
				return GetSelectedKey();
			}
			set
			{
				SetSelectedKey(value);
			}
		}

		public string DisplayDataFeedName
		{
			get
			{
				return GetLastKey();
			}
			set
			{
				SetLastKey(value);
			}
		}

		public bool AlwaysShowLastTick
		{
			get
			{
				return IsLocked();
			}
			set
			{
				SetLocked(value);
			}
		}

		public VolumeOverlay VolumeOverlay
		{
			get
			{
				return activeVolumeOverlay;
			}
			set
			{
				// Returning on an unchanged overlay avoids a needless series refresh.
				if (value == activeVolumeOverlay)
				{
					return;
				}
				activeVolumeOverlay = value;
				// While SuspendRefresh is set, the new overlay is stored without redrawing.
				if (!chartState.SuspendRefresh)
				{
					RefreshSeries(true);
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public D2DColor SelectionColor
		{
			get
			{
				return hoverFill;
			}
			set
			{
				hoverFill = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public float AvailablePanelsHeight => OnOrderPriceChangedEventArgs.GetControlOffset<Control>(this, 2, 114) - topMargin - bottomMargin;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public OpenPositionSettings OpenPositionSettings
		{
			get
			{
				return chartState.OpenPositionSettings;
			}
			set
			{
				chartState.OpenPositionSettings = value;
			}
		}

		/// <summary>
		/// Internal accessors give other code in the assembly the origin coordinates and the
		/// current chart size.
		/// </summary>
		internal float FetchPointX()
		{
			return origin.x;
		}

		internal float FetchPointY()
		{
			return origin.y;
		}

		internal D2DSize FetchChartSize()
		{
			return ChartSize;
		}

		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				// Setting ChartSize to NaN marks the cached size as unknown, and the legend's
				// state is cleared if a legend exists, so layout based on the old font is not
				// reused.
				ChartSize = D2DSize.NaN;
				Legend?.ClearState();
			}
		}

		/// <summary>
		/// With ySelect 0, each series in order is offered TrySetSeriesValue; any other ySelect
		/// uses TrySetSecondaryValue. Only the first series that accepts the key is changed,
		/// nothing changes if none accepts, and exceptions go to HandleException instead of the
		/// caller.
		/// </summary>
		public void EditValue(string objectKey, int ySelect, double value)
		{
			try
			{
				if (ySelect == 0)
				{
					List<ChartObjectStore>.Enumerator enumerator = seriesList.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							if (!enumerator.Current.TrySetSeriesValue(objectKey, value))
							{
								continue;
							}
							return;
						}
						// Returning here keeps the ySelect 0 path from falling through into the
						// secondary-value loop below.
						return;
					}
					finally
					{
						((IDisposable)enumerator).Dispose();
					}
				}
				List<ChartObjectStore>.Enumerator enumerator2 = seriesList.GetEnumerator();
				try
				{
					while (enumerator2.MoveNext())
					{
						if (!enumerator2.Current.TrySetSecondaryValue(objectKey, value))
						{
							continue;
						}
						break;
					}
				}
				finally
				{
					((IDisposable)enumerator2).Dispose();
				}
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
		}

		/// <summary>
		/// On the thread recorded in ownerThreadId the series are refreshed at once; from any other
		/// thread a message is posted to windowHandle instead of touching the series from the
		/// calling thread.
		/// </summary>
		public void Update()
		{
			try
			{
				if (Thread.CurrentThread.ManagedThreadId == ownerThreadId)
				{
					RefreshSeries(false);
				}
				else
				{
					MathHelpers.PostMessage(windowHandle, 1025u, IntPtr.Zero, IntPtr.Zero);
				}
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
		}

		/// <summary>
		/// Moves the visible window left by the given number of records, then rebuilds the chart
		/// items and requests a refresh; errors go to HandleException.
		/// </summary>
		public void ScrollLeft(int records)
		{
			try
			{
				// Scrolling is skipped while the loading flag read through CustomCursors.ReadFlag
				// is set.
				if (CustomCursors.ReadFlag(chartState.IsLoading, 600, 571))
				{
					return;
				}
				// num is pixels per record: with plotWidth 800, rightPadding 50 and chartHeight 50
				// there are 700 pixels, and with 110 visible records and baseIndex 10 this gives
				// 7.
				double num = (plotWidth - rightPadding - chartHeight) / (double)(GetVisibleCount() - baseIndex);
				// num2 is how many records of that width fit in chartHeight pixels, about 7 for 50
				// / 7.
				int num2 = (int)OhlcSeriesPainter.RoundValue(chartHeight / num, 'ǥ', 434);
				// While baseIndex is below num2, part of the scroll first raises baseIndex to
				// num3, and num4 is the remainder left for the normal shift. For baseIndex 3,
				// records 10, and num3 7, FirstVisibleIndex drops by 4, 6 records remain, and
				// CandleWidth becomes the pixels left over after baseIndex records.
				if (baseIndex < num2)
				{
					int num3 = DepthLevel.ClampValue(num2, baseIndex + records, 588, 620);
					int num4 = baseIndex + records - num3;
					FirstVisibleIndex -= num3 - baseIndex;
					baseIndex = num3;
					CandleWidth = (int)OhlcSeriesPainter.RoundValue(chartHeight - num * baseIndex, 'ç', 176);
					records = num4;
				}
				// When the shift would reach index 0 or below, the window is pinned at 0 and its
				// current span is kept.
				if (FirstVisibleIndex - records > 0)
				{
					FirstVisibleIndex -= records;
					LastIndex -= records;
				}
				else
				{
					int num5 = LastIndex - FirstVisibleIndex;
					FirstVisibleIndex = 0;
					LastIndex = FirstVisibleIndex + num5;
				}
				// LastIndex is capped at RecordCount so the window never ends past the data.
				if (LastIndex > RecordCount)
				{
					LastIndex = RecordCount;
				}
				RefreshChartItems();
				Update();
			}
			catch (Exception value)
			{
				HandleException(value);
			}
		}
	}
}
