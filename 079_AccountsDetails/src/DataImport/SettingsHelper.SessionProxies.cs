/*
 * Wraps single library calls (logging, control and form properties, the default web proxy, session
 * logout, shared-data loading, dialogs, order and symbol fields, settings flags) behind a gate
 * that runs the call only when key XOR salt equals a fixed constant for that method. When the gate
 * fails, void methods do nothing and value-returning methods return a fallback such as null, a
 * default struct, 9 or an input argument. The methods share no state and can be called in any
 * order, since each depends only on its own arguments and the static objects it touches.
 */
using XRemoting.Data;
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using DataFeed;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using calneVo;
using zalneBex;
using beeUI;

namespace DataImport
{
	internal sealed partial class SettingsHelper : SymbolSelectionWindow
	{
		internal static void WriteLog<T0, T1>(T0 logger, T1 message, char key, int salt) where T0 : Logger
		{
			// For example, key 'A' (65) and salt 17 give 65 ^ 17 = 80, so selector is 0 and the
			// message is logged as an error; an XOR of 81 logs at debug level, and any other
			// result logs nothing.
			int selector = (key ^ salt) - 80;
			if (selector == 0)
			{
				logger.Error(message);
			}
			else if (selector == 1)
			{
				logger.Debug(message);
			}
		}

		internal static void SetControlLocation<T0>(T0 control, Point location, short key, int salt) where T0 : Control
		{
			if ((key ^ salt) - 22 == 0)
			{
				control.Location = location;
			}
		}

		internal static IWebProxy GetDefaultWebProxy(char key, char salt)
		{
			if ((key ^ salt) - 106 == 0)
			{
				return WebRequest.DefaultWebProxy;
			}
			return null;
		}

		internal static void LogoutSession(short key, char salt)
		{
			if ((salt ^ key) - 41 == 0)
			{
				XRemoting.Session.Logout();
			}
		}

		internal static string TrimExtension<T0>(T0 value, bool trimAll, short key, short salt) where T0 : class
		{
			if ((key ^ salt) - 2 == 0)
			{
				// The cast through object succeeds for a string or null, but a non-string T0
				// throws InvalidCastException before TrimExt is reached.
				return calneVo.Extensions.TrimExt((string)(object)value, trimAll);
			}
			return null;
		}

		internal static void LoadSharedDataIfNeeded(int key, int salt)
		{
			if ((salt ^ key) - 12 == 0)
			{
				SymbolManagerConnector.Connection.ReadSharedDataIfNotAvailable();
			}
		}

		internal static void ShowRealTimeWarning<T0>(T0 feed, int noCurrTimeoutSecs, int lastTimeoutSecs, short key, int salt) where T0 : IDataFeed
		{
			if ((salt ^ key) - 21 == 0)
			{
				DataManager.DisplayRealTimeConnectionsWarning(feed, noCurrTimeoutSecs, lastTimeoutSecs);
			}
		}

		internal static BondAccount FindBondAccount<T0, T1>(T1 manager, T0 name, short key, char salt) where T0 : class where T1 : UserStateManager
		{
			if ((key ^ salt) - 7 == 0)
			{
				return manager.GetBondAccount((string)(object)name);
			}
			return null;
		}

		internal static void SetOrderPrice<T0>(T0 order, double price, int key, int salt) where T0 : Order
		{
			// Unlike the other gates this one subtracts nothing, so the price is written only when
			// key and salt are equal.
			if ((key ^ salt) == 0)
			{
				order.Price = price;
			}
		}

		internal static int ShowTaskDialogResult<T0, T1, T2, T3, T4, T5>(T4 title, T2 text, string[] buttons, T5 owner, T1 footer, T3 expandedText, bool cancelable, T0 verificationText, short key, short salt) where T0 : class where T1 : class where T2 : class where T3 : class where T4 : class where T5 : IWin32Window
		{
			if ((key ^ salt) - 40 == 0)
			{
				return beeDialogs.ShowTaskDialog((string)(object)title, (string)(object)text, buttons, owner, (string)(object)footer, (string)(object)expandedText, cancelable, (string)(object)verificationText);
			}
			// On a failed gate no dialog is shown and the fixed value 9 is returned instead of the
			// dialog's result.
			return 9;
		}

		internal static void AssignSymbolSelection<T0, T1>(T1 request, T0 selection, short key, char salt) where T0 : SymbolSelection where T1 : OrderRequest
		{
			if ((salt ^ key) - 49 == 0)
			{
				request.SymbolSelection = selection;
			}
		}

		internal static object GetFieldContent<T0>(T0 field, int key, int salt) where T0 : Field
		{
			if ((key ^ salt) - 75 == 0)
			{
				return field.Content;
			}
			return null;
		}

		internal static bool TestAndSetFlag<T0>(T0 flag, bool expected, bool value, int key, short salt) where T0 : ThreadSafeBool
		{
			if ((salt ^ key) - 90 == 0)
			{
				return flag.TestAndSet(expected, value);
			}
			// On a failed gate the flag is left untouched and the requested new value is returned
			// in place of the result of TestAndSet.
			return value;
		}

		internal static Size GetFormSize<T0>(T0 form, char key, int salt) where T0 : Form
		{
			if ((salt ^ key) - 88 == 0)
			{
				return form.Size;
			}
			// A failed gate yields an empty Size of 0 by 0, not the form's size.
			return default(Size);
		}

		internal static void SetDateTimeValue<T0>(T0 input, DateTime value, char key, char salt) where T0 : DateTimeInput
		{
			if ((key ^ salt) - 98 == 0)
			{
				input.Value = value;
			}
		}

		internal static void SetButtonImage<T0, T1>(T0 button, T1 image, int key, short salt) where T0 : InputButtonSettings where T1 : Image
		{
			if ((salt ^ key) - 23 == 0)
			{
				button.Image = image;
			}
		}

		internal static void SetButtonText<T0, T1>(T1 button, T0 text, short key, int salt) where T0 : class where T1 : InputButtonSettings
		{
			// Selector 0 writes the text as the button caption and selector 1 writes it as the
			// tooltip; any other value changes neither.
			int selector = (salt ^ key) - 104;
			if (selector == 0)
			{
				button.Text = (string)(object)text;
			}
			else if (selector == 1)
			{
				button.Tooltip = (string)(object)text;
			}
		}

		internal static void SetBracketWarningSuppressed(bool suppressed, char key, short salt)
		{
			if ((salt ^ key) - 23 == 0)
			{
				beeSettings.Zenvirel.DontShowBracketWarning = suppressed;
			}
		}
	} // SettingsHelper
} // DataImport
