/*
 * Holds an order's tags, price, volume and side, alongside static helpers that each read or write
 * one member of a chart, UI, script, data-feed or dividend object. Each helper acts only when its
 * two key arguments XOR to a constant of its own. On a mismatch, getters return a fixed fallback
 * and setters leave the target unchanged. The two nested classes only group references to dialog
 * and form controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;

namespace Charting
{
	sealed class OrderRequest
	{
		/// <summary>
		/// Starts as an empty list rather than null, so callers can add tags without a null check.
		/// </summary>
		public List<string> Tags = new List<string>();
		public double Price;
		public double Volume;
		/// <summary>
		/// A new request is a buy until a caller sets the side.
		/// </summary>
		public jallaLix.ExpertAdvisor.BuyOrSell Side = jallaLix.ExpertAdvisor.BuyOrSell.Buy;

		internal static ColorEx GetItemColor<T0>(T0 target, char key1, char key2) where T0 : ItemStyle
		{
			// Case 0 needs key1 ^ key2 == 11 and case 1 needs 12; for example 'A' (65) ^ 'J' (74)
			// = 11 returns BackColor1.
			switch ((key1 ^ key2) - 11)
			{
				case 0:
					return target.BackColor1;

				case 1:
					return target.BorderColor;

				default:
					return default(ColorEx);
			}
		}

		internal static void SetPopupStyle<T0>(T0 target, eDotNetBarStyle style, short key1, short key2) where T0 : PopupItemControl
		{
			switch ((key2 ^ key1) - 69)
			{
				case 0:
					target.Style = style;
					break;
			}
		}

		/// <summary>
		/// A key mismatch yields null, not an empty array.
		/// </summary>
		internal static byte[] ToBytes<T0>(T0 target, int key1, short key2) where T0 : System.IO.MemoryStream
		{
			switch ((key1 ^ key2) - 43)
			{
				case 0:
					return target.ToArray();

				default:
					return null;
			}
		}

		internal static void SetDisplayMember<T0, T1>(T0 target, T1 member, short key1, char key2) where T0 : System.Windows.Forms.ListControl where T1 : class
		{
			switch ((key2 ^ key1) - 34)
			{
				case 0:
					// The member goes through object to string; a non-string reference throws
					// InvalidCastException, while null clears the display member.
					target.DisplayMember = (string)(object)member;
					break;
			}
		}

		internal static void SetMultiSelect<T0>(T0 target, bool multiSelect, char key1, char key2) where T0 : System.Windows.Forms.ListView
		{
			switch ((key1 ^ key2) - 78)
			{
				case 0:
					target.MultiSelect = multiSelect;
					break;
			}
		}

		internal static double GetStartValue<T0>(T0 target, int key1, char key2) where T0 : beeScripts.Param
		{
			switch ((key1 ^ key2) - 109)
			{
				case 0:
					return target.StartValue;

				default:
					// This constant comes back when the keys do not match, not the parameter's
					// start value.
					return 0.2952432143610215;
			}
		}

		internal static void SetSelectedTabIndex<T0>(T0 target, int index, short key1, short key2) where T0 : SuperTabControl
		{
			switch ((key2 ^ key1) - 87)
			{
				case 0:
					target.SelectedTabIndex = index;
					break;
			}
		}

		internal static void SetMaxValue<T0>(T0 target, double maxValue, char key1, char key2) where T0 : DevComponents.Editors.DoubleInput
		{
			switch ((key1 ^ key2) - 54)
			{
				case 0:
					target.MaxValue = maxValue;
					break;
			}
		}

		/// <summary>
		/// On a mismatch the second key itself is returned in place of a luminance.
		/// </summary>
		internal static int GetLuminance(Color color, short key1, int key2)
		{
			switch ((key1 ^ key2) - 77)
			{
				case 0:
					return calneVo.Extensions.Luminance(color);

				default:
					return key2;
			}
		}

		internal static string GetName<T0>(T0 target, short key1, char key2) where T0 : jallaLix.ExpertAdvisor
		{
			switch ((key1 ^ key2) - 50)
			{
				case 0:
					return target.Name;

				default:
					return null;
			}
		}

		internal static void SetGradientFillType<T0>(T0 target, DevComponents.Instrumentation.GradientFillType fillType, int key1, char key2) where T0 : DevComponents.Instrumentation.GradientFillColor
		{
			switch ((key2 ^ key1) - 75)
			{
				case 0:
					target.GradientFillType = fillType;
					break;
			}
		}

		internal static void SetStartAngle<T0>(T0 target, float angle, int key1, char key2) where T0 : DevComponents.Instrumentation.GaugeCircularScale
		{
			// The constant is 1, so the keys must differ only in the lowest bit, for example 4 and
			// 5.
			switch ((key1 ^ key2) - 1)
			{
				case 0:
					target.StartAngle = angle;
					break;
			}
		}

		internal static bool RunScript<T0, T1>(T0 target, T1 functionManager, char key1, short key2) where T0 : PrinoTec.EasyScript.Alert where T1 : beeUserFunctionManager.UserFunctionManager
		{
			switch ((key2 ^ key1) - 14)
			{
				case 0:
					return target.RunScript(functionManager);

				default:
					// A key mismatch reports true without running the script.
					return true;
			}
		}

		internal static DateTime ParseDate<T0>(T0 text, short key1, short key2) where T0 : class
		{
			switch ((key2 ^ key1) - 99)
			{
				case 0:
					// Uses the current culture; unparseable text throws FormatException. A
					// mismatch yields default(DateTime), which is DateTime.MinValue.
					return DateTime.Parse((string)((object)text));

				default:
					return default(DateTime);
			}
		}

		internal static int ParseInt<T0>(T0 text, char key1, short key2) where T0 : class
		{
			switch ((key2 ^ key1) - 81)
			{
				case 0:
					// Throws on null, non-numeric or out-of-range text; a key mismatch returns 8
					// instead.
					return int.Parse((string)((object)text));

				default:
					return 8;
			}
		}

		internal static void UnsubscribeNewQuote<T0, T1>(T0 target, T1 handler, char key1, int key2) where T0 : DataFeed.HistoryContextEvents where T1 : class
		{
			switch ((key2 ^ key1) - 16)
			{
				case 0:
					// The handler is cast to the quote delegate type, so another delegate type
					// throws; removal only detaches a handler equal to one already subscribed.
					target.OnNewQuote -= (DataFeed.HistoryContextEvents.OnNewQuoteDelegate)((object)handler);
					break;
			}
		}

		internal static double GetNetAmount<T0>(T0 entry, char key1, short key2) where T0 : renlaVel.DividendEntry
		{
			switch ((key1 ^ key2) - 78)
			{
				case 0:
					// Delegates the net amount to Dividends.GetNetDividend; this constant is
					// returned on a mismatch.
					return renlaVel.Dividends.GetNetDividend(entry);

				default:
					return 2.6938773402017127;
			}
		}

		internal static void SetScaleType<T0>(T0 target, STOCKCHARTXLib.ScaleType scaleType, int key1, short key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			switch ((key2 ^ key1) - 66)
			{
				case 0:
					target.ScaleType = scaleType;
					break;
			}
		}

		internal static void ClearChartDrawings<T0>(T0 target, int key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			switch ((key2 ^ key1) - 6)
			{
				case 0:
					// Clears drawings on the chart control only when the keys XOR to 6.
					target.ClearDrawings();
					break;
			}
		}

		internal static string ToText(int value, int key1, char key2)
		{
			switch ((key1 ^ key2) - 76)
			{
				case 0:
					// Formats with the current culture; a mismatch returns null.
					return Convert.ToString(value);

				default:
					return null;
			}
		}

		/// <summary>
		/// Holds references to a dialog's controller, layout panel, buttons and list column with no
		/// behaviour of its own.
		/// </summary>
		internal sealed class ControlsHolder
		{
			internal TradingRoom.ControllerItem Controller;
			internal beeUI.beeTableLayoutPanel LayoutPanel;
			internal ButtonX OkButton;
			internal ButtonX CancelButton;
			internal System.Windows.Forms.ColumnHeader HeaderColumn;
		}

		/// <summary>
		/// Groups a chart group, component container, action buttons, pictures, options panel and
		/// display checkboxes for one form.
		/// </summary>
		internal sealed class FormControls
		{
			internal calneVo.ChartGroup ChartGroup;
			internal System.ComponentModel.IContainer Components;
			internal ButtonX BuyButton;
			internal ButtonX SellButton;
			internal ButtonX CloseButton;
			internal ButtonX ApplyButton;
			internal ButtonX CancelButton;
			internal System.Windows.Forms.PictureBox LogoPicture;
			internal System.Windows.Forms.PictureBox IconPicture;
			internal PanelEx OptionsPanel;
			internal DevComponents.DotNetBar.Controls.CheckBoxX ShowGridCheck;
			internal DevComponents.DotNetBar.Controls.CheckBoxX ShowVolumeCheck;
			internal DevComponents.DotNetBar.Controls.CheckBoxX ShowLegendCheck;
		}
	}
}
