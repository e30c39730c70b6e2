/*
 * Five load handlers each build an editor control for the current searchLeg, seed it from a static
 * getter and attach it to buttonPanel. Each one creates a small handler object that holds this
 * panel as Owner and the editor as Target. Two editor events plus a third callback are routed to
 * that object's OnLegChanged, OnOptionsRefresh and OnOptionsReset. The editor is then placed
 * relative to an anchor button, added, shown, raised, focused, and RefreshControls(false) runs
 * last. Dispose releases controlSet.Components before the base cleanup.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.Properties;
using IxroLio.Search.UI.Resources;

#endregion

namespace Ui.Helpers;

internal sealed partial class SearchOptionsPanel : UserControl
{
    /// <summary>
    /// Seeds a MoneynessSelector from SortSettingsForm.GetMoneynessFilter for the leg and anchors
    /// its placement on applyButton.
    /// </summary>
    private void OnProgressViewLoad(object sender, EventArgs e)
    {
        var handlers = new FirstModeHandlers { Owner = this };
        // With no leg nothing is created or added and RefreshControls is skipped; the handlers
        // object built above is simply dropped.
        if (searchLeg is null) return;
        handlers.Target = new MoneynessSelector
        {
            SelectedMoneyness = SortSettingsForm.GetMoneynessFilter(searchLeg)
        };

        // These delegates are bound to this handlers instance, so the editor's subscriptions keep
        // it, and through it Owner and Target, reachable for as long as the editor lives.
        handlers.Target.AddClickHandler(handlers.OnLegChanged);
        handlers.Target.AddChanged(handlers.OnOptionsRefresh);

        Resources.SetFill(handlers.Target, handlers.OnOptionsReset);

        // Placement comes from applyButton with Point(0, 0), combined with buttonPanel; the
        // sibling handlers repeat this call with a different anchor button.
        CtlMasterStrategy.CtlStandardFilters(handlers.Target, CtlWizardFutureSize.ResultsPanelPosition(buttonPanel, CtlSearchResultsList.BoardSize(applyButton, new Point(0, 0))));

        // Adding before Show, BringToFront and Focus gives BringToFront a parent z-order to act on
        // and lets Focus succeed, since focus needs the control inside a visible hierarchy.
        buttonPanel.Controls.Add(handlers.Target);

        handlers.Target.Show();
        handlers.Target.BringToFront();
        handlers.Target.Focus();
        RefreshControls(false);
    }

    /// <summary>
    /// A MoneynessRangePanel receives PayoffPreviewPanel.GetMoneynessRange through a setter call,
    /// with moneynessRangeClearButton as the anchor.
    /// </summary>
    private void OnResultsListLoad(object sender, EventArgs e)
    {
        var handlers = new SearchListHandlers { Owner = this };
        if (searchLeg is null) return;
        var ctl = new MoneynessRangePanel();
        ctl.SetMoneynessRange(PayoffPreviewPanel.GetMoneynessRange(searchLeg));
        handlers.Target = ctl;

        // Apply and cancel are mapped onto the same two handler methods that the other editors use
        // for their change events.
        handlers.Target.AddApplyRequested(handlers.OnLegChanged);
        handlers.Target.AddCancelRequested(handlers.OnOptionsRefresh);

        Resources.SetFill(handlers.Target, handlers.OnOptionsReset);

        CtlMasterStrategy.CtlStandardFilters(handlers.Target, CtlWizardFutureSize.ResultsPanelPosition(buttonPanel, CtlSearchResultsList.BoardSize(moneynessRangeClearButton, new Point(0, 0))));

        buttonPanel.Controls.Add(handlers.Target);

        handlers.Target.Show();
        handlers.Target.BringToFront();
        handlers.Target.Focus();
        RefreshControls(false);
    }

    /// <summary>
    /// Builds a PayoffPreviewPanel with the leg's letter items and the strikes from
    /// PayoffSettingsPanel.GetLegStrikes, anchored on searchButton.
    /// </summary>
    private void OnStatusViewLoad(object sender, EventArgs e)
    {
        var handlers = new ResultsListHandlers { Owner = this };
        if (searchLeg is null) return;
        handlers.Target = new PayoffPreviewPanel();
        handlers.Target.PopulateLetterItems(SearchUI.GetLegLetter(searchLeg));
        handlers.Target.ReferenceLegStrikes = PayoffSettingsPanel.GetLegStrikes(searchLeg);

        // These are explicit event accessor calls, equivalent to += on ValueChanged and
        // SelectionChanged.
        handlers.Target.add_ValueChanged(handlers.OnLegChanged);
        handlers.Target.add_SelectionChanged(handlers.OnOptionsRefresh);

        Resources.SetFill(handlers.Target, handlers.OnOptionsReset);

        CtlMasterStrategy.CtlStandardFilters(handlers.Target, CtlWizardFutureSize.ResultsPanelPosition(buttonPanel, CtlSearchResultsList.BoardSize(searchButton, new Point(0, 0))));

        buttonPanel.Controls.Add(handlers.Target);

        handlers.Target.Show();
        handlers.Target.BringToFront();
        handlers.Target.Focus();
        RefreshControls(false);
    }

    /// <summary>
    /// Same steps as OnStatusViewLoad, but the strikes come from BaseStringHelper.GetLegStrikes,
    /// the handler type differs and controlSet.ResetButton is the anchor.
    /// </summary>
    private void OnResultsViewLoad(object sender, EventArgs e)
    {
        var handlers = new FourthModeHandlers { Owner = this };
        if (searchLeg is null) return;
        handlers.Target = new PayoffPreviewPanel();
        handlers.Target.PopulateLetterItems(SearchUI.GetLegLetter(searchLeg));
        handlers.Target.ReferenceLegStrikes = BaseStringHelper.GetLegStrikes(searchLeg);

        handlers.Target.add_ValueChanged(handlers.OnLegChanged);
        handlers.Target.add_SelectionChanged(handlers.OnOptionsRefresh);

        Resources.SetFill(handlers.Target, handlers.OnOptionsReset);

        CtlMasterStrategy.CtlStandardFilters(handlers.Target, CtlWizardFutureSize.ResultsPanelPosition(buttonPanel, CtlSearchResultsList.BoardSize(controlSet.ResetButton, new Point(0, 0))));

        buttonPanel.Controls.Add(handlers.Target);

        handlers.Target.Show();
        handlers.Target.BringToFront();
        handlers.Target.Focus();
        RefreshControls(false);
    }

    /// <summary>
    /// Seeds a SearchOptionsControl from SearchResultsPanel.GetOptionDelta and anchors it on
    /// controlSet.HelpButton.
    /// </summary>
    private void OnStatusListLoad(object sender, EventArgs e)
    {
        var handlers = new FifthModeHandlers { Owner = this };
        if (searchLeg is null) return;
        handlers.Target = new SearchOptionsControl
        {
            SearchOptions = SearchResultsPanel.GetOptionDelta(searchLeg)
        };

        handlers.Target.AddPreviewRequested(handlers.OnLegChanged);
        handlers.Target.AddCompleted(handlers.OnOptionsRefresh);

        Resources.SetFill(handlers.Target, handlers.OnOptionsReset);

        CtlMasterStrategy.CtlStandardFilters(handlers.Target, CtlWizardFutureSize.ResultsPanelPosition(buttonPanel, CtlSearchResultsList.BoardSize(controlSet.HelpButton, new Point(0, 0))));

        buttonPanel.Controls.Add(handlers.Target);

        handlers.Target.Show();
        handlers.Target.BringToFront();
        handlers.Target.Focus();
        RefreshControls(false);
    }

    /// <summary>
    /// Components are released only when disposing is true, not on the finalizer path, and the null
    /// check covers a container that was never created; base.Dispose runs in both cases.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
            if (controlSet.Components is not null)
                controlSet.Components.Dispose();
        base.Dispose(disposing);
    }
}
