using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

using DevComponents.DotNetBar;

namespace IxroLio.Resources.Forms
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed class frmMainIxroLio
	{
		private static ResourceManager ResourceMan;

		private static CultureInfo _culture;

		internal frmMainIxroLio()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (ResourceMan == null)
				{
					ResourceMan = new ResourceManager("IxroLio.Resources.Forms.frmMainIxroLio", typeof(frmMainIxroLio).Assembly);
				}
				return ResourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return _culture;
			}
			set
			{
				_culture = value;
			}
		}

		internal static System.Reflection.Assembly GetAssembly<T>(T type, int key, int salt) where T : System.Type
		{
			return type.Assembly;
		}

		internal sealed class RibbonItems
		{
			internal RibbonControl Ribbon;
			internal RibbonBar Bar;
			internal RibbonPanel Panel;
			internal ItemContainer Container;
			internal ButtonItem Button;
			internal RibbonTabItem TabItem;

			internal RibbonItems()
			{
			}
		}
	}
}
