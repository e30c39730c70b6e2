/*
 * Wraps single property reads and writes, event subscriptions and library calls on grid, chart,
 * slider, tab, stream and logging objects in static generic helpers, and gives ControlSet as a
 * holder for references to option objects, panels, tab parts and a button. Each helper runs its
 * wrapped operation only when the XOR of its two key arguments, minus a constant fixed per method,
 * is zero. Otherwise it does nothing or returns a fixed fallback value. The helpers share no
 * state, so they can be called in any order.
 */
using App.Formatting;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace velroLio
{
	public static partial class SerializationSupport
	{
		/// <summary>
		/// ControlSet's fields are plain references with no logic of their own, and they stay null
		/// until assigned because the constructor sets nothing.
		/// </summary>
		internal sealed class ControlSet
		{
			internal TPOOptions Options;

			internal TpoOptionsPanel2 Lookup;

			internal TpoOptionsPanel Colors;

			internal ReferenceLinesControl Tables;

			internal beeTableLayoutPanel LayoutPanel;

			internal SuperTabControl TabControl;

			internal SuperTabItem TabItem;

			internal SuperTabControlPanel TabPanel;

			internal SuperTabItem ActiveTabItem;

			internal ButtonX ActionButton;

			internal ControlSet()
			{
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetElementTag<T0>(T0 element, short key1, char key2) where T0 : GridElement
		{
			// For example, key1 = 116 and key2 = 0 gives 116 ^ 0 = 116, and 116 - 116 = 0, so the
			// tag is returned; any other XOR result yields null.
			if ((key1 ^ key2) - 116 == 0)
			{
				return element.Tag;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static GridCell GetEventCell<T0>(T0 args, char key1, short key2) where T0 : GridEditEventArgs
		{
			if ((key2 ^ key1) - 20 == 0)
			{
				return args.GridCell;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBorderSides<T0>(T0 style, eStyleBorderType border, short key1, char key2) where T0 : ElementStyle
		{
			// Only results 0 and 1 change a border: 0 sets the left side and 1 the right side,
			// while any other result leaves the style untouched.
			switch ((key2 ^ key1) - 60)
			{
				case 0:
					style.BorderLeft = border;
					break;
				case 1:
					style.BorderRight = border;
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static double ClampValue(double value, double limit, char key1, char key2)
		{
			// Result 0 returns the larger of value and limit, 2 the smaller and 1 the result of
			// RoundTick; any other result returns the fixed constant below, which does not depend
			// on the inputs.
			switch ((key2 ^ key1) - 117)
			{
				case 0:
					return Math.Max(value, limit);
				case 1:
					return calneVo.Extensions.RoundTick(value, limit);
				case 2:
					return Math.Min(value, limit);
				default:
					return 0.55914480482406;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static int ReadInt<T0>(T0 reader, short key1, short key2) where T0 : BinaryReader
		{
			// On a key mismatch no bytes are consumed, so the reader's position is unchanged and 6
			// is returned in place of a read value.
			if ((key1 ^ key2) - 91 == 0)
			{
				return reader.ReadInt32();
			}
			return 6;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetMaximum<T0>(T0 slider, double maximum, short key1, int key2) where T0 : NRangeSlider
		{
			if ((key2 ^ key1) - 67 == 0)
			{
				slider.Maximum = maximum;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogError<T0, T1>(T0 logger, T1 exception, short key1, short key2) where T0 : Logger where T1 : Exception
		{
			if ((key1 ^ key2) - 79 == 0)
			{
				logger.Error(exception);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static ArrayList GetSelectedObjects<T0>(T0 selection, int key1, short key2) where T0 : NSelection
		{
			if ((key2 ^ key1) - 59 == 0)
			{
				// The cast uses as, so a SelectedObjects value that is not an ArrayList also comes
				// back as null, the same result as a key mismatch.
				object selected = selection.SelectedObjects;
				return selected as ArrayList;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetFillStyle<T0, T1>(T1 ruler, T0 fill, char key1, char key2) where T0 : NFillStyle where T1 : NRulerStyle
		{
			if ((key2 ^ key1) - 109 == 0)
			{
				ruler.FillStyle = fill;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void AttachRangeChanged<T0>(T0 slider, RangeSliderEventHandler handler, char key1, int key2) where T0 : NRangeSlider
		{
			if ((key1 ^ key2) - 114 == 0)
			{
				// Each matching call adds the handler again, so repeated calls subscribe it more
				// than once.
				slider.RangeChanged += handler;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetGridColor<T0>(T0 grid, System.Drawing.Color color, short key1, char key2) where T0 : DataGridView
		{
			if ((key2 ^ key1) - 81 == 0)
			{
				grid.GridColor = color;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRowHeight<T0>(T0 row, int height, short key1, short key2) where T0 : DataGridViewRow
		{
			if ((key1 ^ key2) - 123 == 0)
			{
				row.Height = height;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static int ReadBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int key1, int key2) where T0 : Stream
		{
			// On a match this returns the stream's own count of bytes read, which can be less than
			// count; on a mismatch nothing is read and 13 is returned.
			if ((key2 ^ key1) - 89 == 0)
			{
				return stream.Read(buffer, offset, count);
			}
			return 13;
		}

		[System.Security.SecuritySafeCritical]
		internal static SuperTabControlBoxStateColorTable GetControlBoxStateColors<T0>(T0 colorTable, int key1, char key2) where T0 : SuperTabColorTable
		{
			// colors stays null on a key mismatch, and casting null to the table type succeeds, so
			// the method returns null in that case.
			object colors = null;
			if ((key1 ^ key2) - 6 == 0)
			{
				colors = colorTable.ControlBoxDefault;
			}
			return (SuperTabControlBoxStateColorTable)colors;
		}

		[System.Security.SecuritySafeCritical]
		internal static void AddItems<T0>(T0 collection, BaseItem[] items, char key1, char key2) where T0 : SubItemsCollection
		{
			if ((key2 ^ key1) - 7 == 0)
			{
				// When the keys match, all items are appended to the collection in one AddRange
				// call.
				collection.AddRange(items);
			}
		}
	}
}
