/*
 * Maps each WatchlistRowStatus value to display text taken from the DataManager resources, and
 * registers a ResourceResolve handler on the current AppDomain once, from the static constructor.
 * Most of the remaining internal helpers forward to one library member, such as a grid cell's row,
 * an alert's notes or a field's value, but only when the XOR of their two integer arguments equals
 * a fixed constant. When it does not, they return a fallback (null, a default color, a fixed
 * number or true) or do nothing. A nested struct groups the fields for a profit/loss figure.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;
using veltaNix;
using PrinoTec.EasyScript;
using jallaLix;

namespace lorreRia
{
    public static class WatchlistRowStatusExtensions
	{
		/// <summary>
		/// Static flag read and set under a lock on this type, so the ResourceResolve handler is
		/// subscribed at most once.
		/// </summary>
		private static bool resourceResolverRegistered;

		/// <summary>
		/// Each of the four known statuses maps to its own DataManager resource string; any other
		/// value, such as an undefined cast integer, falls through to the enum's ToString.
		/// </summary>
		public static string AsText(this WatchlistRowStatus status)
		{
			switch (status)
			{
				case WatchlistRowStatus.NOT_STARTED:
					return Resources.DataManager.StatusNotStarted();

				case WatchlistRowStatus.DOWNLOADING:
					return Resources.DataManager.StatusDownloading();

				case WatchlistRowStatus.OK:
					return Resources.DataManager.StatusOk();

				case WatchlistRowStatus.ERROR:
					return Resources.DataManager.StatusError();
			}

			return status.ToString();
		}

		/// <summary>
		/// Runs before any member of this class is first used, so the resolver is in place before
		/// AsText reads a resource string.
		/// </summary>
		[SecuritySafeCritical]
		static WatchlistRowStatusExtensions() => EnsureResourceResolver();

		[SecuritySafeCritical]
		internal static void EnsureResourceResolver()
		{
			Type type;

			// The unlocked check skips the lock once registration is done; the second check inside
			// the lock stops two racing threads from both subscribing and adding the handler
			// twice.
			if (!resourceResolverRegistered)
			{
				type = typeof(WatchlistRowStatusExtensions);
				Monitor.Enter(type);

				try
				{
					if (!resourceResolverRegistered)
					{
						resourceResolverRegistered = true;

						AppDomain.CurrentDomain.ResourceResolve += DataManagerVirtualData.ResolveResource;
					}
				}
				finally
				{
					Monitor.Exit(type);
				}
			}
		}

		[SecuritySafeCritical]
		internal static string GetString<T0, T1, T2>(T2 manager, T0 name, T1 culture, int selector, short key)
			where T0 : class
			where T1 : CultureInfo
			where T2 : ResourceManager
		{
			// Gate example: selector 20 and key 2 give 20 ^ 2 = 22, so the lookup runs; any other
			// XOR result returns null without touching the manager.
			if ((selector ^ key) - 22 != 0)
			{
				return null;
			}

			// The name goes through object to string, so a T0 that is not a string throws
			// InvalidCastException here.
			return manager.GetString((string)(object)name, culture);
		}

		[SecuritySafeCritical]
		internal static Color ColorFromArgb(int argb, int selector, short key)
		{
			// A result of 64 reads argb as a packed ARGB integer; 65 reads it as an OLE color
			// (0x00BBGGRR); anything else yields Color.Empty.
			switch ((selector ^ key) - 64)
			{
				case 0:
					return Color.FromArgb(argb);

				case 1:
					return ColorTranslator.FromOle(argb);
			}

			return default;
		}

		[SecuritySafeCritical]
		internal static Color ColorFromRgb(int red, int green, int blue, short key, int selector)
		{
			if ((key ^ selector) - 64 != 0)
			{
				return default;
			}

			// Each component must lie in 0–255, or Color.FromArgb throws ArgumentException; alpha
			// is 255.
			return Color.FromArgb(red, green, blue);
		}

		[SecuritySafeCritical]
		internal static bool GuidEquals(Guid first, Guid second, short key, char selector)
		{
			if ((selector ^ key) - 105 != 0)
			{
				// A failing gate reports the two Guids as equal without comparing them.
				return true;
			}

			return first == second;
		}

		[SecuritySafeCritical]
		internal static Tick GetCachedTick<T0>(T0 cacheKey, short key, char selector)
			where T0 : class
		{
			if ((selector ^ key) - 70 != 0)
			{
				return null;
			}

			return TickCache.GetCacheDataByKey((string)(object)cacheKey);
		}

		[SecuritySafeCritical]
		internal static CellVisualStyles GetCellStyles<T0>(T0 cell, short key, int selector)
			where T0 : GridCell
		{
			if ((key ^ selector) - 41 != 0)
			{
				return null;
			}

			return cell.CellStyles as CellVisualStyles;
		}

		[SecuritySafeCritical]
		internal static int Abs(int value, char key, char selector)
		{
			// The gate passes only when key equals selector; otherwise the value comes back
			// unchanged. Math.Abs(int.MinValue) throws OverflowException.
			if ((key ^ selector) != 0)
			{
				return value;
			}

			return Math.Abs(value);
		}

		[SecuritySafeCritical]
		internal static void AddValueChangedHandler<T0, T1>(T1 item, T0 handler, int selector, short key)
			where T1 : veltaNix.ValueItem
		{
			if ((key ^ selector) - 97 != 0)
			{
				return;
			}

			// The handler is cast through object, so a delegate of any other type throws
			// InvalidCastException before subscribing.
			item.OnValueChanged += (veltaNix.ValueItem.OnValueChangedDelegate)(object)handler;
		}

		[SecuritySafeCritical]
		internal static double GetPercent<T0>(T0 alert, char key, int selector)
			where T0 : veltaNix.AlertPercent
		{
			if ((key ^ selector) - 73 != 0)
			{
				// A failing gate yields this fixed number instead of the alert's Percent.
				return 0.5395576540712926;
			}

			return alert.Percent;
		}

		[SecuritySafeCritical]
		internal static string GetNotes<T0>(T0 alert, char key, int selector)
			where T0 : veltaNix.AlertBase
		{
			// A result of 31 returns Notes and 32 returns Sound; others give null.
			switch ((selector ^ key) - 31)
			{
				case 0:
					return alert.Notes;

				case 1:
					return alert.Sound;
			}

			return null;
		}

		[SecuritySafeCritical]
		internal static string GetName<T0>(T0 item, char key, int selector)
			where T0 : veltaNix.ValueItem
		{
			if ((key ^ selector) - 62 != 0)
			{
				return null;
			}

			return item.Name;
		}

		[SecuritySafeCritical]
		internal static void RemoveShowListHandler<T0, T1>(T0 alert, T1 handler, char key, char selector)
			where T0 : veltaNix.AlertBase
		{
			if ((key ^ selector) - 63 != 0)
			{
				return;
			}

			alert.OnShowList -= (veltaNix.AlertBase.OnShowListDelegate)(object)handler;
		}

		[SecuritySafeCritical]
		internal static int GetDataLength<T0>(T0 field, char key, int selector)
			where T0 : PrinoTec.EasyScript.TaSdkField
		{
			if ((key ^ selector) - 23 != 0)
			{
				// A failing gate returns 7 instead of reading the field.
				return 7;
			}

			return field.DataLength;
		}

		[SecuritySafeCritical]
		internal static double GetValue<T0>(T0 field, char key, short selector)
			where T0 : PrinoTec.EasyScript.TaSdkField
		{
			if ((selector ^ key) - 83 != 0)
			{
				return 1.7167994283141423;
			}

			return field.Value;
		}

		[SecuritySafeCritical]
		internal static AlertIdentification GetIdentification<T0>(T0 args, int key, int selector)
			where T0 : PrinoTec.EasyScript.AlertEventArgs
		{
			if ((key ^ selector) - 115 != 0)
			{
				return null;
			}

			return args.Identification;
		}

		[SecuritySafeCritical]
		internal static GridColumnCollection GetColumns<T0>(T0 panel, short key, char selector)
			where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			if ((key ^ selector) - 119 != 0)
			{
				return null;
			}

			return panel.Columns;
		}

		[SecuritySafeCritical]
		internal static GridRow GetGridRow<T0>(T0 cell, char key, short selector)
			where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
		{
			if ((selector ^ key) - 81 != 0)
			{
				return null;
			}

			return cell.GridRow;
		}

		[SecuritySafeCritical]
		internal static GridCellCollection GetCells<T0>(T0 row, short key, char selector)
			where T0 : DevComponents.DotNetBar.SuperGrid.GridRow
		{
			if ((selector ^ key) - 85 != 0)
			{
				return null;
			}

			return row.Cells;
		}

		[SecuritySafeCritical]
		internal static DataFeed.ChartSelection ReadChartSelection<T0>(T0 reader, short key, char selector)
			where T0 : BinaryReader
		{
			if ((selector ^ key) - 74 != 0)
			{
				return null;
			}

			// ReadChartSelection is not a BinaryReader member, so this resolves to an extension
			// method on the reader.
			return reader.ReadChartSelection();
		}

		[SecuritySafeCritical]
		internal static string GetHtmlPriceString<T0>(T0 selection, double price, int key, int selector)
			where T0 : SymbolSelection
		{
			if ((selector ^ key) - 70 != 0)
			{
				return null;
			}

			return selection.GetHTMLPriceString(price);
		}

		[SecuritySafeCritical]
		internal static int CompareForOrders<T0, T1>(T1 first, T0 second, char key, char selector)
			where T0 : SymbolSelection
			where T1 : SymbolSelection
		{
			if ((selector ^ key) - 84 != 0)
			{
				// A failing gate returns 7 without comparing the two selections.
				return 7;
			}

			return first.CompareForOrders(second);
		}

		[SecuritySafeCritical]
		internal static Alert GenerateAlert<T0>(T0 identification, char key, short selector)
			where T0 : PrinoTec.EasyScript.AlertIdentification
		{
			if ((selector ^ key) - 11 != 0)
			{
				return null;
			}

			return EditorUtils.GenerateAlert(identification);
		}

		/// <summary>
		/// Auto layout lets the runtime order these fields; the last-update time is held in a
		/// ThreadSafeObject wrapper beside the plain value, reference and calculation mode.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct ProfitLossState
		{
			internal ThreadSafeObject<DateTime> LastUpdate;

			internal double Value;

			internal double Reference;

			internal ProfitLossCalcMode Mode;
		}
	}

}
