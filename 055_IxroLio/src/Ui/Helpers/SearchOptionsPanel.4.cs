/*
 * Holds the nested helper types of the search options panel. Five handler classes each pair the
 * panel (Owner) with one target control and one filter on the shared searchLeg. OnLegChanged
 * refreshes the target through RunOnUiThread, then shows that filter's current value in a label.
 * OnOptionsRefresh and OnOptionsReset clear the filter and uncheck its checkbox unless
 * controlSet.IsLocked, then refresh the target either way. ControlDetacher removes and disposes a
 * hosted control, and the last two classes only carry references.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;

namespace Ui.Helpers
{
	internal sealed partial class SearchOptionsPanel : UserControl
	{
		/// <summary>
		/// Returns the selection's IsSimpleCurrencyExchange flag as is; the two short arguments
		/// play no part in the result.
		/// </summary>
		internal static bool IsSimpleExchange<T>(T selection, short check1, short check2) where T : SymbolSelection
		{
			return selection.IsSimpleCurrencyExchange;
		}

		/// <summary>
		/// Copies allow straight onto the grid panel's AllowRowDelete, so passing false turns row
		/// deletion off for that panel.
		/// </summary>
		internal static void SetRowDeleteAllowed<T>(T panel, bool allow, int check1, short check2) where T : GridPanel
		{
			panel.AllowRowDelete = allow;
		}

		/// <summary>
		/// Owner and Host are plain public fields that must be set before DetachFromOwner runs,
		/// because Owner is dereferenced once Host is non-null.
		/// </summary>
		private sealed class ControlDetacher
		{
			public UserControl Host;

			public SearchOptionsPanel Owner;

			internal void DetachFromOwner()
			{
				// With no host there is nothing to remove or dispose, so the call does nothing.
				if (Host == null)
				{
					return;
				}
				// Removes the host from buttonPanel before disposing it, then clears Host so a
				// second call returns at the null check instead of disposing twice.
				Owner.buttonPanel.Controls.Remove(Host);
				Host.Dispose();
				Host = null;
			}
		}

		/// <summary>
		/// Handler set for the moneyness compare filter, shown in controlSet.MoneynessLabel and
		/// toggled by controlSet.MoneynessCheckBox.
		/// </summary>
		private sealed class FirstModeHandlers
		{
			public SearchOptionsPanel Owner;

			public MoneynessSelector Target;

			internal void OnLegChanged(object sender, EventArgs e)
			{
				Owner.RunOnUiThread(Target);
				// The getter is called twice: once to test for null, once to format. A null filter
				// leaves the label empty rather than showing text.
				Owner.controlSet.MoneynessLabel.Text = SortSettingsForm.GetMoneynessFilter<SearchLeg>(Owner.searchLeg, 135, 'Ó') != null ? SortSettingsForm.GetMoneynessFilter<SearchLeg>(Owner.searchLeg, 268, 'Ř').ToString() : string.Empty;
			}

			internal void OnOptionsRefresh(object sender, EventArgs e)
			{
				// When controlSet is locked, the filter and checkbox keep their state, but the
				// target is still refreshed below.
				if (!Owner.controlSet.IsLocked)
				{
					SortSettingsForm.SetMoneynessFilter<SearchOptionMoneynessCompare, SearchLeg>(Owner.searchLeg, null, 679, 764);
					// updating is false only while the checkbox is unchecked. Afterwards it is set
					// to true whatever it held before, so code reading it during that change sees
					// false.
					Owner.updating = false;
					MoneynessRangePanel.SetCheckedState<CheckBoxX>(Owner.controlSet.MoneynessCheckBox, false, 291, 298);
					Owner.updating = true;
				}
				Owner.RunOnUiThread(Target);
			}

			/// <summary>
			/// Reset runs the same steps as refresh, clearing the filter to null and unchecking the
			/// checkbox.
			/// </summary>
			internal void OnOptionsReset(object sender, EventArgs e)
			{
				if (!Owner.controlSet.IsLocked)
				{
					SortSettingsForm.SetMoneynessFilter<SearchOptionMoneynessCompare, SearchLeg>(Owner.searchLeg, null, 403, 456);
					Owner.updating = false;
					MoneynessRangePanel.SetCheckedState<CheckBoxX>(Owner.controlSet.MoneynessCheckBox, false, 950, 959);
					Owner.updating = true;
				}
				Owner.RunOnUiThread(Target);
			}
		}

		/// <summary>
		/// Handler set for the moneyness range filter. Unlike the other sets, its label
		/// (countLabel) and checkbox (enableCheckBox) are fields of Owner itself rather than of
		/// controlSet.
		/// </summary>
		private sealed class SearchListHandlers
		{
			public SearchOptionsPanel Owner;

			public MoneynessRangePanel Target;

			internal void OnLegChanged(object sender, EventArgs e)
			{
				Owner.RunOnUiThread(Target);
				Owner.countLabel.Text = PayoffPreviewPanel.GetMoneynessRange<SearchLeg>(Owner.searchLeg, 590, 610) != null ? PayoffPreviewPanel.GetMoneynessRange<SearchLeg>(Owner.searchLeg, 207, 227).ToString() : string.Empty;
			}

			internal void OnOptionsRefresh(object sender, EventArgs e)
			{
				if (!Owner.controlSet.IsLocked)
				{
					SearchPanel.SetMoneynessFilter<SearchOptionMoneynessRange, SearchLeg>(Owner.searchLeg, null, 'ʓ', 759);
					Owner.updating = false;
					MoneynessRangePanel.SetCheckedState<CheckBoxX>(Owner.enableCheckBox, false, 871, 878);
					Owner.updating = true;
				}
				Owner.RunOnUiThread(Target);
			}

			internal void OnOptionsReset(object sender, EventArgs e)
			{
				if (!Owner.controlSet.IsLocked)
				{
					SearchPanel.SetMoneynessFilter<SearchOptionMoneynessRange, SearchLeg>(Owner.searchLeg, null, '˙', 701);
					Owner.updating = false;
					MoneynessRangePanel.SetCheckedState<CheckBoxX>(Owner.enableCheckBox, false, 539, 530);
					Owner.updating = true;
				}
				Owner.RunOnUiThread(Target);
			}
		}

		/// <summary>
		/// Handler set for the leg strikes filter, shown in Owner.strikeFilter1Label and toggled by
		/// controlSet.LegStrikesCheckBox.
		/// </summary>
		private sealed class ResultsListHandlers
		{
			public SearchOptionsPanel Owner;

			public PayoffPreviewPanel Target;

			internal void OnLegChanged(object sender, EventArgs e)
			{
				Owner.RunOnUiThread(Target);
				// Empty text when the leg has no strikes filter; otherwise the filter's ToString
				// result.
				Owner.strikeFilter1Label.Text = PayoffSettingsPanel.GetLegStrikes<SearchLeg>(Owner.searchLeg, 948, 1013) != null ? PayoffSettingsPanel.GetLegStrikes<SearchLeg>(Owner.searchLeg, 811, 874).ToString() : string.Empty;
			}

			internal void OnOptionsRefresh(object sender, EventArgs e)
			{
				if (!Owner.controlSet.IsLocked)
				{
					IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetLegStrikes<SearchLeg, SearchReferenceLegStrikes>(Owner.searchLeg, null, 1013, 985);
					Owner.updating = false;
					MoneynessRangePanel.SetCheckedState<CheckBoxX>(Owner.controlSet.LegStrikesCheckBox, false, 474, 467);
					Owner.updating = true;
				}
				Owner.RunOnUiThread(Target);
			}

			internal void OnOptionsReset(object sender, EventArgs e)
			{
				if (!Owner.controlSet.IsLocked)
				{
					IxroLio.Search.UI.DesignControls.CtlUnderlyingList.SetLegStrikes<SearchLeg, SearchReferenceLegStrikes>(Owner.searchLeg, null, 536, 564);
					Owner.updating = false;
					MoneynessRangePanel.SetCheckedState<CheckBoxX>(Owner.controlSet.LegStrikesCheckBox, false, 28, 21);
					Owner.updating = true;
				}
				Owner.RunOnUiThread(Target);
			}
		}

		/// <summary>
		/// Handler set for the reference leg strikes filter, shown in
		/// controlSet.ReferenceStrikesLabel and toggled by controlSet.ReferenceStrikesCheckBox.
		/// </summary>
		private sealed class FourthModeHandlers
		{
			public SearchOptionsPanel Owner;

			public PayoffPreviewPanel Target;

			internal void OnLegChanged(object sender, EventArgs e)
			{
				Owner.RunOnUiThread(Target);
				Owner.controlSet.ReferenceStrikesLabel.Text = SearchProgressFactory.GetReferenceLegStrikes<SearchLeg>(Owner.searchLeg, 721, '˪') != null ? SearchProgressFactory.GetReferenceLegStrikes<SearchLeg>(Owner.searchLeg, 449, 'Ǻ').ToString() : string.Empty;
			}

			internal void OnOptionsRefresh(object sender, EventArgs e)
			{
				if (!Owner.controlSet.IsLocked)
				{
					GridContainerHelpers.SetReferenceLegStrikes<SearchLeg, SearchReferenceLegStrikes>(Owner.searchLeg, null, 190, 131);
					Owner.updating = false;
					MoneynessRangePanel.SetCheckedState<CheckBoxX>(Owner.controlSet.ReferenceStrikesCheckBox, false, 779, 770);
					Owner.updating = true;
				}
				Owner.RunOnUiThread(Target);
			}

			internal void OnOptionsReset(object sender, EventArgs e)
			{
				if (!Owner.controlSet.IsLocked)
				{
					GridContainerHelpers.SetReferenceLegStrikes<SearchLeg, SearchReferenceLegStrikes>(Owner.searchLeg, null, 453, 504);
					Owner.updating = false;
					MoneynessRangePanel.SetCheckedState<CheckBoxX>(Owner.controlSet.ReferenceStrikesCheckBox, false, 257, 264);
					Owner.updating = true;
				}
				Owner.RunOnUiThread(Target);
			}
		}

		/// <summary>
		/// Handler set for the option delta filter, shown in Owner.hintLabel and toggled by
		/// controlSet.DeltaCheckBox.
		/// </summary>
		private sealed class FifthModeHandlers
		{
			public SearchOptionsPanel Owner;

			public SearchOptionsControl Target;

			internal void OnLegChanged(object sender, EventArgs e)
			{
				Owner.RunOnUiThread(Target);
				Owner.hintLabel.Text = SearchResultsPanel.GetOptionDelta<SearchLeg>(Owner.searchLeg, 202, 235) != null ? SearchResultsPanel.GetOptionDelta<SearchLeg>(Owner.searchLeg, 878, 847).ToString() : string.Empty;
			}

			internal void OnOptionsRefresh(object sender, EventArgs e)
			{
				if (!Owner.controlSet.IsLocked)
				{
					IxroLio.Search.UI.Properties.Resources.SetOptionDelta<SearchLeg, SearchOptionDelta>(Owner.searchLeg, null, 630, 560);
					Owner.updating = false;
					MoneynessRangePanel.SetCheckedState<CheckBoxX>(Owner.controlSet.DeltaCheckBox, false, 512, 521);
					Owner.updating = true;
				}
				Owner.RunOnUiThread(Target);
			}

			internal void OnOptionsReset(object sender, EventArgs e)
			{
				if (!Owner.controlSet.IsLocked)
				{
					IxroLio.Search.UI.Properties.Resources.SetOptionDelta<SearchLeg, SearchOptionDelta>(Owner.searchLeg, null, 776, 846);
					Owner.updating = false;
					MoneynessRangePanel.SetCheckedState<CheckBoxX>(Owner.controlSet.DeltaCheckBox, false, 481, 488);
					Owner.updating = true;
				}
				Owner.RunOnUiThread(Target);
			}
		}

		/// <summary>
		/// Groups the parameters, strategy, leg panels, component container and tab/content panels
		/// so they can be passed as one object. It has no logic, and each field stays null until
		/// assigned.
		/// </summary>
		internal sealed class SearchContext
		{
			internal SearchParameters Parameters;

			internal SearchMasterStrategy Strategy;

			internal List<SearchPanel> Legs;

			internal IContainer Components;

			internal SuperTabControlPanel TabPanel;

			internal PanelEx ContentPanel;
		}

		/// <summary>
		/// Bundles a change handler with the layout panel, host panel and action button it works
		/// with; it holds references only.
		/// </summary>
		internal sealed class LayoutControls
		{
			internal EventHandler ChangedHandler;

			internal beeTableLayoutPanel LayoutPanel;

			internal PanelEx HostPanel;

			internal ButtonX ActionButton;
		}
	}
}
