/*
 * Base type for items drawn on a chart's value panel. Most virtual members do nothing, or report
 * no hit and no label, until a derived type overrides them. The one concrete helper,
 * DrawValueLabel, reaches the chart through the panel handler given at construction. It measures
 * the joined key and value texts, places a box beside a point and keeps that box within chart and
 * panel limits. It then fills the background and draws keys and values as two columns.
 */
using StockChartDX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
	internal class ValuePanelItem
	{
		public ValuePanelItem(CandleCursorHandler panel)
		{
			// The anchor starts as NaN, so an item whose position was never set can be told apart
			// from one at the origin.
			this.anchorData = new CandlesFootprintParameters.FootprintParameters();
			this.anchorData.Ⴐ = D2DPoint.NaN;
			this.panel = panel;
		}

		public virtual D2DPoint Anchor
		{
			get
			{
				return this.anchorData.Ⴐ;
			}
			set
			{
				this.anchorData.Ⴐ = value;
			}
		}

		public virtual void Draw(D2DGraphics g)
		{
		}

		public virtual void Refresh()
		{
		}

		public virtual void Clear()
		{
		}

		public virtual void OnTick(DataFeed.Tick tick, int index)
		{
		}

		public virtual bool HitTest(D2DPoint point)
		{
			return false;
		}

		public virtual void DrawSelection(D2DGraphics g)
		{
		}

		/// <summary>
		/// Returns without drawing when there is no graphics object or no chart can be reached
		/// through the panel.
		/// </summary>
		protected virtual void DrawValueLabel(D2DGraphics g, D2DPoint location, Dictionary<string, string> values)
		{
			if (g == null)
			{
				return;
			}
			StockChartControl chart = this.panel?.GetPanel()?.Chart;
			if (chart == null)
			{
				return;
			}

			string keysText = string.Join(OnFlatOpenPositionArgs.Ⴐ(168, 'ª'), values.Keys);
			string valuesText = string.Join(OnFlatOpenPositionArgs.Ⴐ(51, '1'), values.Values);
			Font font = ((Control)chart).Font;

			D2DSize keysSize = chart.ႥႠႠ(g, keysText, font);
			D2DSize valuesSize = chart.ႥႠႠ(g, valuesText, font);
			D2DSize size = new D2DSize(keysSize.width + 8f + valuesSize.width, DrawingObject.Ⴄ(keysSize.height, valuesSize.height, 454, 448));

			// The box sits 10 to the right of the location; if its width plus 8 would pass the
			// right limit, it is pulled left to end there, e.g. location.x 100, width 200, limit
			// 250: 110 + 208 > 250, so left becomes 42.
			float left = location.x + 10f;
			if (left + size.width + 8f > chart.ႣႳႨ - chart.ႣႠႷ)
			{
				left = chart.ႣႳႨ - chart.ႣႠႷ - size.width - 8f;
			}
			// Placed 21 below the location, then moved up so it ends at the panel bottom, e.g. y
			// 300, height 20, bottom 330: 341 > 330, so top becomes 310.
			float top = location.y + 21f;
			if (top + size.height > (float)this.panel.GetPanel().Bottom)
			{
				top = (float)(this.panel.GetPanel().Bottom - size.height);
			}

			D2DRect box = new D2DRect(left, top, size.width + 8f, size.height + 8f);
			D2DRect keysRect = new D2DRect(left + 2f, top + 2f, keysSize.width + 4f, size.height + 4f);
			// The values column starts after the keys width plus an 8-pixel gap.
			D2DRect valuesRect = new D2DRect(left + 2f + keysSize.width + 8f, top + 2f, valuesSize.width + 4f, size.height + 4f);

			D2DColor background = chart.ValuePanelBackgroundColor;
			HeikinAshiRenderer.FillRectangleBody(g, box, background, 830, 871);
			D2DColor textColor = ColorFactory.Ⴀ(ref background, 749, 714);
			// Alpha is forced to 1, so text stays opaque even when the background is translucent.
			textColor.a = 1f;

			D2DWinFormExtensions.DrawText(g, keysText, textColor, font, keysRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
			D2DWinFormExtensions.DrawText(g, valuesText, textColor, font, valuesRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
		}

		/// <summary>
		/// Reports no label by default; out values are null or NaN when this returns false.
		/// </summary>
		internal virtual bool TryGetLabel(out string label, out Dictionary<string, string> values, out double price)
		{
			label = null;
			values = null;
			price = double.NaN;
			return false;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		protected static double NormalizePrice(double price)
		{
			return PriceStyleParameters.ႤႥ(price, false, '<', '\u001f');
		}

		static ValuePanelItem()
		{
			TpoProfile.RegisterResourceResolver();
		}

		internal static bool ArePointsEqual(D2DPoint a, D2DPoint b, int e, short f)
		{
			return a == b;
		}

		protected CandleCursorHandler panel;

		private CandlesFootprintParameters.FootprintParameters anchorData;

		internal ConcurrentDictionary<double, double> priceMap;

		internal Tuple<double, double> range;
	}
}
