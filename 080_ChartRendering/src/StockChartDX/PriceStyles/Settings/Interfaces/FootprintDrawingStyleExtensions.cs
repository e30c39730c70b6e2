namespace StockChartDX.PriceStyles.Settings.Interfaces
{
		using System;
		using System.Collections.Generic;
		using System.Linq;

		using unvell.D2DLib;

		public static class FootprintDrawingStyleExtensions
		{
				/// <summary>
				/// Yields every declared FootprintDrawingStyle value, in ascending order of
				/// underlying value, so new enum members appear automatically.
				/// </summary>
				public static IEnumerable<FootprintDrawingStyle> GetAvailableStyles()
				{
						return Enum.GetValues(typeof(FootprintDrawingStyle)).Cast<FootprintDrawingStyle>();
				}

				internal sealed class ColorState
				{
						internal D2DColor Color;
						internal bool IsSet;
				}
		}
}
