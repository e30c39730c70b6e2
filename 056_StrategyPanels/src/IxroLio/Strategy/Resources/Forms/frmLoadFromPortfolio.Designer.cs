namespace IxroLio.Strategy.Resources.Forms {
	using System;
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class frmLoadFromPortfolio {
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal frmLoadFromPortfolio()
        {
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
        {
			get {
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio", global::IxroLio.Strategy.Classes.ImportPosition.GetAssembly<global::System.Type>(typeof(frmLoadFromPortfolio), 773, 894));
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(
				global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
        {
			get {
				return resourceCulture;
			}

			set {
				resourceCulture = value;
			}
		}

        internal static global::System.Drawing.Bitmap GetLocalizedBitmap() => (global::System.Drawing.Bitmap)ResourceManager.GetObject(global::StrategyPanels.PriceFilterDialog.DecodeString(null, 652987699, 4, 11), resourceCulture);
        internal static string GetLocalizedString() => ResourceManager.GetString(global::StrategyPanels.StrategySettingsForm.DecodeString(12, 2, 274859913), resourceCulture);
        internal static string GetLocalizedCaption() => ResourceManager.GetString(global::StrategyPanels.StrategySettingsPanel.DecodeString(1232473895, 8, typeof(global::IxroLio.Strategy.Controls.ctlStrategy.SettingsSubmitState), null), resourceCulture);

        internal static global::System.Drawing.Bitmap GetLocalizedImage() => (global::System.Drawing.Bitmap)ResourceManager.GetObject(global::IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735193, 11L, 12, 3), resourceCulture);

        [global::System.Security.SecuritySafeCriticalAttribute()]
		static frmLoadFromPortfolio()
		{
			global::IxroLio.Strategy.Properties.Resources.InitializeResources();
		}

		[global::System.Security.SecuritySafeCritical]
		internal static bool IsSymbolSelectionChanged<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : global::DataFeed.SymbolSelection where T1 : global::DataFeed.SymbolSelection
        {
			return (global::DataFeed.SymbolSelection)first != (global::DataFeed.SymbolSelection)second;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static string JoinStrings<T0, T1>(T1 first, T0 second, char key1, char key2) where T0 : class where T1 : class
		{
			return string.Concat((string)(object)first, (string)(object)second);
		}

        [global::System.Security.SecuritySafeCriticalAttribute()]
		internal static int GetDecimalDigitCount(double value, short key1, short key2)
        {
			switch ((key2 ^ key1) - 9)
			{
			case 0:
				return global::System.Math.Sign(value);
			case 1:
				return global::calneVo.Extensions.GetDecimalDigits(value);
			default:
				return 9;
			}
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetRequestTag<T0, T1>(T1 form, T0 tag, short key1, char key2) where T1 : global::DataFeed.FrmBaseDOM
        {
			form.RequestTag = tag;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::DevComponents.DotNetBar.SuperGrid.GridPanel GetPrimaryGridPanel<T0>(T0 grid, char key1, int key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
			return grid.PrimaryGrid;
		}

        [global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetCellValue<T0, T1>(T1 cell, T0 value, short key1, char key2) where T1 : global::DevComponents.DotNetBar.SuperGrid.GridCell
        {
			cell.Value = value;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::System.Windows.Forms.DialogResult ShowFormDialog<T0>(T0 form, int key1, char key2) where T0 : global::System.Windows.Forms.Form
        {
			return form.ShowDialog();
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetAxisTitleColor<T0>(T0 axis, global::System.Drawing.Color color, short key1, short key2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Axis
        {
			axis.TitleForeColor = color;
		}

        [global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::System.Reflection.Assembly GetRequestingAssembly<T0>(T0 args, int key1, short key2) where T0 : global::System.ResolveEventArgs
        {
			return args.RequestingAssembly;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetSelectedExpiry<T0, T1>(T0 chain, T1 expiry, int key1, short key2) where T0 : global::IxroLio.Chain.Controls.ctlChain where T1 : global::DataFeed.OptionChainTradingClassExpirySelection
        {
			chain.SelectedExpiry = expiry;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static int GetSizeWidth(ref global::System.Drawing.Size size, int key1, char key2)
        {
			return size.Width;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void RefreshLayout<T0>(T0 control, short key1, int key2) where T0 : global::IxroLio.Strategy.UI.CtlStrategyDataCompound
        {
			control.NotifyLayoutChanged();
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::DevComponents.DotNetBar.ColorEx GetBackColor1<T0>(T0 style, int key1, int key2) where T0 : global::DevComponents.DotNetBar.ItemStyle
        {
			return style.BackColor1;
		}

        [global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void ApplySplitterColorScheme<T0>(T0 splitter, global::DevComponents.DotNetBar.eColorSchemePart part, int key1, char key2) where T0 : global::DevComponents.DotNetBar.ExpandableSplitter
        {
			switch ((key2 ^ key1) - 99)
			{
			case 0:
				splitter.HotBackColor2SchemePart = part;
				break;
			case 1:
				splitter.HotGripLightColorSchemePart = part;
				break;
			}
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::galdaLio.Analysis.OptionEvaluatorInput GetEvaluatorInput<T0>(T0 evaluator, int key1, char key2) where T0 : global::IxroLio.Tools.ctlStrategyEvaluatorCompound
        {
			switch ((key2 ^ key1) - 105)
			{
			case 0:
				return (global::galdaLio.Analysis.OptionEvaluatorInput)evaluator.SimpleGrid_ColumnsInput;
			case 1:
				return (global::galdaLio.Analysis.OptionEvaluatorInput)evaluator.GridForeignRiskFreeRateInput;
			default:
				return null;
			}
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void CloseExtendedChain<T0>(T0 form, short key1, short key2) where T0 : global::IxroLio.Chain.Forms.FrmExtendedChain
        {
			form.Close();
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void ApplyEvaluatorSettings<T0, T1>(T1 evaluator, T0 settings, short key1, short key2) where T0 : global::IxroLio.Tools.StrategyEvaluatorSettings where T1 : global::IxroLio.Tools.ctlStrategyEvaluatorCompound
        {
			evaluator.SetSettings(settings);
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void AddOptionChainDownloadHandler<T0>(T0 underlying, global::galdaLio.Underlyings.Underlying.OnChainDownloadCompleteDelegate handler, short key1, char key2) where T0 : global::galdaLio.Underlyings.Underlying
        {
			underlying.OnOptionChainDownloadCompleteAddHandler(handler);
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetBarrierKnockInOut<T0>(T0 option, global::elbeRen.BarrierKnockInOutEnum value, char key1, char key2) where T0 : global::galdaLio.Options.Option
        {
			option.BarrierKIO = value;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void ResetVolatilityView<T0>(T0 view, short key1, int key2) where T0 : global::IxroLio.Volatility.Controls.ctlVolatility
        {
			switch ((key1 ^ key2) - 57)
			{
			case 0:
				view.SkewByStrikeStopRealTime3();
				break;
			case 1:
				view.MarkRealtime1();
				break;
			case 2:
				view.ResetSkewness1();
				break;
			}
		}

        [global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetSuperTabItem<T0, T1>(T0 panel, T1 item, char key1, int key2) where T0 : global::DevComponents.DotNetBar.SuperTabControlPanel where T1 : global::DevComponents.DotNetBar.SuperTabItem
        {
			panel.TabItem = item;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::DevComponents.DotNetBar.ColorEx GetBackColor2<T0>(T0 style, char key1, int key2) where T0 : global::DevComponents.DotNetBar.ItemStyle
        {
			return style.BackColor2;
		}

        [global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetDisplayMember<T0, T1>(T1 list, T0 member, char key1, char key2) where T0 : class where T1 : global::System.Windows.Forms.ListControl
        {
			list.DisplayMember = (string)(object)member;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetButtonDialogResult<T0>(T0 button, global::System.Windows.Forms.DialogResult result, short key1, short key2) where T0 : global::DevComponents.DotNetBar.ButtonX
        {
			button.DialogResult = result;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::galdaLio.Strategies.StrategyContext GetStrategyContext<T0>(T0 security, char key1, short key2) where T0 : global::galdaLio.Security
        {
			return (global::galdaLio.Strategies.StrategyContext)security.Strategy;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetAllowSelection<T0>(T0 element, bool value, char key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridElement
        {
			element.AllowSelection = value;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::System.DateTime GetDateTimeValue<T0>(T0 input, short key1, int key2) where T0 : global::DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
			return input.Value;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetElementBorderWidths<T0>(T0 style, int width, char key1, int key2) where T0 : global::DevComponents.DotNetBar.ElementStyle
        {
			switch ((key1 ^ key2) - 108)
			{
			case 0:
				style.BorderTopWidth = width;
				break;
			case 1:
				style.BorderBottomWidth = width;
				break;
			}
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetTableRowCount<T0>(T0 table, int rowCount, int key1, int key2) where T0 : global::System.Windows.Forms.TableLayoutPanel
        {
			table.RowCount = rowCount;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static global::DevComponents.DotNetBar.ElementStyle GetTextBoxBorderStyle<T0>(T0 textBox, int key1, int key2) where T0 : global::DevComponents.DotNetBar.Controls.TextBoxX
        {
			return textBox.Border as global::DevComponents.DotNetBar.ElementStyle;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetInitialExposure<T0, T1>(T0 context, T1 exposure, int key1, char key2) where T0 : global::galdaLio.Strategies.StrategyContext where T1 : global::calneVo.Spline
        {
			context.InitialExposure = exposure;
		}

		[global::System.Security.SecuritySafeCriticalAttribute()]
		internal static void SetCellAlignment<T0>(T0 style, global::DevComponents.DotNetBar.SuperGrid.Style.Alignment alignment, char key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
        {
			style.Alignment = alignment;
		}

		internal sealed class FormControls
        {
			internal global::IxroLio.Strategy.Controls.Views.ctlPayoff PayoffView;

			internal global::IxroLio.Chain.Controls.ctlComparison ComparisonView;

			internal global::IxroLio.Hedging.Views.ctlViewHedging HedgingView;

			internal global::IxroLio.Workflow.Designer.ctlWorkflowList WorkflowList;

			internal global::IxroLio.Tools.ctlMontecarlo MonteCarloView;

			internal global::IxroLio.Volatility.Controls.VolatilityViewSettings VolatilitySettings;

			internal global::IxroLio.Tools.StrategyEvaluatorSettings EvaluatorSettings;

			internal bool IsInitialized;

			internal bool IsClosing;

            internal global::IxroLio.Strategy.Forms.Basket.frmPendingOrdersWarning ParentHost;

            internal global::IxroLio.Strategy.Forms.Basket.frmFullAutoOrderNotification OrderNotificationForm;

			internal global::IxroLio.StrategyEvolution.frmStrategyEvolution StrategyEvolutionForm;

			internal global::System.Collections.Generic.List<byte> ByteBuffer;

			internal global::calneVo.ThreadSafeBool DownloadActive;

			internal global::calneVo.ThreadSafeBool IsRefreshing;

			internal global::calneVo.ThreadSafeBool IsUpdating;

			internal global::System.EventHandler ChangeHandler;

			internal global::System.EventHandler<global::IxroLio.Workflow.Designer.PaletteItem> PaletteItemHandler;

			internal global::System.EventHandler ClickHandler;

			internal global::System.EventHandler LoadHandler;

			internal global::DevComponents.DotNetBar.ButtonItem ActionButton;

			internal global::DevComponents.DotNetBar.SuperTabControl MainTabControl;

			internal global::DevComponents.DotNetBar.SuperTabControlPanel MainTabPanel;

			internal global::DevComponents.DotNetBar.SuperTabItem FirstTab;

			internal global::DevComponents.DotNetBar.SuperTabItem SecondTab;

			internal global::DevComponents.DotNetBar.SuperTabItem ThirdTab;

			internal global::DevComponents.DotNetBar.SuperTabItem FourthTab;

			internal global::System.Windows.Forms.Panel ContentPanel;

			internal global::DevComponents.DotNetBar.SuperTabControlPanel AuxiliaryTabPanel;

			internal global::DevComponents.DotNetBar.SuperTabItem ExtraTab;

			internal global::DevComponents.DotNetBar.SuperTabItem ExtraTwoTab;

			internal global::DevComponents.DotNetBar.PanelEx HeaderPanel;

			internal global::DevComponents.DotNetBar.PanelEx FooterPanel;

			internal global::DevComponents.DotNetBar.PanelEx LeftPanel;

			internal global::DevComponents.DotNetBar.PanelEx RightPanel;

			internal global::DevComponents.DotNetBar.PanelEx BottomPanel;

			internal global::DevComponents.DotNetBar.SuperTabControlPanel DetailTabPanel;

			internal global::DevComponents.DotNetBar.PanelEx SummaryPanel;

			internal global::DevComponents.DotNetBar.SuperTabItem SummaryTab;

			internal FormControls()
			{
			}
		}
	}
}
