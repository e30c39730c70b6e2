/*
 * Each method here forwards one framework or library call behind a guard: it XORs two integer
 * arguments, subtracts a constant, and runs the call only when the result is zero, or uses the
 * result as a case number to pick among several calls. When the guard fails, the method returns
 * null or a fixed value, or does nothing. The methods share no state and need no call order among
 * themselves. A nested class only holds references to a ribbon and related components.
 */
namespace App.Viewer {
	internal static class GeneralHelpers {
		/// <summary>
		/// Returns the type's assembly only when key XOR selector equals 12. For example, selector
		/// 5 and key 9 give 12, so the assembly is returned. Any other pair yields null.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static System.Reflection.Assembly GetTypeAssembly<TType>(TType type, int selector, int key) where TType : System.Type {
			if (((key ^ selector) - 12) == 0) {
				return type.Assembly;
			}
			return null;
		}

		/// <summary>
		/// Uses (selector XOR key) minus 109 as the case: 0 joins the two strings and 1 passes them
		/// to Encrypt. Both arguments are cast through object to string, so an argument that is not
		/// a string throws InvalidCastException, while null passes the cast.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static string ConcatAndEncrypt<TFirst, TSecond>(TFirst first, TSecond second, char key, int selector) where TFirst : class where TSecond : class {
			switch ((selector ^ key) - 109) {
			case 0:
				return string.Concat((string)(object)first, (string)(object)second);
			case 1:
				return calneVo.StringCipher.Encrypt((string)(object)first, (string)(object)second);
			default:
				return null;
			}
		}

		/// <summary>
		/// ToArray copies the whole stream regardless of its current position. It runs only when
		/// selector XOR key is 29.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static byte[] ToByteArray<TStream>(TStream stream, char key, short selector) where TStream : System.IO.MemoryStream {
			if (((selector ^ key) - 29) == 0) {
				return stream.ToArray();
			}
			return null;
		}

		/// <summary>
		/// When selector XOR key is not 92 this returns null, so callers must check the result
		/// before using it as settings.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static System.Configuration.SettingsBase GetSynchronizedSettings<TSettings>(TSettings settings, short selector, short key) where TSettings : System.Configuration.SettingsBase {
			if (((selector ^ key) - 92) == 0) {
				return System.Configuration.SettingsBase.Synchronized(settings);
			}
			return null;
		}

		/// <summary>
		/// Offset 0 from 114 returns one shared logger and offset 1 the other. A pair that XORs to
		/// 116, or any other value, returns null.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static zalneBex.Logger SelectLogger(int selector, int key) {
			switch ((selector ^ key) - 114) {
			case 0:
				return zalneBex.Logger.Iceberg;
			case 1:
				return zalneBex.Logger.Main;
			default:
				return null;
			}
		}

		/// <summary>
		/// Runs one startup step per call, chosen by (selector XOR key) minus 57 from 0 to 4.
		/// Running all five needs five calls with different pairs, and the callers set their order.
		/// Offsets outside 0 to 4 do nothing.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void InitializeApplication(char key, int selector) {
			switch ((selector ^ key) - 57) {
			case 0:
				System.Windows.Forms.Application.EnableVisualStyles();
				break;
			case 1:
				calneVo.LanguageSettings.SetupLanguage();
				break;
			case 2:
				calneVo.DelayedActions.Initialize();
				break;
			case 3:
				beeUI.beeDialogs.Initialize();
				break;
			case 4:
				calneVo.UserInfo.ClearData();
				break;
			}
		}

		/// <summary>
		/// If key XOR selector is not 94, the segment keeps whatever snapshot it already had.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void AssignSnapshot<TSegment, TSnapshot>(TSegment segment, TSnapshot snapshot, short selector, char key) where TSegment : IxroLio.StrategyEvolution.ctlStrategyEvolutionSegment where TSnapshot : galdaLio.Strategies.StrategyContextSnapshot {
			if (((key ^ selector) - 94) == 0) {
				segment.Snapshot = snapshot;
			}
		}

		/// <summary>
		/// Aborts the context's download only when selector XOR key is 64. Otherwise the download
		/// is left running.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void AbortDownload<TContext>(TContext context, short selector, int key) where TContext : galdaLio.Strategies.StrategyContext {
			if (((selector ^ key) - 64) == 0) {
				context.AbortDownloadData();
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static galdaLio.Strategies.StrategyContextSnapshot GetCurrentSnapshot<TContext>(TContext context, char selector, char key) where TContext : galdaLio.Strategies.StrategyContext {
			if (((key ^ selector) - 7) == 0) {
				return context.CurrentSnapshot;
			}
			return null;
		}

		/// <summary>
		/// Offset 0 sets whether the ribbon can be customized and offset 1 whether its caption
		/// shows, both from the same value. Other offsets change nothing.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void ConfigureRibbon<TRibbon>(TRibbon ribbon, bool value, short key, int selector) where TRibbon : DevComponents.DotNetBar.RibbonControl {
			switch ((key ^ selector) - 46) {
			case 0:
				ribbon.CanCustomize = value;
				break;
			case 1:
				ribbon.CaptionVisible = value;
				break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SubItemsCollection GetRibbonItems<TRibbon>(TRibbon ribbon, char selector, short key) where TRibbon : DevComponents.DotNetBar.RibbonControl {
			if (((selector ^ key) - 127) == 0) {
				return ribbon.Items;
			}
			return null;
		}

		/// <summary>
		/// A null result may mean the guard failed or the resource is missing, and callers cannot
		/// tell which.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static string GetResourceString<TManager, TName>(TManager manager, TName name, char key, short selector) where TManager : System.Resources.ResourceManager where TName : class {
			if (((key ^ selector) - 54) == 0) {
				return manager.GetString((string)(object)name);
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetAutoExpandOnClick<TButton>(TButton button, bool value, short key, short selector) where TButton : DevComponents.DotNetBar.ButtonItem {
			if (((selector ^ key) - 65) == 0) {
				button.AutoExpandOnClick = value;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetManagerStyle<TManager>(TManager manager, DevComponents.DotNetBar.eStyle style, int selector, int key) where TManager : DevComponents.DotNetBar.StyleManager {
			if (((selector ^ key) - 61) == 0) {
				manager.ManagerStyle = style;
			}
		}

		/// <summary>
		/// Invoke blocks until the delegate has run on the control's UI thread and returns its
		/// result. Calling it from a thread that the UI thread is waiting on can therefore
		/// deadlock.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static object InvokeOnControl<TControl, TDelegate>(TControl control, TDelegate method, char key, char selector) where TControl : System.Windows.Forms.Control where TDelegate : System.Delegate {
			if (((key ^ selector) - 66) == 0) {
				return control.Invoke(method);
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void LoadPicture<TPath, TPicture>(TPicture pictureBox, TPath path, char key, int selector) where TPath : class where TPicture : System.Windows.Forms.PictureBox {
			if (((selector ^ key) - 92) == 0) {
				pictureBox.Load((string)(object)path);
			}
		}

		/// <summary>
		/// Convert.ToInt32 rounds halves to even, so 2.5 gives 2 and 3.5 gives 4. Values outside
		/// the Int32 range throw OverflowException. A failed guard returns 15 without converting.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static int ToInt(double value, int selector, char key) {
			if (((key ^ selector) - 41) == 0) {
				return System.Convert.ToInt32(value);
			}
			return 15;
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatString<TFormat>(TFormat format, object[] args, char key, int selector) where TFormat : class {
			if (((selector ^ key) - 1) == 0) {
				return string.Format((string)(object)format, args);
			}
			return null;
		}

		/// <summary>
		/// On a failed guard this returns true and leaves response and error as they were. A true
		/// result alone therefore does not show that a request was sent.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool TryHttpGet<TSecondText, TFirstText, TUrl>(TUrl url, ref string response, ref System.Exception error, double firstValue, double secondValue, TFirstText firstText, TSecondText secondText, int selector, char key) where TSecondText : class where TFirstText : class where TUrl : class {
			if (((key ^ selector) - 54) == 0) {
				return beeNetwork.HTTPClient.Get((string)(object)url, out response, out error, firstValue, secondValue, (string)(object)firstText, (string)(object)secondText);
			}
			return true;
		}

		[System.Security.SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ElementStyle GetBorderStyle<TTextBox>(TTextBox textBox, int selector, short key) where TTextBox : DevComponents.DotNetBar.Controls.TextBoxX {
			if (((key ^ selector) - 14) == 0) {
				return textBox.Border;
			}
			return null;
		}

		/// <summary>
		/// Holds an IContainer, a ribbon and two of its buttons as plain fields. They start null
		/// and are filled by whoever builds the ribbon.
		/// </summary>
		internal sealed class RibbonComponents {
			internal System.ComponentModel.IContainer Components;
			internal DevComponents.DotNetBar.RibbonControl Ribbon;
			internal DevComponents.DotNetBar.ButtonItem FirstButton;
			internal DevComponents.DotNetBar.ButtonItem SecondButton;

			internal RibbonComponents() {
			}
		}
	}
}
