using System.Globalization;
using System.Resources;

namespace brameDor.Resources.Forms
{
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	internal sealed partial class frmAbout
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal frmAbout()
		{
		}

		static frmAbout()
		{
			frmDataLogin.HookResourceResolve();
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static ResourceManager LocalizationManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("brameDor.Resources.Forms.frmAbout", typeof(frmAbout).Assembly);
				}
				return resourceMan;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string GetLocalizedText()
		{
			return LocalizationManager.GetString(brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(11, null, 2, 1391151836), resourceCulture);
		}

		internal static string GetLocalizedNote()
		{
			return LocalizationManager.GetString(global::App.Ribbon.ThemeSelectorControl.ResolveText('ì', 1, 387665442, 7), resourceCulture);
		}

		internal static string GetLocalizedHeading()
		{
			return LocalizationManager.GetString(global::App.Ribbon.DataFeedGridForm.DecryptString(10, 470646632, 2, '±'), resourceCulture);
		}

		internal static string GetLocalizedDescription()
		{
			return LocalizationManager.GetString(frmUIPreview.DecodeString(19, 13, 7, 1081817606), resourceCulture);
		}

		internal static string GetLocalizedFooter()
		{
			return LocalizationManager.GetString(global::App.Ribbon.SplashForm.DecodeString(15L, ')', 7, 727892902), resourceCulture);
		}

		/// <summary>
		/// String decoders and resource texts callers name in this class; their table is not in
		/// the source, so they return no text.
		/// </summary>
		internal static string ResolveCharPairText(char key, char key2)
		{
		    return string.Empty;
		}
	}
}
