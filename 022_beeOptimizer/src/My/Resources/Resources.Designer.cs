namespace beeOptimizer.My.Resources
{

	/// <summary>
	///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
	/// </summary>
	// Этот класс создан автоматически с помощью StronglyTypedResourceBuilder
	// класс с помощью таких средств, как ResGen или Visual Studio.
	// Чтобы добавить или удалить член, измените файл ResX и снова запустите ResGen
	// с параметром /str или перестройте свой проект VS.
	[global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute, global::Microsoft.VisualBasic.HideModuleNameAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static char[] KeyTable;

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (beeOptimizerBruteForce.ႰႠႤႨ.ႷႭ<object, object>(resourceMan, null, 878, 809))
				{
					resourceMan = new global::System.Resources.ResourceManager(ResultAnalyzer.ႰႠႥႨ.Ⴄ(1920191016, 4, typeof(SingletonImagesManager)), beeOptimizerBruteForce.ႰႠႤႼ.GetAssembly<global::System.Type>(typeof(Resources), 623, 638));
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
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
	}
	/// <summary>
	///   Класс ресурсов со строгой типизацией для поиска локализованных строк и т.д.
	/// </summary>
	// Этот класс создан автоматически с помощью StronglyTypedResourceBuilder
	// класс с помощью таких средств, как ResGen или Visual Studio.
	// Чтобы добавить или удалить член, измените файл ResX и снова запустите ResGen
	// с параметром /str или перестройте свой проект VS.
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class FormResultAnalyzer
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal FormResultAnalyzer()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (beeOptimizerBruteForce.ႰႠႤႨ.ႷႭ<object, object>(resourceMan, null, 233, 174))
				{
					resourceMan = new global::System.Resources.ResourceManager(beeOptimizerBruteForce.ႰႠႤႤ.Ⴜ(121462546, null, 6), beeOptimizerBruteForce.ႰႠႤႼ.GetAssembly<global::System.Type>(typeof(FormResultAnalyzer), 965, 980));
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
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

		[global::System.Security.SecuritySafeCritical]
		static FormResultAnalyzer()
		{
			beeOptimizerBruteForce.ႰႠႤႨ.Ⴅ();
		}

		[global::System.Security.SecuritySafeCritical]
		internal static byte GetColorComponent(ref global::System.Drawing.Color color, short key1, char key2)
		{
			if ((key2 ^ key1) - 41 == 1)
			{
				return color.B;
			}
			return color.R;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string Concat<T0, T1, T2>(T1 first, T2 second, T0 third, short key1, short key2) where T0 : class where T1 : class where T2 : class
		{
			return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::System.Windows.Forms.ToolStripItemCollection GetItems<T0>(T0 toolStrip, short key1, char key2) where T0 : global::System.Windows.Forms.ToolStrip
		{
			return toolStrip.Items;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string GetString<T0, T1>(T0 manager, T1 name, int key1, short key2) where T0 : global::System.Resources.ResourceManager where T1 : class
		{
			return manager.GetString((string)(object)name);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static bool IsNullOrEmpty<T0>(T0 value, short key1, int key2) where T0 : class
		{
			return string.IsNullOrEmpty((string)(object)value);
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetBackgroundFillStyle<T0, T1>(T1 panel, T0 fillStyle, short key1, char key2) where T0 : global::Nevron.GraphicsCore.NFillStyle where T1 : global::Nevron.Chart.NContentPanel
		{
			((global::Nevron.Chart.NContentPanel)panel).BackgroundFillStyle = (global::Nevron.GraphicsCore.NFillStyle)fillStyle;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void BeginUpdate<T0>(T0 grid, short key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl
		{
			grid.BeginUpdate();
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetMarkerStyle<T0>(T0 point, global::System.Windows.Forms.DataVisualization.Charting.MarkerStyle style, int key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
		{
			point.MarkerStyle = style;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetPerspective<T0>(T0 style, int perspective, short key1, char key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ChartArea3DStyle
		{
			style.Perspective = perspective;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetMaximum<T0>(T0 axis, double maximum, int key1, short key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis
		{
			axis.Maximum = maximum;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static bool IsChecked<T0>(T0 button, char key1, int key2) where T0 : global::DevComponents.DotNetBar.ButtonItem
		{
			return ((global::DevComponents.DotNetBar.ButtonItem)button).Checked;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetRenderParams<T0>(T0 cell, object[] renderParams, int key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridCell
		{
			((global::DevComponents.DotNetBar.SuperGrid.GridCell)cell).RenderParams = renderParams;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetValue<T0>(T0 pointer, double value, int key1, char key2) where T0 : global::DevComponents.Instrumentation.GaugePointer
		{
			((global::DevComponents.Instrumentation.GaugePointer)pointer).Value = value;
		}
	}
}
