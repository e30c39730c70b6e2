/*
 * Provides a Windows Forms control that edits three numeric values of an option. The constructor
 * builds the controls, then LoadValues fills the three inputs from the option, and ApplyValues
 * writes them back when called. The override check box decides which of the first two inputs
 * ApplyValues writes. Through its change handler, the check box also enables or disables all three
 * inputs.
 */
using System;
using System.Windows.Forms;
using galdaLio.Options;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using App.MarketSessions;

namespace App.OptionStrategyEditors
{
	internal sealed partial class StrategyEditorControl : UserControl
	{
		private Option option;

		private StrategyContext strategyContext;

		private bool isModified;

		private CheckBoxX overrideCheckBox;

		private PanelEx backgroundPanel;

		/// <summary>
		/// Created when the field is initialized, so InitializeComponent can assign its controls;
		/// it also holds the Components container that Dispose releases.
		/// </summary>
		private IxroLio.UI.Controls.CtlDailyRealizedGeneric.InputFieldControls inputs = new IxroLio.UI.Controls.CtlDailyRealizedGeneric.InputFieldControls();

		public StrategyEditorControl(ref Option d, ref StrategyContext e)
		{
			// InitializeComponent must run first, because LoadValues writes into the inputs it
			// creates.
			InitializeComponent();
			strategyContext = e;
			option = d;
			LoadValues();
		}

		public bool IsModified
		{
			get { return isModified; }
			private set { isModified = value; }
		}

		protected override void Dispose(bool d)
		{
            if (d)
            {
                // Nulling the container after disposing it keeps a repeated Dispose call from
                // disposing it twice.
                if (inputs.Components != null)
                {
                    inputs.Components.Dispose();
                    inputs.Components = null;
                }
                option = null;
                strategyContext = null;
            }
			base.Dispose(d);
		}

		private void LoadValues()
		{
			// If either reference is null, the inputs keep their designer defaults; apart from
			// this check the context is not used here.
			if (option != null && strategyContext != null)
			{
				UnderlyingSettingsPanel.SetInputValue<DoubleInput>(inputs.FirstInput, IxroLio.UI.Resources.CtlFuturesTermStructure.GetPriceValue<galdaLio.Security>(option, 58, 5), 576, 'Ɏ');
				UnderlyingSettingsPanel.SetInputValue<DoubleInput>(inputs.SecondInput, IxroLio.UI.Resources.CtlFuturesTermStructure.GetPriceValue<galdaLio.Security>(option, 545, 609), 53, ';');
				UnderlyingSettingsPanel.SetInputValue<DoubleInput>(inputs.ThirdInput, IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal.GetSecurityValue<galdaLio.Security>(option, 749, 'ʛ'), 641, 'ʏ');
				inputs.FirstInput.SetDisplayFormat();
				inputs.SecondInput.SetDisplayFormat();
				inputs.ThirdInput.SetDisplayFormat();
			}
		}

		public void ApplyValues()
		{
			if (option == null)
			{
				return;
			}
			try
			{
				// The flag is cleared before any write, so it reads false even when a later step
				// throws.
				IsModified = false;
				// When checked, the first input's value is written, otherwise the second's; the
				// third input goes to Last in both cases.
				if (UnderlyingEditor.GetCheckedState<CheckBoxX>(overrideCheckBox, 923, 'ϧ'))
				{
					UnderlyingEditor.ApplySecurityRates<galdaLio.Security>(option, DividendsEditor.GetInputValue<DoubleInput>(inputs.FirstInput, 366, 'ź'), 520, 'Ⱦ');
				}
				else
				{
					IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႤႼ<galdaLio.Security>(option, DividendsEditor.GetInputValue<DoubleInput>(inputs.SecondInput, 398, 'ƚ'), 664, '˦');
				}
				((galdaLio.Security)option).Last = ((DoubleInput)inputs.ThirdInput).Value;
			}
			catch (Exception dt)
			{
				Exception exception = dt;
				// Errors are logged and swallowed, so writes made before the failure stay on the
				// option.
				zalneBex.Logger.Iceberg.Error(exception);
			}
		}

		/// <summary>
		/// Runs on each change of the override check box and re-reads its state for each input, so
		/// all three follow the box's current value.
		/// </summary>
		private void OnOverrideCheckedChanged(object d, EventArgs e)
		{
			IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.SetEnabled<Control>(inputs.FirstInput, UnderlyingEditor.GetCheckedState<CheckBoxX>(overrideCheckBox, 968, 'δ'), '͵', 'ͩ');
			IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.SetEnabled<Control>(inputs.SecondInput, UnderlyingEditor.GetCheckedState<CheckBoxX>(overrideCheckBox, 312, 'ń'), 'Ϟ', 'ς');
			inputs.ThirdInput.Enabled = overrideCheckBox.Checked;
		}

		/// <summary>
		/// Creates the controls and calls BeginInit first, then adds the labels at cell pairs (0,2)
		/// to (0,4), the check box at (1,1) and the inputs at (1,2) to (1,4). EndInit and
		/// ResumeLayout finish the setup.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyEditorControl));
            this.inputs.InputTable = new beeUI.beeTableLayoutPanel();
            this.inputs.TitleLabel = new System.Windows.Forms.Label();
            this.inputs.DateLabel = new System.Windows.Forms.Label();
            this.inputs.ValueLabel = new System.Windows.Forms.Label();
            this.overrideCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.inputs.FirstInput = new beeUI.beeDoubleInput();
            this.inputs.SecondInput = new beeUI.beeDoubleInput();
            this.inputs.ThirdInput = new beeUI.beeDoubleInput();
            this.backgroundPanel = new DevComponents.DotNetBar.PanelEx();
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႤႥ<System.Windows.Forms.Control>(inputs.InputTable, 'ȗ', 522);
            ((System.ComponentModel.ISupportInitialize)(this.inputs.FirstInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputs.SecondInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputs.ThirdInput)).BeginInit();
            IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႤႥ<System.Windows.Forms.Control>(backgroundPanel, '¦', 187);
            UnderlyingEditorControl.RefreshControlLayout<System.Windows.Forms.Control>(this, 136, '±');
            IxroLio.UI.Controls.Parts.CtlStrategyMixedLegsSnapshot.SetBackColor<System.Windows.Forms.Control>(inputs.InputTable, DividendsEditor.ChooseColor('ͱ', 829), 943, 941);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, inputs.InputTable, IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285892, typeof(IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartStatus), null, 7), 'f', 15);
            IxroLio.UI.Resources.frmEditDividends.AddControlToTableLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.AbstractPartControl.GetControls<System.Windows.Forms.TableLayoutPanel>(inputs.InputTable, 'ω', 982), inputs.TitleLabel, 0, 2, 'ǥ', 440);
            IxroLio.UI.Resources.frmEditDividends.AddControlToTableLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.AbstractPartControl.GetControls<System.Windows.Forms.TableLayoutPanel>(inputs.InputTable, 'Ζ', 905), inputs.DateLabel, 0, 3, '\u0008', 85);
            IxroLio.UI.Resources.frmEditDividends.AddControlToTableLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.AbstractPartControl.GetControls<System.Windows.Forms.TableLayoutPanel>(inputs.InputTable, 'ϖ', 969), inputs.ValueLabel, 0, 4, 'ȝ', 576);
            IxroLio.UI.Resources.frmEditDividends.AddControlToTableLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.AbstractPartControl.GetControls<System.Windows.Forms.TableLayoutPanel>(inputs.InputTable, 'ş', 320), overrideCheckBox, 1, 1, 'ɘ', 517);
            IxroLio.UI.Resources.frmEditDividends.AddControlToTableLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.AbstractPartControl.GetControls<System.Windows.Forms.TableLayoutPanel>(inputs.InputTable, '̒', 781), inputs.FirstInput, 1, 2, 'ĉ', 340);
            IxroLio.UI.Resources.frmEditDividends.AddControlToTableLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.AbstractPartControl.GetControls<System.Windows.Forms.TableLayoutPanel>(inputs.InputTable, 'Ä', 219), inputs.SecondInput, 1, 3, 'ġ', 380);
            IxroLio.UI.Resources.frmEditDividends.AddControlToTableLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(IxroLio.UI.AbstractPartControl.GetControls<System.Windows.Forms.TableLayoutPanel>(inputs.InputTable, '~', 97), inputs.ThirdInput, 1, 4, '̇', 858);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(inputs.InputTable, IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285894, typeof(IxroLio.UI.Controls.CtlChainPreview.StrikesClosedHandler), null, 5), 388, 413);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, inputs.TitleLabel, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246536, 5L, 0, 7), '\u009B', 242);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(inputs.TitleLabel, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246541, 15L, 13, 2), 1018, 995);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, inputs.DateLabel, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(1, 11, 1119915246, 8), 'Ύ', 999);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(inputs.DateLabel, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(25, 30, 1119915236, 2), 1006, 1015);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, inputs.ValueLabel, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(4, null, null, 823595661), 'Ǵ', 413);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(inputs.ValueLabel, IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595663), 181, 172);
            IxroLio.UI.Forms.Securities.frmUnderlyingInfo.SetCornerType<DevComponents.DotNetBar.ElementStyle>(IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup.GetBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(overrideCheckBox, 'ɇ', 594), DevComponents.DotNetBar.eCornerType.Square, 798, 854);
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, overrideCheckBox, UnderlyingEditor.LookupText(null, 351886684, 2, null), '\u0006', 111);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(overrideCheckBox, UnderlyingEditor.LookupText(null, 351886686, 0, null), 549, 572);
            IxroLio.UI.Controls.CtlChainPreview.ႷႠ<DevComponents.DotNetBar.BaseItemControl>(overrideCheckBox, (DevComponents.DotNetBar.eDotNetBarStyle)9, 249, 254);
            DividendsEditor.ႷႨ<DevComponents.DotNetBar.Controls.CheckBoxX, System.EventHandler>(overrideCheckBox, new EventHandler(OnOverrideCheckedChanged), '½', 202);
            IxroLio.UI.Forms.Securities.TShortPutExercisePosition.SetAllowEmptyState<DevComponents.Editors.NumericInputBase>(inputs.FirstInput, false, 'θ', 991);
            IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.SetAutoSetDisplayFormat<beeUI.beeDoubleInput>(inputs.FirstInput, true, 256, 344);
            IxroLio.UI.Resources.CtlFuturesTermStructure.SetAutoSetIncrement<beeUI.beeDoubleInput>(inputs.FirstInput, false, 'Ϟ', 'Φ');
            IxroLio.UI.Controls.CtlFuturesTermStructure.SetClass<DevComponents.DotNetBar.ElementStyle, string>(IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartStatus.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(inputs.FirstInput, ']', 17), UnderlyingEditor.LookupText(null, 351887230, 6, null), 941, 'ϭ');
            IxroLio.UI.Forms.Securities.frmUnderlyingInfo.SetCornerType<DevComponents.DotNetBar.ElementStyle>(IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartStatus.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(inputs.FirstInput, 'ʚ', 726), DevComponents.DotNetBar.eCornerType.Square, 839, 783);
            UnderlyingEditorControl.SetShortcut<DevComponents.Editors.InputButtonSettings>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.GetButtonFreeText<DevComponents.Editors.NumericInputBase>(inputs.FirstInput, 119, '\u0012'), DevComponents.DotNetBar.eShortcut.F2, 294, 277);
            IxroLio.UI.Controls.CtlPortfolioHistoryDataInfoPanel.SetNumericFormat<string, DevComponents.Editors.NumericInputBase>(inputs.FirstInput, IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285131, typeof(DividendsForm.DateSelector), null, 3), 'o', 'w');
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, inputs.FirstInput, IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285887, typeof(DividendsForm), null, 5), 'ϒ', 955);
            IxroLio.UI.Controls.CtlPortfolioHistoryDataInfoPanel.ConfigureDoubleInput<DevComponents.Editors.DoubleInput>(inputs.FirstInput, 1d, 353, 333);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(inputs.FirstInput, IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285887, typeof(IxroLio.UI.Controls.CtlDailyRealizedGeneric.RealizedColumn), null, 5), 128, 153);
            IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal.SetShowUpDown<DevComponents.Editors.NumericInputBase>(inputs.FirstInput, true, 'u', 93);
            IxroLio.UI.SerializationSupport.SetValueChangedTrigger<DevComponents.Editors.NumericInputBase>(inputs.FirstInput, (DevComponents.Editors.eTriggerType)2, 181, 235);
            IxroLio.UI.Forms.Securities.TShortPutExercisePosition.SetAllowEmptyState<DevComponents.Editors.NumericInputBase>(inputs.SecondInput, false, '̆', 865);
            IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.SetAutoSetDisplayFormat<beeUI.beeDoubleInput>(inputs.SecondInput, true, 527, 599);
            IxroLio.UI.Resources.CtlFuturesTermStructure.SetAutoSetIncrement<beeUI.beeDoubleInput>(inputs.SecondInput, false, '°', 'È');
            IxroLio.UI.Controls.CtlFuturesTermStructure.SetClass<DevComponents.DotNetBar.ElementStyle, string>(IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartStatus.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(inputs.SecondInput, 'ͅ', 777), UnderlyingEditor.LookupText(null, 351887224, 0, null), 792, '͘');
            IxroLio.UI.Forms.Securities.frmUnderlyingInfo.SetCornerType<DevComponents.DotNetBar.ElementStyle>(IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartStatus.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(inputs.SecondInput, '\u0011', 93), DevComponents.DotNetBar.eCornerType.Square, 649, 705);
            UnderlyingEditorControl.SetShortcut<DevComponents.Editors.InputButtonSettings>(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.GetButtonFreeText<DevComponents.Editors.NumericInputBase>(inputs.SecondInput, 524, 'ɩ'), DevComponents.DotNetBar.eShortcut.F2, 543, 556);
            IxroLio.UI.Controls.CtlPortfolioHistoryDataInfoPanel.SetNumericFormat<string, DevComponents.Editors.NumericInputBase>(inputs.SecondInput, IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285132, typeof(IxroLio.UI.Forms.Securities.frmSelectFutures), null, 4), 'ǹ', 'ǡ');
            IxroLio.UI.Controls.CtlChainPreview.ApplyLocalizedResources<string, System.ComponentModel.ComponentResourceManager, object>(resources, inputs.SecondInput, UnderlyingEditor.LookupText(null, 351886414, 8, null), '͝', 820);
            IxroLio.UI.Controls.CtlPortfolioHistoryDataInfoPanel.ConfigureDoubleInput<DevComponents.Editors.DoubleInput>(inputs.SecondInput, 1d, 3, 47);
            BrokerAccountsPanel.SetControlName<System.Windows.Forms.Control, string>(inputs.SecondInput, UnderlyingEditor.LookupText(null, 351886403, 5, null), 1013, 1004);
            IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal.SetShowUpDown<DevComponents.Editors.NumericInputBase>(inputs.SecondInput, true, '\u0381', 937);
            IxroLio.UI.SerializationSupport.SetValueChangedTrigger<DevComponents.Editors.NumericInputBase>(inputs.SecondInput, (DevComponents.Editors.eTriggerType)2, 91, 5);
            IxroLio.UI.Forms.Securities.TShortPutExercisePosition.SetAllowEmptyState<DevComponents.Editors.NumericInputBase>(inputs.ThirdInput, false, 'Ǖ', 434);
            IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.SetAutoSetDisplayFormat<beeUI.beeDoubleInput>(inputs.ThirdInput, true, 957, 997);
            IxroLio.UI.Resources.CtlFuturesTermStructure.SetAutoSetIncrement<beeUI.beeDoubleInput>(inputs.ThirdInput, false, 'ƀ', 'Ǹ');
            IxroLio.UI.Controls.CtlFuturesTermStructure.SetClass<DevComponents.DotNetBar.ElementStyle, string>(IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartStatus.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(inputs.ThirdInput, '"', 110), UnderlyingEditor.LookupText(null, 351887228, 4, null), 978, 'Β');
            IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartStatus.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(inputs.ThirdInput, 'Ƈ', 459).CornerType = DevComponents.DotNetBar.eCornerType.Square;
            inputs.ThirdInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            inputs.ThirdInput.DisplayFormat = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285120, typeof(IxroLio.UI.Forms.Chain.frmCustomFilterStrikes.StrikeFilterItem), null, 8);
            resources.ApplyResources(inputs.ThirdInput, IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285685, typeof(IxroLio.UI.GlobalEvents.OnOpenStrategyDelegate), null, 7));
            inputs.ThirdInput.Increment = 1d;
            inputs.ThirdInput.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285680, typeof(IxroLio.UI.Controls.CtlDailyRealizedGeneric.RealizedColumn), null, 2);
            inputs.ThirdInput.ShowUpDown = true;
            inputs.ThirdInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            backgroundPanel.CanvasColor = System.Drawing.Color.Empty;
            backgroundPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            ((System.Windows.Forms.Control)backgroundPanel).Controls.Add((System.Windows.Forms.Control)inputs.InputTable);
            backgroundPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(backgroundPanel, IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285889, typeof(IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot), null, 6));
            ((System.Windows.Forms.Control)backgroundPanel).Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285890, typeof(IxroLio.UI.Forms.Portfolio.FrmPortfolioHistorySettings), null, 5);
            backgroundPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            backgroundPanel.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
            backgroundPanel.Style.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
            backgroundPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            backgroundPanel.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            backgroundPanel.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            backgroundPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(16, 11, 1119915153, 3));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add((System.Windows.Forms.Control)backgroundPanel);
            this.DoubleBuffered = true;
            base.Name = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909685076, 1);
            inputs.InputTable.ResumeLayout(false);
            inputs.InputTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputs.FirstInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputs.SecondInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputs.ThirdInput)).EndInit();
            ((System.Windows.Forms.Control)backgroundPanel).ResumeLayout(false);
            base.ResumeLayout(false);
        }

        static StrategyEditorControl()
        {
            // A static constructor runs this registration once, before any instance is created or
            // any static member is used.
            IxroLio.UI.Forms.Securities.frmSetSettlement.RegisterResourceResolver();
        }

        /// <summary>
        /// Holds control references, a selected security and a row index as internal fields; its
        /// only constructor is internal and empty.
        /// </summary>
        internal sealed class EditorControls
        {
            internal beeBook.ButtonStyle PrimaryButtonStyle;
            internal int RowIndex;
            internal beeBook.ButtonStyle SecondaryButtonStyle;
            internal galdaLio.Security SelectedSecurity;
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label SubtitleLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx StrategyComboBox;
            internal DevComponents.DotNetBar.ButtonX ApplyButton;
            internal System.Windows.Forms.Label LowerLimitLabel;
            internal System.Windows.Forms.Label UpperLimitLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal DataFeedUI.TextBoxPriceControl LowerPriceBox;
            internal DataFeedUI.TextBoxPriceControl UpperPriceBox;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.Label HintLabel;
            internal System.Windows.Forms.Panel ContentPanel;

            internal EditorControls()
            {
            }
        }
	}
}
