namespace SymbolManager2.Resources.Forms
{

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed class FuturesPanel
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		internal FuturesPanel()
		{
		}

		[System.Security.SecuritySafeCritical]
		static FuturesPanel()
		{
			App.GridEditing.FuturesSymbolDialog.RegisterResourceResolver();
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("SymbolManager2.Resources.Forms.FuturesPanel", FormCurrencies.GetTypeAssembly<System.Type>(typeof(FuturesPanel), 'Ϳ', 825));
				}
				return resourceMan;
			}
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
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

		[System.Runtime.CompilerServices.SpecialName]
		internal static string GetTitleText()
		{
			return App.GridEditing.ControlStateHelper.GetLocalizedString<System.Globalization.CultureInfo, System.Resources.ResourceManager, string>(ResourceManager, DataManagerExt.ResolveText(8, 1, (System.Reflection.Assembly)null, 62029812), FuturesPanel.resourceCulture, '\u009a', '¤');
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal static string GetMessageText()
		{
			return App.GridEditing.ControlStateHelper.GetLocalizedString<System.Globalization.CultureInfo, System.Resources.ResourceManager, string>(ResourceManager, App.GridEditing.ComboBoxHelpers.GetCachedString((char)175, 8, 1185773667, (string)null), FuturesPanel.resourceCulture, '\u0090', '®');
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal static string GetLabelText()
		{
			return App.GridEditing.ControlStateHelper.GetLocalizedString<System.Globalization.CultureInfo, System.Resources.ResourceManager, string>(ResourceManager, FormWizardCommissioni.DecodeString(235219287, '\u008A', 2), FuturesPanel.resourceCulture, 'ʩ', 'ʗ');
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatExceptionMessage<T>(T exception, int detail, short key1, int key2) where T : System.Exception
		{
			return calneVo.Extensions.ExtendedMessage(exception, detail);
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetColorLuminance(System.Drawing.Color color, char key1, int key2)
		{
			return calneVo.Extensions.Luminance(color);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetProgressValue<T>(T progressBar, int value, short key1, char key2) where T : DevComponents.DotNetBar.Controls.ProgressBarX
		{
			progressBar.Value = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetEditCancel<T>(T args, bool cancel, char key1, short key2) where T : DevComponents.DotNetBar.SuperGrid.GridFilterBeginEditEventArgs
		{
			args.Cancel = cancel;
		}

		[System.Security.SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridRow GetVirtualRow<T>(T args, short key1, char key2) where T : DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs
		{
			return args.GridRow;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetItemVisible<T>(T item, bool visible, int key1, short key2) where T : System.Windows.Forms.ToolStripItem
		{
			item.Visible = visible;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Drawing.Rectangle GetScreenWorkingArea(System.Drawing.Point point, short key1, int key2)
		{
			return System.Windows.Forms.Screen.GetWorkingArea(point);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBottomBorder<T>(T border, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, int key1, int key2) where T : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
		{
			border.Bottom = pattern;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRightBorder<T>(T border, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, char key1, char key2) where T : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
		{
			border.Right = pattern;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBorderPattern<T, J>(T style, J pattern, int key1, int key2) where T : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle where J : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
		{
			style.BorderPattern = pattern;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRightThickness<T>(T thickness, int value, char key1, char key2) where T : DevComponents.DotNetBar.SuperGrid.Style.Thickness
		{
			thickness.Right = value;
		}

		internal sealed class ControlSet
		{
			internal int Level;
			internal bool IsExpanded;
			internal beeUI.beeTableLayoutPanel LayoutPanel;
			internal System.Windows.Forms.Label TitleLabel;
			internal DevComponents.DotNetBar.ButtonX ActionButton;
			internal DevComponents.DotNetBar.PanelEx HeaderPanel;
			internal beeUI.beeSuperGrid DataGrid;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn NameColumn;
			internal DevComponents.DotNetBar.PanelEx FooterPanel;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn ValueColumn;
			internal System.Windows.Forms.Label StatusLabel;
			internal beeUI.beeDoubleInput AmountInput;
			internal DevComponents.DotNetBar.ButtonItem ConfirmItem;
			internal DevComponents.DotNetBar.ButtonItem CancelItem;

			internal ControlSet()
			{
			}
		}
	}
}
