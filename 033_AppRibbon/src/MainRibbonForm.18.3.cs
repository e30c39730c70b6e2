/*
 * Routes events raised by ctlStrategy controls to the MainRibbonForm that owns them. Most handlers
 * check that the sender is a ctlStrategy, find its owner form with FindOwnerForm, and act only
 * when it is that form's current strategy from GetStrategy. SubscribeStrategyEvents attaches all
 * handlers, some directly with += and others through helper calls. UnsubscribeStrategyEvents
 * detaches them. Because the handlers are static, one subscription serves any form, and the owning
 * form is looked up on every event.
 */
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using elbeRen;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;
using IxroLio.Workflow.Designer;
using System;

namespace App.Ribbon
{
	/// <summary>
	/// Main DotNetBar ribbon form for the brameDor.
	/// </summary>
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Events from a strategy that is not the one the form currently shows are dropped. This
		/// keeps a background strategy from overwriting ribbon state that belongs to the active
		/// one.
		/// </summary>
		internal static void OnComparisonSelected(object s, int e)
		{
			if (!(s is ctlStrategy q))
				return;
			if (!(FindOwnerForm(q) is MainRibbonForm form) || q != form.GetStrategy())
				return;

			form.AlertControlField.UpdateVolatilityItems(q);
		}
		internal static void OnSelectionChanged(object s, int e)
		{
			if (!(s is ctlStrategy q))
				return;
			if (!(FindOwnerForm(q) is MainRibbonForm form) || q != form.GetStrategy())
				return;

			form.Data.UpdateModeButtons(q);
		}
		internal static void OnPaletteItemSelected(object s, PaletteItem e)
		{
			if (!(s is ctlStrategy q))
				return;
			if (!(FindOwnerForm(q) is MainRibbonForm form) || q != form.GetStrategy())
				return;

			form.CheckPaletteButton(e);
		}
		internal static void OnWorkflowStatus(object s, string e)
		{
			if (!(s is ctlStrategy q))
				return;
			if (!(FindOwnerForm(q) is MainRibbonForm form) || q != form.GetStrategy())
				return;

			PlaySound(e);
		}
		internal static void OnStrategyLoaded(object s, EventArgs e)
		{
			if (!(s is ctlStrategy q))
				return;
			if (!(FindOwnerForm(q) is MainRibbonForm form) || q != form.GetStrategy())
				return;

			form.DisableStrategyItems(s, e);
		}
		internal static void OnBrokerChanged(object s, EventArgs e)
		{
			if (!(s is ctlStrategy q))
				return;
			if (!(FindOwnerForm(q) is MainRibbonForm form) || q != form.GetStrategy())
				return;

			form.EnableStrategyItems(s, e);
		}
		/// <summary>
		/// This handler skips the GetStrategy check that the others make. A rename of any strategy
		/// owned by a MainRibbonForm reaches SetItemTextOnUi, and the strategy is passed along so
		/// the matching item can be updated.
		/// </summary>
		internal static void OnStrategyNameChanged(object s, string e)
		{
			if (!(s is ctlStrategy q))
				return;

			(FindOwnerForm(q) as MainRibbonForm)?.SetItemTextOnUi(q, e);
		}
		internal static void OnUnderlyingDownloaded(object s, EventArgs e)
		{
			if (!(s is ctlStrategy q))
				return;
			if (!(FindOwnerForm(q) is MainRibbonForm form) || q != form.GetStrategy())
				return;

			// SecondBar's Enabled state is recomputed from IsStrategyReady each time a download
			// completes. A strategy that is not ready disables it again.
			form.ActiveBar.SecondBar.Enabled = ctlSidebarBacktest.IsStrategyReady(q, 18, '{');
		}
		/// <summary>
		/// This handler ignores the sender and does not look up an owner form. It passes calc on to
		/// whatever FindInstance returns, and does nothing if calc is null or no instance is found.
		/// </summary>
		internal static void OnCreateOptions(object s, OptionCalc calc, int first, int second)
		{
			if (calc == null)
				return;

			FindInstance()?.InitializeEvaluator(calc, first, second);
		}
		internal static void OnWhatIfReady(object s, EventArgs e)
		{
			if (!(s is ctlStrategy q))
				return;
			if (!(FindOwnerForm(q) is MainRibbonForm form) || q != form.GetStrategy())
				return;

			form.Data.RefreshSettings(q);
		}
		/// <summary>
		/// A null strategy is ignored. Calling this twice on the same strategy attaches each +=
		/// handler twice, so each event would then run its handler twice.
		/// </summary>
		protected static void SubscribeStrategyEvents(ctlStrategy p)
		{
			if (p == null)
				return;

			DataManagerExt.BindStrategyHandler(p, new EventHandler(OnStrategyStateChanged), 405, 'ƺ');
			AlertSettingsPanel.UpdateStrategyHandler(p, new EventHandler(OnStrategyUpdated), 453, 'Ƈ');
			RibbonChart_it.AddStrategyHandler(p, new EventHandler(OnStrategyRefreshed), 774, '\u0307');
			StreamExtensions.AddSelectComparisonHandler(p, new ctlComparison.OnSelectComparisonStrategyDelegate(OnComparisonSelected), 19, 21);
			ctlSidebarAlerts.AddComparisonHandler(p, new ctlComparison.OnSelectComparisonStrategyDelegate(OnSelectionChanged), 473, 432);
			p.OnWorkflowPaletteItemSelected += OnPaletteItemSelected;
			p.OnWorkflowStatusMessage += OnWorkflowStatus;
			chartStrategy.AddStrategyHandler(p, new EventHandler(OnStrategyLoaded), 277, 366);
			RibbonBroker.AddStrategyHandler(p, new EventHandler(OnBrokerChanged), 938, 'ϥ');
			p.OnNameChanged += OnStrategyNameChanged;
			p.OnUnderlyingDownloadComplete += OnUnderlyingDownloaded;
			p.OnCreateOptionsEvaluator += OnCreateOptions;
			p.OnWhatIfInitializationComplete += OnWhatIfReady;
		}
		/// <summary>
		/// Removal with -= works because two delegates for the same static method compare equal.
		/// The new delegate created here matches the one added earlier.
		/// </summary>
		protected static void UnsubscribeStrategyEvents(ctlStrategy p)
		{
			if (p == null)
				return;

			DataManagerExt.BindStrategyHandler(p, new EventHandler(OnStrategyStateChanged), 231, '×');
			AlertSettingsPanel.UpdateStrategyHandler(p, new EventHandler(OnStrategyUpdated), 514, 'Ɂ');
			FormGlobalLayout.RemoveStrategyHandler(p, new EventHandler(OnStrategyRefreshed), 858, 817);
			AlertSettingsPanel.RemoveComparisonStrategyHandler(p, new ctlComparison.OnSelectComparisonStrategyDelegate(OnComparisonSelected), 988, 948);
			UiStrings.DetachWhatIfHandler(p, new ctlComparison.OnSelectComparisonStrategyDelegate(OnSelectionChanged), 262, 284);
			p.OnWorkflowPaletteItemSelected -= OnPaletteItemSelected;
			p.OnWorkflowStatusMessage -= OnWorkflowStatus;
			SplashScreen.RemoveStrategyHandler(p, new EventHandler(OnStrategyLoaded), 144, 231);
			RibbonIcebergStrategyVegaInOut.RemoveStrategyHandler(p, new EventHandler(OnBrokerChanged), 'ρ', 906);
			// The removals mirror the += lines in SubscribeStrategyEvents event for event.
			p.OnNameChanged -= OnStrategyNameChanged;
			p.OnUnderlyingDownloadComplete -= OnUnderlyingDownloaded;
			p.OnCreateOptionsEvaluator -= OnCreateOptions;
			p.OnWhatIfInitializationComplete -= OnWhatIfReady;
		}
	}
}
