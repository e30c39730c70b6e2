/*
 * Thin typed wrappers over members of strategy settings, securities, options, underlyings, bar
 * series, WinForms timers, sound players and DevComponents tab controls, each forwarding its
 * argument to a single property, method or call. The trailing short, char and int parameters are
 * unused except in the two switch-based setters, where XOR of a key and a selector picks which
 * flag receives the value. No state is shared between the methods, so they can be called in any
 * order.
 */
using System;

namespace ForwardTestUi
{
	internal static partial class ChartHelper
	{
		[System.Security.SecuritySafeCritical]
		internal static bool FileExists<T0>(T0 path, short key1, short key2) where T0 : class
		{
			// The cast through object throws InvalidCastException if path is not a string; a null
			// path reaches File.Exists, which returns false.
			return System.IO.File.Exists((string)(object)path);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyVerificationSettings<T0>(T0 settings, bool value, char key, int selector) where T0 : galdaLio.Strategies.StrategySettings
		{
			// The XOR result minus 3 chooses the flag, e.g. selector 5 and key 6 give 3, so case 0
			// sets VerifyTimeSession; any result outside 0 to 4 changes nothing.
			switch ((selector ^ key) - 3)
			{
			case 0:
				settings.VerifyTimeSession = value;
				break;
			case 1:
				settings.VerifyOptionBidAskSpread = value;
				break;
			case 2:
				settings.VerifyOptionLastPrice = value;
				break;
			case 3:
				settings.VerifyTickTimeout = value;
				break;
			case 4:
				settings.VerifyZeroTick = value;
				break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetShowGreek<T0>(T0 template, bool value, short key1, short key2) where T0 : galdaLio.Strategies.PayoffChartTemplate
		{
			template.ShowGreek = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTimerInterval<T0>(T0 timer, int interval, char key1, char key2) where T0 : System.Windows.Forms.Timer
		{
			timer.Interval = interval;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsTradable<T0>(T0 security, char key1, int key2) where T0 : galdaLio.Security
		{
			return security.CanTrade;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.DateTime GetExpiryDate<T0>(T0 security, int key1, short key2) where T0 : galdaLio.Security
		{
			return security.ExpiryDate;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetFutureConstant<T0>(T0 future, short key1, int key2) where T0 : galdaLio.Underlyings.UnderlyingFuture
		{
			return future.FutureConstant;
		}

		[System.Security.SecuritySafeCritical]
		internal static galdaLio.Underlyings.Underlying GetUnderlying<T0>(T0 option, char key1, int key2) where T0 : galdaLio.Options.Option
		{
			// Casting through object makes the conversion compile whatever Underlying is declared
			// as; a value of another type throws at run time.
			return (galdaLio.Underlyings.Underlying)(object)option.Underlying;
		}

		[System.Security.SecuritySafeCritical]
		internal static DataFeed.OptionSeries GetOptionSeries<T0>(T0 option, int key1, char key2) where T0 : galdaLio.Options.Option
		{
			return option.Series;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.Form ShowTaskDialog<T0, T1, T2>(T2 text, T1 caption, bool flag, T0 owner, short key1, char key2) where T0 : System.Windows.Forms.IWin32Window where T1 : class where T2 : class
		{
			// The returned ContainerControl is cast to Form, so a dialog that is not a Form throws
			// InvalidCastException.
			System.Windows.Forms.ContainerControl dialog = beeUI.beeDialogs.ShowTaskMessage((string)(object)text, (string)(object)caption, flag, owner);
			return (System.Windows.Forms.Form)(object)dialog;
		}

		[System.Security.SecuritySafeCritical]
		internal static DataFeed.BarInterface GetLastBar<T0>(T0 series, int key1, short key2) where T0 : DataFeed.BarSerieInterface
		{
			object lastItem = series.GetLastItem();
			// The as operator yields null when the series has no last item or it is not a
			// BarInterface, so callers must check for null.
			return lastItem as DataFeed.BarInterface;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetStandardDeviation<T0>(T0 underlying, int key1, char key2) where T0 : galdaLio.Underlyings.Underlying
		{
			return underlying.StandardDeviation;
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetPriceDecimalDigits<T0>(T0 security, int key1, short key2) where T0 : galdaLio.Security
		{
			return security.PriceDecimalDigits;
		}

		[System.Security.SecuritySafeCritical]
		internal static void PlaySound<T0>(T0 player, int key1, short key2) where T0 : System.Media.SoundPlayer
		{
			// SoundPlayer.Play returns at once and plays on another thread.
			player.Play();
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyTabSettings<T0>(T0 tabControl, bool value, int key, char selector) where T0 : DevComponents.DotNetBar.SuperTabControl
		{
			// The XOR result minus 27 chooses the property, e.g. selector 'A' (65) and key 90 give
			// 27, so case 0 sets HorizontalText; other results change nothing.
			switch ((selector ^ key) - 27)
			{
			case 0:
				tabControl.HorizontalText = value;
				break;
			case 1:
				tabControl.CloseButtonOnTabsAlwaysDisplayed = value;
				break;
			case 2:
				tabControl.ReorderTabsEnabled = value;
				break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void AddSubItems<T0>(T0 items, DevComponents.DotNetBar.BaseItem[] newItems, short key1, int key2) where T0 : DevComponents.DotNetBar.SubItemsCollection
		{
			// The whole array is appended in its given order.
			items.AddRange(newItems);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTabAlignment<T0>(T0 tabControl, DevComponents.DotNetBar.eTabStripAlignment alignment, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperTabControl
		{
			tabControl.TabAlignment = alignment;
		}
	}
}
