using System.CodeDom.Compiler;
using System.Configuration;
using System.Security;

namespace jallaLix.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance;

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool EditorMultiDocument
		{
			get
			{
				return (bool)ctlDebugEasyScriptWindows.GetSetting<string, SettingsBase>(this, "EditorMultiDocument", 302, 303);
			}
			set
			{
				jallaLix.Resources.Editors.Common.SetSetting<object, SettingsBase, string>(this, "EditorMultiDocument", (object)value, 833, '\u0360');
			}
		}

		public Settings()
		{
		}

		[SecuritySafeCritical]
		static Settings()
		{
			defaultInstance = (Settings)(object)IndicatorSerialization.LookupException.SynchronizeSettings<SettingsBase>(new Settings(), 712, 752);
		}
	}
}
