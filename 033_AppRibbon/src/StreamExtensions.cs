/*
 * Extension methods write a scanner object and two workspace objects to a BinaryWriter and read
 * them back from a BinaryReader. Each write first calls a helper with the writer and a true or
 * false presence flag, then lets a non-null object write itself; each read runs a helper check on
 * the reader and only then hands off to the type's own reader. A null writer or reader turns every
 * stream method into a no-op or a null result. The other methods are gated accessors: each XORs
 * two key arguments, subtracts a constant, and acts only on a match, otherwise returning a fixed
 * fallback or doing nothing.
 */
using System;
using System.IO;
using System.Security;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using IxroLio.UI;
using galdaLio;
using TradingRoom;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;
using DataFeed;
using beeChart;
using lorriTix;
using calneVo;
using IxroLio.Search.Engine;
using beeUI;
using garraTra;
using brameDor;

namespace App.Ribbon
{
	internal static class StreamExtensions
	{
		public static void WriteScannerData(this BinaryWriter writer, StockScannerData data)
		{
			if (writer != null)
			{
				// Null data still triggers the helper call, with false instead of true, and no
				// payload follows it.
				if (data == null)
				{
					brameDor.Resources.Forms.frmDataLogin.ႤႷ<BinaryWriter>(writer, false, 664, '˖');
				}
				else
				{
					brameDor.Resources.Forms.frmDataLogin.ႤႷ<BinaryWriter>(writer, true, 190, 'ð');
					// The helper call comes before the payload, the same order ReadScannerData
					// uses: it runs its reader check before StockScannerData.ReadBinaryReader.
					data.SaveBinaryWriter(writer);
				}
			}
		}

		public static void WriteMainWindowWorkspace(this BinaryWriter writer, MainWindowWorkspace workspace)
		{
			if (writer != null)
			{
				if (workspace == null)
				{
					brameDor.Resources.Forms.frmDataLogin.ႤႷ<BinaryWriter>(writer, false, 562, 'ɼ');
				}
				else
				{
					brameDor.Resources.Forms.frmDataLogin.ႤႷ<BinaryWriter>(writer, true, 519, 'ɉ');
					// Same pattern as WriteScannerData: the flag call first, then the workspace's
					// own write.
					workspace.ႣႨ(writer);
				}
			}
		}

		public static void WriteGlobalWorkspace(this BinaryWriter writer, GlobalWorkspace workspace)
		{
			if (writer != null)
			{
				if (workspace == null)
				{
					brameDor.Resources.Forms.frmDataLogin.ႤႷ<BinaryWriter>(writer, false, 625, 'ȿ');
				}
				else
				{
					brameDor.Resources.Forms.frmDataLogin.ႤႷ<BinaryWriter>(writer, true, 234, '¤');
					workspace.ႷႷ(writer);
				}
			}
		}

		public static StockScannerData ReadScannerData(this BinaryReader reader)
		{
			if (reader != null)
			{
				// A failed check returns null without reading, the same result as a null reader,
				// so callers cannot tell the two cases apart.
				if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႳႨ<BinaryReader>(reader, 743, 734))
				{
					return null;
				}
				return StockScannerData.ReadBinaryReader(reader);
			}
			return null;
		}

		public static MainWindowWorkspace ReadMainWindowWorkspace(this BinaryReader reader)
		{
			if (reader != null)
			{
				if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႳႨ<BinaryReader>(reader, 223, 230))
				{
					return null;
				}
				// Read counterpart of WriteMainWindowWorkspace; the check call precedes the
				// workspace's own reader.
				return MainWindowWorkspace.ႣႤ(reader);
			}
			return null;
		}

		public static GlobalWorkspace ReadGlobalWorkspace(this BinaryReader reader)
		{
			if (reader != null)
			{
				if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႳႨ<BinaryReader>(reader, 337, 360))
				{
					return null;
				}
				// Read counterpart of WriteGlobalWorkspace; it follows the same check-then-read
				// order.
				return GlobalWorkspace.ႷႳ(reader);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static bool ReadControlFlags<T0>(T0 control, char key1, char key2) where T0 : System.Windows.Forms.Control
		{
			// XOR is symmetric, so key order does not matter. For example, 'a' (97) ^ 'N' (78) =
			// 47, and 47 - 46 = 1, so Enabled is returned. Any difference outside 0 to 3 returns
			// false.
			switch ((key1 ^ key2) - 46)
			{
			case 0:
				return control.IsDisposed;
			case 1:
				return control.Enabled;
			case 2:
				return control.CanFocus;
			case 3:
				return control.CanSelect;
			default:
				return false;
			}
		}

		[SecuritySafeCritical]
		internal static void SetBorderColorScheme<T0>(T0 style, eColorSchemePart part, short key1, short key2) where T0 : DevComponents.DotNetBar.ElementStyle
		{
			if ((key1 ^ key2) - 94 == 0)
			{
				style.BorderColorSchemePart = part;
			}
		}

		[SecuritySafeCritical]
		internal static IntPtr GetMessageLParam(ref System.Windows.Forms.Message message, short key1, char key2)
		{
			// The message is passed by ref, so the struct is not copied. A key mismatch yields
			// IntPtr.Zero instead of the real LParam.
			if ((key1 ^ key2) - 126 == 0)
			{
				return message.LParam;
			}
			return IntPtr.Zero;
		}

		[SecuritySafeCritical]
		internal static void AddOpenStrategyHandler<T0>(T0 handler, short key1, char key2) where T0 : System.Delegate
		{
			if ((key2 ^ key1) - 46 == 0)
			{
				// The cast through object throws InvalidCastException unless handler really is an
				// OnOpenStrategyDelegate. On a key mismatch nothing is subscribed.
				GlobalEvents.OnOpenStrategy += (GlobalEvents.OnOpenStrategyDelegate)(object)handler;
			}
		}

		[SecuritySafeCritical]
		internal static void ShutdownApplication(int code, short key)
		{
			// The steps cascade. Step 0 runs all four calls, step 1 skips the indicator save, step
			// 2 runs only the dialog shutdown and logout, and step 3 only logs out. Example: key
			// 80 with code 2 gives 82, so step 0.
			int step = (key ^ code) - 82;
			// An out-of-range step returns before any call, so DoLogout is skipped too.
			if (step < 0 || step > 3)
			{
				return;
			}
			if (step == 0)
			{
				jallaLix.IndicatorsGroups.SaveDynamicMostUsedIndicators();
			}
			if (step <= 1)
			{
				PlanningRunner.Terminate();
			}
			if (step <= 2)
			{
				beeDialogs.Terminate();
			}
			TradingRoom.TradingRoom.DoLogout();
		}

		[SecuritySafeCritical]
		internal static void SetLabelSymbol<T0, T1>(T1 label, T0 symbol, int key1, int key2) where T0 : class where T1 : LabelItem
		{
			if ((key1 ^ key2) - 70 == 0)
			{
				// A symbol that is not a string throws InvalidCastException here; a null symbol is
				// assigned as null.
				label.Symbol = (string)(object)symbol;
			}
		}

		[SecuritySafeCritical]
		internal static void SetTimerEnabled<T0>(T0 timer, bool enabled, char key1, short key2) where T0 : System.Windows.Forms.Timer
		{
			if ((key2 ^ key1) - 80 == 0)
			{
				timer.Enabled = enabled;
			}
		}

		[SecuritySafeCritical]
		internal static void SetSelectedTabIndex<T0>(T0 tabControl, int index, int key1, char key2) where T0 : SuperTabControl
		{
			if ((key1 ^ key2) - 78 == 0)
			{
				tabControl.SelectedTabIndex = index;
			}
		}

		[SecuritySafeCritical]
		internal static System.Windows.Forms.Form ShowTaskDialog<T0, T1, T2>(T0 text, T2 caption, bool option, T1 owner, char key1, char key2) where T0 : class where T1 : IWin32Window where T2 : class
		{
			// The form from ShowTaskMessage comes back only on a key match. Otherwise null is
			// returned, so callers must handle null.
			if ((key1 ^ key2) - 4 == 0)
			{
				return beeDialogs.ShowTaskMessage((string)(object)text, (string)(object)caption, option, owner);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static int ConvertToInt(double value, char key1, int key2)
		{
			// Convert.ToInt32 rounds to the nearest integer with ties to even (2.5 becomes 2, 3.5
			// becomes 4). It throws OverflowException for NaN or values outside the int range. A
			// key mismatch returns the fixed 11 without converting.
			if ((key2 ^ key1) - 125 == 0)
			{
				return Convert.ToInt32(value);
			}
			return 11;
		}

		[SecuritySafeCritical]
		internal static double GetMinTick<T0>(T0 security, char key1, short key2) where T0 : Security
		{
			if ((key2 ^ key1) - 74 == 0)
			{
				// On a key mismatch, a fixed nonzero constant comes back instead of the security's
				// tick size, not an error.
				return security.MinTick;
			}
			return 0.4369948097391697;
		}

		[SecuritySafeCritical]
		internal static double GetPriceChange<T0>(T0 settings, int key1, int key2) where T0 : WhatIfSettings
		{
			if ((key2 ^ key1) - 20 == 0)
			{
				// As with GetMinTick, a mismatch returns a fixed constant rather than the
				// settings' value.
				return settings.PriceChange;
			}
			return 0.3791099907146464;
		}

		[SecuritySafeCritical]
		internal static bool GetActiveState<T0>(T0 actions, char key1, short key2) where T0 : AssetsActionsClass
		{
			if ((key1 ^ key2) - 90 == 0)
			{
				return actions.Active;
			}
			// A mismatch reports true here, unlike ReadControlFlags, which falls back to false.
			return true;
		}

		[SecuritySafeCritical]
		internal static bool GetHasCrosshair<T0>(T0 spreadView, int key1, short key2) where T0 : ctlSpreadViewControl
		{
			if ((key2 ^ key1) - 95 == 0)
			{
				return spreadView.HasCrosshair;
			}
			return true;
		}

		[SecuritySafeCritical]
		internal static PortfolioData LoadPortfolioData<T0>(T0 strategyFileName, short key1, short key2) where T0 : class
		{
			if ((key2 ^ key1) - 84 == 0)
			{
				// A non-string file name throws InvalidCastException. On a key mismatch null is
				// returned without any lookup.
				return PortfolioData.GetPortfolioFromStrategyFileName((string)(object)strategyFileName);
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void AddSelectComparisonHandler<T0, T1>(T0 strategy, T1 handler, short key1, short key2) where T0 : ctlStrategy where T1 : System.Delegate
		{
			if ((key2 ^ key1) - 6 == 0)
			{
				// The handler must be exactly an OnSelectComparisonStrategyDelegate, or the cast
				// throws.
				strategy.OnSelectComparisonStrategy += (ctlComparison.OnSelectComparisonStrategyDelegate)(object)handler;
			}
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ElementStyle GetTitleStyle<T0>(T0 container, char key1, char key2) where T0 : ItemContainer
		{
			if ((key2 ^ key1) - 23 == 0)
			{
				return container.TitleStyle;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void AddCheckedChangedHandler<T0, T1>(T0 checkBox, T1 handler, short key1, short key2) where T0 : CheckBoxItem where T1 : System.Delegate
		{
			if ((key1 ^ key2) - 127 == 0)
			{
				// The handler must be a CheckBoxChangeEventHandler, or the cast throws.
				checkBox.CheckedChanged += (CheckBoxChangeEventHandler)(object)handler;
			}
		}

		[SecuritySafeCritical]
		internal static void SetDockTabAlignment<T0>(T0 bar, eTabStripAlignment alignment, short key1, int key2) where T0 : DevComponents.DotNetBar.Bar
		{
			if ((key2 ^ key1) - 32 == 0)
			{
				bar.DockTabAlignment = alignment;
			}
		}

		[SecuritySafeCritical]
		internal static void SetSelectedChartGroup<T0, T1>(T0 chart, T1 group, int key1, int key2) where T0 : ctlChart2 where T1 : ChartGroup
		{
			if ((key1 ^ key2) - 114 == 0)
			{
				chart.SelectedChartGroup = group;
			}
		}

		[SecuritySafeCritical]
		internal static void SetPopupLocation<T0>(T0 popup, System.Drawing.Point location, char key1, short key2) where T0 : NPopup
		{
			if ((key2 ^ key1) - 51 == 0)
			{
				popup.Location = location;
			}
		}

		[SecuritySafeCritical]
		internal static void SetBarType<T0>(T0 bar, eBarType barType, char key1, int key2) where T0 : DevComponents.DotNetBar.Bar
		{
			if ((key1 ^ key2) - 31 == 0)
			{
				bar.BarType = barType;
			}
		}

		[SecuritySafeCritical]
		internal static void DisposeChartSource<T0>(T0 chartSource, short key1, int key2) where T0 : IChartSource
		{
			// Dispose runs only on a key match; otherwise the source is left undisposed.
			if ((key1 ^ key2) - 58 == 0)
			{
				chartSource.Dispose();
			}
		}
	}
}
