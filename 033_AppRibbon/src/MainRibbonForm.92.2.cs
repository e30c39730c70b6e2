/*
 * Refreshes the ribbon buttons and bars from the state of a strategy control.
 * ButtonBar.UpdateRibbonState sets the reset, preview, filter, basket, chain and pause items from
 * the strategy, its settings, its workflow and the current chart view.
 * ButtonBar.UpdateSecurityButtons sets the chain, basket, options, export and run items from the
 * strategy's securities and snapshot setting. AlertHost keeps tab and panel references and hands
 * the control on to BindStrategyControls. Each method returns at once on a null control, and each
 * ribbon member is checked for null before it is touched.
 */
using System;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class ButtonBar
		{
			public void UpdateRibbonState(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				// A null control leaves every item in its earlier state.
				if (p == null)
					return;

				if (PrimaryItem != null)
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴅ<DevComponents.DotNetBar.ButtonItem>(PrimaryItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႤႥ<IxroLio.Strategy.Controls.ctlStrategy>(p, 227, 177), 110, 75);

				// With no strategy, both reset items are only unchecked and the preview, filter,
				// detail and extra items keep their earlier enabled state.
				if (p.Strategy != null)
				{
					if (ResetButton != null && p.Strategy.Settings != null)
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴅ<DevComponents.DotNetBar.ButtonItem>(ResetButton, brameDor.Resources.Forms.Ribbon.RibbonBroker.ႣႷ<galdaLio.StrategySettings>(p.Strategy.Settings, 277, 'ũ'), 249, 220);

					if (AltResetItem != null)
					{
						// The lookup result is cast with as, so a result that is not a
						// WorkflowExtension leaves AltResetItem unchanged.
						IxroLio.Workflow.WorkflowExtension workflow = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.ႨႨ<galdaLio.StrategyContext, Type>(p.Strategy, typeof(IxroLio.Workflow.WorkflowExtension), 761, 712) as IxroLio.Workflow.WorkflowExtension;
						if (workflow != null && ProgressHostControl.GetWorkflowManager(workflow, 633, 520) != null)
							brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴅ<DevComponents.DotNetBar.ButtonItem>(AltResetItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.Ⴓ<IxroLio.Workflow.WorkflowManager>(ProgressHostControl.GetWorkflowManager(workflow, 428, 477), 397, 431), 622, 587);
					}

					// Stays false when there are no settings. Otherwise it is true unless the
					// chain view mode equals 2, so mode 2 disables the filter, detail and extra
					// items.
					bool enabled = false;
					if (p.Strategy.Settings != null)
						enabled = ThemePickerControl.GetChainViewMode(p.Strategy.Settings, '΅', 1015) != (galdaLio.ChainViewMode)2;

					if (PreviewItem != null)
						brameDor.Resources.Forms.frmUIPreview.ႭႳ<DevComponents.DotNetBar.BaseItem>(PreviewItem, enabled, 715, '˕');
					if (FilterButton != null)
						FilterButton.Enabled = enabled;
					if (DetailItem != null)
						DetailItem.Enabled = enabled;
					if (ExtraItem != null)
						ExtraItem.Enabled = enabled;
				}
				else
				{
					if (ResetButton != null)
						ResetButton.Checked = false;
					if (AltResetItem != null)
						AltResetItem.Checked = false;
				}

				// These two bars follow the control's flags whether or not a strategy is present.
				if (BasketRibbonBar != null)
					BasketRibbonBar.Enabled = p.HasBasketTrades;
				if (ChainRibbonBar != null)
					ChainRibbonBar.Enabled = p.HasChainOptions;

				if (PauseButton == null)
					return;
				// Enabled only when the chart view is the enum's default value, while Checked
				// follows the trigger-levels flag.
				PauseButton.Enabled = p.CurrentChartView == default(IxroLio.Payoff.Controls.ctlChartsCompound.CurrentViewEnum);
				PauseButton.Checked = p.TriggerLevelsOpened;
			}

			public void UpdateSecurityButtons(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				if (p == null)
					return;

				if (ChainRibbonBar != null)
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴅ<System.Windows.Forms.Control>(ChainRibbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႤႥ<IxroLio.Strategy.Controls.ctlStrategy>(p, 819, 864), 'ͺ', 882);
				if (BasketRibbonBar != null)
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴅ<System.Windows.Forms.Control>(BasketRibbonBar, brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.ႭႳ<IxroLio.Strategy.Controls.ctlStrategy>(p, '͕', 768), 'ʾ', 694);

				// The options item changes only when it exists and both checks return true;
				// otherwise it keeps its state.
				if (OptionsItem != null
					&& brameDor.frmCalcoliRapidi.ႤႷ<DevComponents.DotNetBar.BaseItem>(OptionsItem, 'ϫ', 'ς')
					&& brameDor.Resources.Forms.frmMainImages.Ⴅ<System.Windows.Forms.Control>(BasketRibbonBar, 992, 'ϛ'))
					brameDor.Resources.Forms.frmUIPreview.ႭႳ<DevComponents.DotNetBar.BaseItem>(OptionsItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႰ<IxroLio.Strategy.Controls.ctlStrategy>(p, 301, 283), 104, 'v');

				if (ExportItem != null)
				{
					// A null strategy gives a null list through the null-conditional call.
					System.Collections.Generic.List<galdaLio.Security> securities = p.Strategy?.GetOrderedSecuritiesList();
					// With no strategy or no list, ExportItem is disabled and the method goes on
					// to RunButton.
					if (securities == null)
					{
						brameDor.Resources.Forms.frmUIPreview.ႭႳ<DevComponents.DotNetBar.BaseItem>(ExportItem, false, 512, 'Ȟ');
						goto UpdateSnapshots;
					}

					// Counts the securities that are non-null, not disposed, not below the
					// threshold and are options.
					int count = 0;
					foreach (galdaLio.Security security in securities)
					{
						if (security == null || BinaryExtensions.IsSecurityDisposed(security, 862, '̋'))
							continue;
						// A value below double.Epsilon, that is zero or negative, skips the
						// security without counting it.
						if (brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.ႤႤ(brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႳႣ<galdaLio.Security>(security, 326, 'Ķ'), '˫', 707) < double.Epsilon)
							continue;
						// A single remaining security that is not an option disables ExportItem
						// and goes on to RunButton.
						if (!(security is galdaLio.Option))
						{
							brameDor.Resources.Forms.frmUIPreview.ႭႳ<DevComponents.DotNetBar.BaseItem>(ExportItem, false, 324, 'Ś');
							goto UpdateSnapshots;
						}
						count++;
					}
					// For example, [null, option, option] gives count 2 and enables the item,
					// while an empty list gives 0 and disables it.
					ExportItem.Enabled = count > 0;
				}

				UpdateSnapshots:
				if (RunButton == null)
					return;
				// A missing strategy or missing settings gives null, which GetValueOrDefault turns
				// into false.
				bool? snapshotsEnabled = p.Strategy?.Settings?.SnapshotsEnabled;
				RunButton.Enabled = snapshotsEnabled.GetValueOrDefault();
				// Checked mirrors Enabled, so the run button is never checked while disabled.
				RunButton.Checked = RunButton.Enabled;
			}
		}

		internal sealed partial class AlertHost
		{
			public DevComponents.DotNetBar.RibbonTabItem StrategyTab;

			public MainRibbonForm.InputPanel FirstPanel;

			public MainRibbonForm.InputPanel CenterGroup;

			public MainRibbonForm.InputPanel RateEditor;

			public MainRibbonForm.InputPanel ExtraGroup;

			public MainRibbonForm.InputPanel DividendEditor;

			public void RefreshTabGroups(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				// Only a non-null control reaches BindStrategyControls.
				if (p == null)
					return;
				BindStrategyControls(p);
			}
		}
	}
}
