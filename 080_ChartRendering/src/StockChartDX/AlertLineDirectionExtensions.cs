/*
 * Maps each alert line direction to a localized label and lists the direction values returned for
 * the enum type, with thin Direct2D rectangle and ellipse helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Charting;
using unvell.D2DLib;

namespace StockChartDX
{
	public static class AlertLineDirectionExtensions
	{
		public static string AsText(this AlertLineDirection direction)
		{
			switch (direction)
			{
			case AlertLineDirection.None:
				return LocalizedStrings.GetFootprintLabelText();
			case AlertLineDirection.Up:
				return LocalizedStrings.GetSeriesSettingsText();
			case AlertLineDirection.Down:
				return LocalizedStrings.GetFootprintParametersText();
			case AlertLineDirection.Both:
				return LocalizedStrings.GetDefaultText();
			default:
				// Values outside the four named members fall back to ToString, which gives the
				// enum name or the plain number.
				return direction.ToString();
			}
		}

		public static IEnumerable<AlertLineDirection> GetAvailableDirections()
		{
			// The query casts each returned item to AlertLineDirection and runs lazily, so it is
			// evaluated again on every enumeration.
			return from AlertLineDirection s in OpenPositionSettings.GetEnumValues<Type>(typeof(AlertLineDirection), 987, 951)
			select s;
		}

		[SecuritySafeCritical]
		internal static bool HasInvalidRect(ref D2DRect rect, int key, short salt)
		{
			return rect.IsNaN();
		}

		[SecuritySafeCritical]
		internal static bool HitTestEllipse(ref D2DEllipse ellipse, float x, float y, int tolerance, char key, char salt)
		{
			return ellipse.PtInRegion(x, y, tolerance);
		}
	}
}
