/*
 * Static generic helpers that each pass one property read or write, or one ReadInt32 call, through
 * to the object given as the first argument; the type constraint on each ties that argument to its
 * grid, editor, chart template, settings or reader type.
 */
namespace PortfolioCharts {
	using System.IO;
	using IxroLio.UI;
	using beeCorrelation;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.SuperGrid;
	using DevComponents.Editors;
	using galdaLio.Portfolio;
	sealed partial class ChartPartControl4 : AbstractPartControl {
		internal static void ApplyBorderTopColor<T0>(T0 style, System.Drawing.Color color, short check1, char check2) where T0 : ElementStyle {
			style.BorderTopColor = color;
		}
		internal static string GetColumnHeaderToolTip<T0>(T0 args, short check1, short check2) where T0 : GridGetColumnHeaderToolTipEventArgs {
			return args.ToolTip;
		}
		internal static double GetDoubleInputValue<T0>(T0 input, char check1, int check2) where T0 : DoubleInput {
			return input.Value;
		}
		internal static System.Drawing.Color GetBackgroundTopColor<T0>(T0 template, char check1, int check2) where T0 : CorrelationChartTemplate {
			return template.BackgroundTopColor;
		}
		internal static void ApplyChartColors<T0>(T0 template, System.Drawing.Color color, char check1, char check2) where T0 : CorrelationChartTemplate {
			// The two chars pick the property: XOR minus 31 giving 0 sets BackgroundTopColor and 1
			// sets ForegroundColor, so 'A' (65) with '^' (94) gives 31, case 0; any other result
			// leaves the template unchanged.
			switch ((check1 ^ check2) - 31) {
			case 0:
				template.BackgroundTopColor = color;
				break;
			case 1:
				template.ForegroundColor = color;
				break;
			}
		}
		internal static void ApplyDisabledColor<T0>(T0 settings, System.Drawing.Color color, char check1, char check2) where T0 : PortfolioViewHistoryDataSettings {
			settings.DisabledColor = color;
		}
		/// <summary>
		/// BinaryReader consumes four bytes as a little-endian integer and throws
		/// EndOfStreamException if fewer remain.
		/// </summary>
		internal static int ReadInt32Value<T0>(T0 reader, short check1, char check2) where T0 : BinaryReader {
			return reader.ReadInt32();
		}
	}
}
