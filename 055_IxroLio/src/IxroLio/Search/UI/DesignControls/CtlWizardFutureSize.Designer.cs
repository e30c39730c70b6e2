using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.SimpleDesign;
using SearchPanels;

namespace IxroLio.Search.UI.DesignControls
{
	public partial class CtlWizardFutureSize : UserControl
	{
		private IContainer components;
		private beeUI.beeTableLayoutPanel tableLayoutPanel;
		private Label labelFutureSize;
		private DevComponents.DotNetBar.PanelEx panelEx;
		private Label labelTitle;
		private DevComponents.DotNetBar.Controls.ComboBoxEx comboFutureSize;
		private SearchLeg leg;

		internal sealed class ControlGroup
		{
			internal beeUI.beeTableLayoutPanel layoutPanel;

			internal Label captionLabel;

			internal DevComponents.DotNetBar.PanelEx contentPanel;

			internal DevComponents.DotNetBar.Controls.ComboBoxEx comboBox;

			internal DevComponents.Editors.IntegerInput integerInput;

			internal DevComponents.DotNetBar.ButtonX actionButton;

			internal ControlGroup()
			{
			}
		}

		public CtlWizardFutureSize()
		{
			InitializeComponent();
			comboFutureSize.BeginUpdate();
			comboFutureSize.Items.Clear();
			comboFutureSize.Items.Add(StrategyEditorControl2.DecodeStringEntry(4, typeof(FormSimpleTemplateSelection.EventForwarder), null, 1048178547));
			comboFutureSize.Items.Add(CtlDesigner.DecodeStringTable(3L, typeof(AutoBriefPanel), 192676776, 5));
			comboFutureSize.Items.Add(TableLayoutHelper.ႨႰ(null, 1911053800, 5));
			comboFutureSize.SelectedIndex = 0;
			comboFutureSize.EndUpdate();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchLeg Leg
		{
			get
			{
				return leg;
			}
			set
			{
				leg = value;
				UpdateFromLeg();
			}
		}

		private void UpdateFromLeg()
		{
			if (leg == null)
			{
				return;
			}
			switch (leg.FutureType)
			{
			case SearchFutureType.SIZE:
				comboFutureSize.SelectedIndex = 0;
				break;
			case SearchFutureType.MINI:
				comboFutureSize.SelectedIndex = 1;
				break;
			case SearchFutureType.MICRO:
				comboFutureSize.SelectedIndex = 2;
				break;
			}
			labelTitle.Text = string.Format(StrategyPanel.LookupDecodedString(620196323, 11, 3), leg.LegIndex);
		}

		public void SetData()
		{
			if (leg == null)
			{
				return;
			}
			switch (comboFutureSize.SelectedIndex)
			{
			case 0:
				leg.FutureType = SearchFutureType.SIZE;
				break;
			case 1:
				leg.FutureType = SearchFutureType.MINI;
				break;
			case 2:
				leg.FutureType = SearchFutureType.MICRO;
				break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtlWizardFutureSize));
			tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			labelFutureSize = new Label();
			comboFutureSize = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			panelEx = new DevComponents.DotNetBar.PanelEx();
			labelTitle = new Label();
			tableLayoutPanel.SuspendLayout();
			panelEx.SuspendLayout();
			SuspendLayout();
			tableLayoutPanel.BackColor = Color.Transparent;
			resources.ApplyResources(tableLayoutPanel, SearchResultsGrid.LookupString(0, null, 231280813));
			tableLayoutPanel.Controls.Add(labelTitle, 1, 1);
			tableLayoutPanel.Controls.Add(labelFutureSize, 1, 3);
			tableLayoutPanel.Controls.Add(comboFutureSize, 2, 3);
			tableLayoutPanel.Name = SearchResultsGrid.LookupString(7, null, 231280810);
			resources.ApplyResources(labelFutureSize, SearchMainForm.ResolveString('\u0090', 6, 956786286, 13L));
			labelFutureSize.Name = SearchMainForm.ResolveString('Ò', 2, 956786282, 2L);
			comboFutureSize.DisplayMember = StrategyPanel.LookupDecodedString(620195989, 1, 8);
			resources.ApplyResources(comboFutureSize, TableLayoutHelper.ႨႰ(null, 1911053959, 6));
			comboFutureSize.DrawMode = DrawMode.OwnerDrawFixed;
			comboFutureSize.DropDownStyle = ComboBoxStyle.DropDownList;
			comboFutureSize.FormattingEnabled = true;
			comboFutureSize.Name = TableLayoutHelper.ႨႰ(null, 1911053953, 0);
			comboFutureSize.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			panelEx.CanvasColor = Color.Empty;
			panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			panelEx.Controls.Add(tableLayoutPanel);
			panelEx.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panelEx, StrategyEditorControl2.DecodeStringEntry(6, typeof(CtlDesigner.DesignerKey), null, 1048178397));
			panelEx.Name = StrategyEditorControl2.DecodeStringEntry(2, typeof(CtlSimpleResultsList.ResultColumn), null, 1048178393);
			panelEx.Style.Alignment = StringAlignment.Center;
			panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			panelEx.Style.GradientAngle = 90;
			resources.ApplyResources(labelTitle, SearchMainForm.ResolveString('@', 6, 956786418, 3L));
			tableLayoutPanel.SetColumnSpan(labelTitle, 2);
			labelTitle.Name = SearchMainForm.ResolveString(')', 5, 956786417, 5L);
			resources.ApplyResources(this, StrategyEditorControl2.DecodeStringEntry(3, typeof(CtlUnderlyingList.ColumnId), null, 1048178292));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(panelEx);
			DoubleBuffered = true;
			base.Name = CtlDesigner.DecodeStringTable(4L, typeof(SearchResultsView.AddFilterClosure), 192676774, 0);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			panelEx.ResumeLayout(false);
			ResumeLayout(false);
		}

		static CtlWizardFutureSize()
		{
			ExpiryOptionsPanel.HookResourceResolve();
		}

		internal static void SetDisplayPosition<T0>(T0 settings, int position, char key1, char key2) where T0 : DevComponents.Editors.InputButtonSettings
		{
			settings.DisplayPosition = position;
		}

		internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 control, short key1, char key2) where T0 : DevComponents.Editors.VisualControlBase
		{
			return control.ButtonCustom2;
		}

		internal static galdaLio.Options.OptionMoneyness GetMoneyness<T0>(T0 range, short key1, short key2) where T0 : SearchOptionMoneynessRange
		{
			return range.Moneyness;
		}

		internal static void SetMoneynessFilter<T0, T1>(T1 searchLeg, T0 moneyness, char key1, char key2) where T0 : SearchOptionMoneynessCompare where T1 : SearchLeg
		{
			searchLeg.OptionMoneynessFilter = moneyness;
		}

		internal static MouseButtons GetMouseButton<T0>(T0 e, char key1, int key2) where T0 : MouseEventArgs
		{
			return e.Button;
		}

		internal static double ToDouble<T0>(T0 value, char key1, char key2)
		{
			return calneVo.Extensions.ConvertToDouble(value);
		}

		internal static string GetSuggestedFileName<T0>(T0 info, int key1, char key2) where T0 : SearchResultStrategyInfo
		{
			return info.GetSuggestedDestinationFileName();
		}

		internal static char GetCharAt<T0>(T0 text, int index, short key1, int key2) where T0 : class
		{
			return ((string)(object)text)[index];
		}

		internal static void SetMinValue<T0>(T0 input, int value, short key1, int key2) where T0 : DevComponents.Editors.IntegerInput
		{
			input.MinValue = value;
		}

		internal static void ApplyAdminParameters<T0>(T0 parameters, bool value, int key1, int key2) where T0 : SearchStrategyAdminParameters
		{
			switch ((key1 ^ key2) - 13)
			{
			case 0:
				parameters.GroupByUnderlying = value;
				break;
			case 1:
				parameters.IgnoreSessions = value;
				break;
			}
		}

		internal static void SetDefaultExt<T0, T1>(T0 dialog, T1 extension, int key1, short key2) where T0 : FileDialog where T1 : class
		{
			dialog.DefaultExt = (string)(object)extension;
		}

		internal static string GetFormat<T0>(T0 marker, char key1, char key2) where T0 : beeUI.HorizontalValueMarker
		{
			return marker.Format;
		}

		internal static void SetMarkerSize<T0>(T0 properties, int size, short key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
		{
			properties.MarkerSize = size;
		}

		internal static bool IsSimpleExchange<T0>(T0 selection, char key1, char key2) where T0 : DataFeed.SymbolSelection
		{
			return selection.IsSimpleCurrencyExchange;
		}

		internal static long GetLongValue<T0>(T0 value, char key1, char key2) where T0 : calneVo.ThreadSafeLong
		{
			return value.Value;
		}

		internal static void SuspendDockSite<T0>(T0 site, char key1, char key2) where T0 : DevComponents.DotNetBar.DockSite
		{
			site.SuspendLayout();
		}

		internal static void ApplyDockSettings<T0>(T0 bar, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.Bar
		{
			switch ((key1 ^ key2) - 109)
			{
			case 0:
				bar.CanDockBottom = value;
				break;
			case 1:
				bar.CanDockDocument = value;
				break;
			}
		}

		internal static void SetDialogResult<T0>(T0 button, DialogResult result, int key1, short key2) where T0 : DevComponents.DotNetBar.ButtonX
		{
			button.DialogResult = result;
		}

		internal static DevComponents.DotNetBar.Rendering.SuperTabColorTable GetTabStripColorTable<T0>(T0 tabControl, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabControl
		{
			return tabControl.TabStripColor;
		}

		internal static DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable GetBackgroundGradient<T0>(T0 colorTable, char key1, int key2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
		{
			return colorTable.Background;
		}

		internal static SearchMasterStrategy LoadMasterStrategy<T0>(T0 fileName, bool flag, ref Exception error, int key1, short key2) where T0 : class
		{
			return SearchMasterStrategy.LoadFromFile((string)(object)fileName, flag, out error);
		}

		internal static bool IsControlEnabled<T0>(T0 control, short key1, int key2) where T0 : Control
		{
			return control.Enabled;
		}
	}
}
