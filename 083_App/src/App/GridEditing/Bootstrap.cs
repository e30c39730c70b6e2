/*
 * Starts the desktop application and tears it down. Main registers a resource resolver, stores the
 * command-line arguments as excluded symbols, logs a startup entry, and initializes language,
 * delayed actions and the data manager before showing the main form inside a try block. An
 * exception that escapes the form is logged, not rethrown. The finally block then stops the data
 * manager, releases the connections, terminates delayed actions and settings, and logs a closing
 * entry. The other members each wrap one framework call or return a constant.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using zalneBex;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManager2;
using SymbolManager2.Resources.Forms;

namespace App.GridEditing
{
	internal static class Bootstrap
	{
		[STAThread]
		[SecuritySafeCritical]
		private static void Main(string[] args)
		{
			FuturesSymbolDialog.RegisterResourceResolver();
			// The array is stored as given; with no arguments it is empty, not null.
			AppSettings.ExcludedSymbols = args;
			SymbolSettingsForm.LogInfo<object, Logger>(BrokerEditForm.GetSymbolManagerLogger(264, '\u0160'), DataFeedForm.DecodeString(1, 12L, 1083104903), '\u0185', '\u01A8');
			OptionSettingsForm.InitializeLanguage(566, '\u0231');
			OptionChainForm2.InitializeDelayedActions(1008, 963);
			DataManagerExt.Initialize();
			try
			{
				RecordEditDialog.PumpMessages(546, 598);
				ConvertHelpers.ConfigureTextRendering(false, 395, 506);
				SplashForm.RunForm<Form>(MainForm2.GetInstance(), 958, '\u03C6');
			}
			catch (Exception ex)
			{
				OptionsPanel.LogError<Exception, Logger>(BrokerEditForm.GetSymbolManagerLogger(754, '\u029A'), ex, 698, 696);
			}
			finally
			{
				DataManagerExt.Terminate();
				// The primary connection is closed, disposed and cleared only when one was opened,
				// so a second shutdown pass finds null and skips it.
				if (AppSettings.ConnectionPrimary != null)
				{
					ProgressDialog.CloseConnection<DbConnection>(AppSettings.ConnectionPrimary, 1018, 932);
					AppSettings.ConnectionPrimary.Dispose();
					AppSettings.ConnectionPrimary = null;
				}
				// Only when UseDefaults is set is the secondary connection closed and disposed
				// here; otherwise the reference is just cleared without closing it.
				if (AppSettings.UseDefaults)
				{
					if (AppSettings.ConnectionSecondary != null)
					{
						AppSettings.ConnectionSecondary.Close();
						AppSettings.ConnectionSecondary.Dispose();
						AppSettings.ConnectionSecondary = null;
					}
				}
				else
				{
					AppSettings.ConnectionSecondary = null;
				}
				calneVo.DelayedActions.Terminate();
				beeSettings.Settings.Terminate();
				Logger.SymbolManager.Info(BrokerCostsWizardForm.DecodeString(1329793516, '\u0087', 8));
			}
		}

		[SecuritySafeCritical]
		internal static bool TryFocusControl<T>(T control, int key, short salt) where T : Control
		{
			// Returns the result of Control.Focus, which is false when the control cannot take
			// focus, for example while hidden or disabled.
			return control.Focus();
		}

		[SecuritySafeCritical]
		internal static GridColumnHeader GetColumnHeader<T>(T panel, char key, char salt) where T : GridPanel
		{
			return panel.ColumnHeader;
		}

		[SecuritySafeCritical]
		internal static void SetControlRowSpan<T0, T1>(T0 panel, T1 control, int rowSpan, char key, int salt) where T0 : TableLayoutPanel where T1 : Control
		{
			panel.SetRowSpan(control, rowSpan);
		}

		[SecuritySafeCritical]
		internal static void SetDisabledBackColor<T>(T panel, Color color, int key, int salt) where T : GroupPanel
		{
			panel.DisabledBackColor = color;
		}

		[SecuritySafeCritical]
		internal static void SetCornerDiameter<T>(T style, int diameter, short key, char salt) where T : ElementStyle
		{
			style.CornerDiameter = diameter;
		}

		[SecuritySafeCritical]
		internal static float GetAbsoluteValue(float value, int key, int salt)
		{
			// For example, -2.5f yields 2.5f.
			return Math.Abs(value);
		}

		[SecuritySafeCritical]
		internal static Color PickColor(char key, short salt)
		{
			return Color.DarkRed;
		}

		[SecuritySafeCritical]
		internal static string[] GetResourceNames<T>(T assembly, char key, short salt) where T : Assembly
		{
			return assembly.GetManifestResourceNames();
		}
	}
}
