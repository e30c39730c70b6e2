/*
 * Static helpers that each perform one chart, layout, formatting, stream or indicator operation,
 * but only when the bitwise XOR of two integer arguments matches a fixed constant. When it does
 * not match, a helper does nothing or returns a neutral result: null, false, MarkerStyle.None, the
 * type's default or the input value. The helpers share no state beyond the static constructor.
 * Several helpers use the XOR result as a selector, so one call site can choose among related
 * properties or indicators.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts
{
	/// <summary>
	/// Extends <see cref="IxroLio.UI.AbstractPartControl"/> with helpers for chart styling and layout.
	/// </summary>
	/// <seealso cref="IxroLio.UI.AbstractPartControl" />
	internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// The runtime runs this before any static helper is first used or any instance is created,
		/// so the resolver registration always comes first.
		/// </summary>
		static ChartPartControl()
		{
			UiPropertyHelpers.RegisterResourceResolver();
		}

		internal static void ReadFromStream<T0, T1>(T0 reader, T1 stream, char key, int check) where T0 : BinaryReader where T1 : MemoryStream
		{
			if ((check ^ key) == 122)
				calneVo.LoadSave.Read(reader, stream);
		}

		/// <summary>
		/// The text is cast to string through object, so any non-string argument throws
		/// InvalidCastException once the check passes.
		/// </summary>
		internal static void WriteString<T0, T1>(T1 writer, T0 text, int key, short check) where T0 : class where T1 : BinaryWriter
		{
			if ((key ^ check) == 111)
				writer.Write((string)(object)text);
		}

		internal static void ApplyPointColors<T0>(T0 properties, Color color, char key, short check) where T0 : DataPointCustomProperties
		{
			// Subtracting 29 maps XOR results 29, 30 and 31 to point color, marker border and
			// secondary back color. For example, key 'A' (65) XOR check 92 gives 29, which sets
			// Color. Any other result leaves the properties unchanged.
			switch ((key ^ check) - 29)
			{
				case 0:
					properties.Color = color;
					break;
				case 1:
					properties.MarkerBorderColor = color;
					break;
				case 2:
					properties.BackSecondaryColor = color;
					break;
			}
		}

		internal static bool IsContextReady<T0>(T0 context, short check, short key) where T0 : galdaLio.Strategies.StrategyContext
		{
			// An XOR result of 12 reads IsDisposed and 13 reads FullRecalcFromCalendar; every
			// other value yields false.
			switch ((key ^ check) - 12)
			{
				case 0:
					return context.IsDisposed;
				case 1:
					return context.FullRecalcFromCalendar;
				default:
					return false;
			}
		}

		/// <summary>
		/// The date is passed by reference but only read.
		/// </summary>
		internal static string FormatDate<T0>(ref DateTime date, T0 format, int key, int check) where T0 : class
		{
			if ((key ^ check) == 68)
				return date.ToString((string)(object)format);
			return null;
		}

		internal static string FormatText<T0, T1, T2>(T0 format, T2 first, T1 second, int key, short check) where T0 : class
		{
			if ((key ^ check) == 43)
				return string.Format((string)(object)format, first, second);
			return null;
		}

		internal static void ApplyLegendItemStyle<T0>(T0 item, int size, short key, short check) where T0 : LegendItem
		{
			// An XOR result of 91 sets the border width and 92 sets the marker size. Other values
			// do nothing.
			switch ((check ^ key) - 91)
			{
				case 0:
					item.BorderWidth = size;
					break;
				case 1:
					item.MarkerSize = size;
					break;
			}
		}

		internal static MarkerStyle GetMarkerStyle<T0>(T0 properties, short check, short key) where T0 : DataPointCustomProperties
		{
			if ((key ^ check) == 30)
				return properties.MarkerStyle;
			return MarkerStyle.None;
		}

		internal static void ApplyLegendBackColor<T0>(T0 legend, Color color, char key, int check) where T0 : Legend
		{
			if ((check ^ key) == 125)
				legend.BackColor = color;
		}

		internal static void AddControlToLayout<T0, T1>(T0 controls, T1 control, int column, int row, int check, char key) where T0 : TableLayoutControlCollection where T1 : Control
		{
			if ((check ^ key) == 7)
				controls.Add(control, column, row);
		}

		internal static DataFeed.Periodicity GetPeriodicity<T0>(T0 pair, short check, int key) where T0 : DataFeed.PeriodicityPair
		{
			if ((key ^ check) == 77)
				return pair.Periodicity;
			return default(DataFeed.Periodicity);
		}

		internal static PrinoTec.EasyScript.TaSdkField ComputeIcebergIndex<T0, T1, T2>(T0 target, T2 indexOption, T1 indexCallOption, char key, short check) where T0 : PrinoTec.EasyScript.TaSdkField where T1 : PrinoTec.EasyScript.TaSdkField where T2 : PrinoTec.EasyScript.TaSdkField
		{
			if ((check ^ key) == 84)
				return PrinoTec.EasyScript.TechnicalAnalysis.IcebergVolatilityIndex(target, indexOption, indexCallOption);
			return null;
		}

		internal static PrinoTec.EasyScript.TaSdkField ComputeIndicator<T0>(T0 target, int length, short key, char check) where T0 : PrinoTec.EasyScript.TaSdkField
		{
			// An XOR result of 10 computes a z-score and 11 a TEMA over the given length;
			// otherwise null is returned.
			switch ((key ^ check) - 10)
			{
				case 0:
					return PrinoTec.EasyScript.TechnicalAnalysis.ZScore(target, length);
				case 1:
					return PrinoTec.EasyScript.TechnicalAnalysis.TEMA(target, length);
				default:
					return null;
			}
		}

		internal static void SetLabelAlignment<T0>(T0 label, ContentAlignment alignment, int key, short check) where T0 : Label
		{
			if ((check ^ key) == 55)
				label.TextAlign = alignment;
		}

		internal static double RoundValue(double value, int digits, char key, char check)
		{
			// Math.Round with a digit count rounds midpoints to even, so 0.125 at two digits
			// becomes 0.12. On a mismatch the value passes through unrounded.
			if ((check ^ key) == 43)
				return Math.Round(value, digits);
			return value;
		}

		internal static void SetValueShownAsLabel<T0>(T0 properties, bool shown, int key, char check) where T0 : DataPointCustomProperties
		{
			if ((key ^ check) == 114)
				properties.IsValueShownAsLabel = shown;
		}
	}
}
