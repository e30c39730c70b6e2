using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace jallaLix.Resources.Editors
{
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed class frmEditor
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal frmEditor()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new ResourceManager("jallaLix.Resources.Editors.frmEditor", typeof(frmEditor).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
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

		internal static string GetFormTitle() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "cmdAutoAssembly.Text", resourceCulture, '\u032F', 791);

		internal static string GetStatusLabel() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "tv.Columns.equal_to.Text", resourceCulture, '1', 9);

		internal static string GetSaveDialogTitle() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "tv.Columns.select_element.Text", resourceCulture, '\u009C', 164);

		internal static string GetOpenDialogTitle() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "tv.Columns.column_12.Text", resourceCulture, 'e', 93);

		internal static string GetErrorMessage() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "SwitchChartPanelToolStripMenuItem.Text", resourceCulture, '\u02B8', 640);

		internal static string GetPromptText() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "tv.Columns.description_14.Text", resourceCulture, '\u01A8', 400);

		internal static string GetButtonCaption() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "tv.Columns.column_broker.Text", resourceCulture, '\u0339', 769);

		internal static string GetFooterText() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "cmdDoIt.Text", resourceCulture, '\u0214', 556);

		internal static string GetLabelText() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "lAvailFunctions.Text", resourceCulture, '\u0105', 317);

		internal static string GetHeaderText() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "TabPageScriptParameters.Text", resourceCulture, '\u0356', 878);

		internal static string GetWarningMessage() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "tv.Columns.product_in.Text", resourceCulture, 'M', 117);

		internal static string GetTooltipText() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "tvSymbol.Columns.select_element.Text", resourceCulture, '\u01F7', 463);

		internal static string GetMenuItemText() => IndicatorSerialization.ScriptArgumentParser.LoadResourceString(ResourceManager, "cmdDebugSteping.Text", resourceCulture, '\u02C8', 752);
	}
}
