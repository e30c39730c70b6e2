using App.GridEditing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolManager2.Resources.Forms
{
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed class BrokersPanel
	{
		private static global::System.Resources.ResourceManager _resourceMan;

		private static global::System.Globalization.CultureInfo _resourceCulture;

		static BrokersPanel()
		{
			FuturesSymbolDialog.RegisterResourceResolver();
		}

		internal BrokersPanel()
		{
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(_resourceMan, null))
				{
					global::System.Resources.ResourceManager resourceMan = (_resourceMan = new global::System.Resources.ResourceManager("SymbolManager2.Resources.Forms.BrokersPanel", typeof(BrokersPanel).Assembly));
				}
				return _resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return _resourceCulture;
			}
			set
			{
				_resourceCulture = value;
			}
		}

		internal static string LookupString()
		{
			return ResourceManager.GetString(FormWizardCommissioni.DecodeString(235219030, '\u0096', 2), _resourceCulture);
		}

		internal static string LookupLabel()
		{
			return ResourceManager.GetString(DataManagerExt.ResolveText(4, 13, null, 62028938), _resourceCulture);
		}

		internal static string LookupCaption()
		{
			return ResourceManager.GetString(ComboBoxHelpers.GetCachedString('%', 4, 1185775542, null), _resourceCulture);
		}

		internal static string LookupMessage()
		{
			return ResourceManager.GetString(BrokerCostsWizardForm.DecodeString(1329795152, '©', 7), _resourceCulture);
		}

		internal static ColorEx GetBorderColor<T0>(T0 style, char key, short seed) where T0 : ItemStyle
		{
			return style.BorderColor;
		}

		internal static void SetRowText<T0, T1>(T1 row, T0 text, short seed, int key) where T0 : class where T1 : GridTextRow
		{
			row.Text = (string)(object)text;
		}

		internal static SuperGridControl GetSuperGrid<T0>(T0 element, short seed, char key) where T0 : GridElement
		{
			return element.SuperGrid;
		}

		internal static ElementStyle GetHeaderStyle<T0>(T0 wizard, char key, char seed) where T0 : Wizard
		{
			return wizard.HeaderStyle;
		}

		internal static void SetCanvasColor<T0>(T0 panel, global::System.Drawing.Color color, char key, char seed) where T0 : PanelControl
		{
			panel.CanvasColor = color;
		}

		internal static object GetSetting<T0, T1>(T0 settings, T1 name, char key, char seed) where T0 : global::System.Configuration.SettingsBase where T1 : class
		{
			return settings[(string)(object)name];
		}
	}
}
