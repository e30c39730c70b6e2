/*
 * Holds a lazily created resource manager and a settable culture for the Italian form resources,
 * plus static helpers that each read or write one property of a grid panel, element style, input
 * button, file dialog, chart area, parallel options or chart point, or split or strip a string.
 * Each helper acts only when a key XORed with a salt, minus a fixed offset, matches the expected
 * case; otherwise it does nothing or returns a fixed fallback. The static constructor calls
 * InitializeResolver before any static member runs. Reading ResourceManager and calling
 * GetTotalSeconds also change entries in shared char tables.
 */
using App.Charting;

namespace lorriTix.Resources.Forms
{

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal sealed partial class frmManualPair_it
	{
		private static global::System.Resources.ResourceManager resourceMan_it;

		private static global::System.Globalization.CultureInfo resourceCulture_it;

		internal frmManualPair_it()
		{
		}

		[global::System.Security.SecuritySafeCritical]
		static frmManualPair_it()
		{
			global::lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// The manager is built on first read and reused afterwards; nothing here locks, so
				// two threads may each build one.
				if (resourceMan_it == null)
				{
					resourceMan_it = new global::System.Resources.ResourceManager("lorriTix.Resources.Forms.frmManualPair.it", global::lorriTix.Resources.Controls.CtlPairsPortfolio_it.GetOwnerAssembly<global::System.Type>(typeof(frmManualPair_it), 'ǉ', 385));
				}
				global::System.Resources.ResourceManager manager = resourceMan_it;
				// Runs on every read, not only the first; addition binds before the mask, so the
				// entry becomes either 0 or 128.
				PairSpread.charTable[397] = (char)(PairSpread.charTable[397] + (uint)PairSpread.charTable[104] & 128u);
				return manager;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture_it;
			}
			set
			{
				resourceCulture_it = value;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, short key, short salt) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			int target;
			// Two-stage dispatch: key XOR salt picks a target code, and the target picks the
			// property. For example, key 5 and salt 1 give 4, minus 2 is case 2, so target is 4
			// and AllowEdit is set; key 3 and salt 0 give case 1, target 11, so ShowDropShadow is
			// set.
			switch ((key ^ salt) - 2)
			{
				case 0:
					target = global::lorriTix.Resources.Controls.ctlSpreadViewStrategy.charTable[324] - 46896;
					break;
				case 1:
					target = 11;
					break;
				case 2:
					target = 4;
					break;
				case 3:
					target = ChartControl.LookupBytes[65] - 87;
					break;
				default:
					target = MainForm.Views_it.IndexTable[129] - 16277;
					break;
			}
			// A target code with no case leaves the panel untouched.
			switch (target)
			{
				case 0:
				case 4:
					panel.AllowEdit = value;
					break;
				case 2:
					panel.AllowRowResize = value;
					break;
				case 5:
					panel.ShowTreeLines = value;
					break;
				case 10:
				case 11:
					panel.ShowDropShadow = value;
					break;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static double GetTotalSeconds(ref global::System.TimeSpan span, int key, char salt)
		{
			// Runs before the key check, so the buffer entry changes even when no seconds are
			// returned; multiplication binds before the mask.
			ConstantData.CharBuffer[425] = (char)(ConstantData.CharBuffer[425] * key & 248);
			if ((key ^ salt) - 24 == 0)
			{
				return span.TotalSeconds;
			}
			// Returned when the key and salt do not match, in place of the span's seconds.
			return 0.6759712651481721;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetBackColorSchemePart<T0>(T0 style, global::DevComponents.DotNetBar.eColorSchemePart part, char key, int salt) where T0 : global::DevComponents.DotNetBar.ElementStyle
		{
			if ((salt ^ key) - 2 == 0)
			{
				style.BackColorSchemePart = part;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetShortcut<T0>(T0 settings, global::DevComponents.DotNetBar.eShortcut shortcut, short key, short salt) where T0 : global::DevComponents.Editors.InputButtonSettings
		{
			if ((key ^ salt) - 42 == 0)
			{
				settings.Shortcut = shortcut;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static int GetHeight(ref global::System.Drawing.Size size, int key, short salt)
		{
			if ((salt ^ key) - 105 == 0)
			{
				return size.Height;
			}
			// Fallback height returned when the key and salt do not match.
			return 11;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetFilterAndDirectory<T0, T1>(T0 dialog, T1 value, int key, short salt) where T0 : global::System.Windows.Forms.FileDialog where T1 : class
		{
			// Offset 0 sets Filter and offset 1 sets InitialDirectory; value must be a string or
			// null, or the cast throws InvalidCastException.
			switch ((salt ^ key) - 55)
			{
				case 0:
					dialog.Filter = (string)(object)value;
					break;
				case 1:
					dialog.InitialDirectory = (string)(object)value;
					break;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetBackImageWrapMode<T0>(T0 area, global::System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode mode, int key, int salt) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ChartArea
		{
			if ((key ^ salt) - 10 == 0)
			{
				area.BackImageWrapMode = mode;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetCancellationToken<T0>(T0 options, global::System.Threading.CancellationToken token, short key, int salt) where T0 : global::System.Threading.Tasks.ParallelOptions
		{
			if ((key ^ salt) - 23 == 0)
			{
				options.CancellationToken = token;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string[] SplitText<T0>(T0 text, string[] separators, global::System.StringSplitOptions options, short key, int salt) where T0 : class
		{
			if ((key ^ salt) - 70 == 0)
			{
				return ((string)(object)text).Split(separators, options);
			}
			// On a mismatch the separator array is handed back unchanged instead of split results.
			return separators;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string StripHtmlText<T0>(T0 text, char separator, int key, int salt) where T0 : class
		{
			if ((key ^ salt) - 98 == 0)
			{
				return global::calneVo.Extensions.StripHTMLTags((string)(object)text, separator);
			}
			// A mismatch yields null, so callers must handle a null string.
			return null;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::System.Drawing.Color GetBackImageTransparentColor<T0>(T0 properties, int key, short salt) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
		{
			if ((key ^ salt) - 37 == 0)
			{
				return properties.BackImageTransparentColor;
			}
			// A mismatch returns default(Color), which is Color.Empty, not the point's setting.
			return default(global::System.Drawing.Color);
		}
	}
}
