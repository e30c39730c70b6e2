/*
 * Hosts an editor that searches for a fixed three-leg option strategy across a user-chosen list of
 * underlyings, shows the search's progress and results, and saves or loads the editor's inputs as
 * a compressed binary file. A static template strategy is built once and copied into each new
 * control, which wires it into a SearchParameters object inside a SearchMasterStrategy kept in
 * parts. StartSearch copies the underlying list and the two day inputs into that master strategy,
 * starts an engine and shows the progress view. OnSearchFinished then hands the engine to
 * ProgressHandler.ShowResults on the UI thread. SearchState holds the saved inputs, and its Write
 * and Read must keep the same field order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.Resources;

namespace IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion
{
	/// <summary>
	/// The constructor must run InitializeComponent before anything else, because every member of
	/// parts and both inputs are created there.
	/// </summary>
	public class CtlConversionStrategySearch : UserControl
	{
		/// <summary>
		/// Live controls in creation order; Title uses a control's position here for its default
		/// caption, and Dispose removes the control, so the numbers of later controls shift down by
		/// one.
		/// </summary>
		private static readonly List<CtlConversionStrategySearch> Instances;

		/// <summary>
		/// Built once by the static constructor and never changed afterwards; each instance's
		/// strategy is built from it.
		/// </summary>
		private static readonly SearchStrategy TemplateStrategy;

		/// <summary>
		/// This instance's strategy, created by passing TemplateStrategy to the SearchStrategy
		/// constructor; StartSearch sets its expiry-day range and the expiry filter of its second
		/// leg.
		/// </summary>
		private readonly SearchStrategy strategy;

		/// <summary>
		/// Path of the last file that was saved or loaded without error; it drives Title and the
		/// default folder and name shown in the save dialog.
		/// </summary>
		private string fileName;

		private IContainer components;

		private DesignControls.CtlUnderlyingList underlyingList;

		private SplitContainer innerSplit;

		private System.Windows.Forms.Label captionLabel;

		private IntegerInput maxDaysInput;

		/// <summary>
		/// Holds the panels, inputs, views and strategy objects that the constructor, StartSearch,
		/// Dispose, RemoveResultsView and ProgressHandler.ShowResults all reach through.
		/// </summary>
		private DesignControls.CtlDesigner.DesignerParts parts;

		/// <summary>
		/// When fileName names an existing file, the caption is a fixed prefix plus that file's
		/// name without its folder; otherwise it is formatted text carrying the control's 1-based
		/// place in Instances, so the third control still open gets 3.
		/// </summary>
		public string Title
		{
			get
			{
				// A fileName whose file has since been deleted falls through to the numbered
				// caption instead of showing a stale name.
				if (!SearchPanels.SearchLegEditor.IsNullOrEmpty<string>(fileName, 694, 681) && SearchPanels.ControlHelpers.FileExists<string>(fileName, 982, 969))
				{
					object name = SearchPanels.LegStrikesEditor.GetFileNameWithoutPath<string>(fileName, 760, 'ʮ');
					return DesignControls.CtlDesigner.DecodeStringTable(9L, typeof(SearchPanels.AutoBriefPanel2), 192675888, 2) + (name as string);
				}
				// IndexOf gives -1 for a control not in Instances, which yields 0 here.
				int number = Instances.IndexOf(this) + 1;
				return SearchPanels.SearchMainForm.FormatText<object, string>(SearchPanels.StrategyEditorControl2.DecodeStringEntry(2, typeof(SearchPanels.SearchResultSortControl), null, 1048178684), number, 29, '"');
			}
		}

		/// <summary>
		/// Builds the template as three legs: A is the underlying stock with quantity 1, B is a put
		/// with quantity 1 whose strike equals leg A's with offset 0, and C is a call with quantity
		/// -1 whose strike and expiry both equal leg B's with offset 0.
		/// </summary>
		static CtlConversionStrategySearch()
		{
			Instances = new List<CtlConversionStrategySearch>();
			SearchStrategy searchStrategy = new SearchStrategy();
			AutoBrief.CtlAutoBriefItemEditor.SetStrategyName<SearchStrategy, string>(searchStrategy, SearchPanels.SearchResultsGrid.LookupString(6, null, 231281167), 734, 'ʲ');
			SearchPanels.ControlHelpers.SetNumStrikes<SearchStrategy>(searchStrategy, 3, 358, 275);

			// The leg letters set here are the names that the reference-leg filters of later legs
			// point to, so renaming a leg means updating every ReferenceLeg that uses it.
			SearchLeg legA = new SearchLeg();
			SearchPanels.ExpiryOptionsPanel.SetBaseQuantity<SearchLeg>(legA, 1, 518, 'ɛ');
			SearchPanels.LegStrikesEditor.SetLegIndex<SearchLeg>(legA, 'A', 466, 443);
			SearchPanels.ReferenceLegEditor.SetLegType<SearchLeg>(legA, SecurityType.UNDERLYING_STOCK, 214, 251);
			searchStrategy.Legs.Add(legA);

			SearchLeg legB = new SearchLeg();
			SearchPanels.ExpiryOptionsPanel.SetBaseQuantity<SearchLeg>(legB, 1, 0, ']');
			SearchPanels.LegStrikesEditor.SetLegIndex<SearchLeg>(legB, 'B', 177, 216);
			SearchPanels.ReferenceLegEditor.SetLegType<SearchLeg>(legB, SecurityType.OPTION_BLACKSCHOLES_PUT, 630, 603);
			SearchReferenceLegStrikes strikesB = new SearchReferenceLegStrikes();
			AutoBrief.CtlAutoBriefRunning.SetOperator<SearchReferenceLeg>(strikesB, SearchOperator.EQUAL, 'ū', 315);
			SearchPanels.LegStrikesEditor.SetReferenceLeg<SearchReferenceLeg>(strikesB, 'A', 309, 340);
			SearchPanels.AutoBriefPanel2.SetReferenceOffset<SearchReferenceLeg>(strikesB, 0, 604, 545);
			SearchPanels.SearchResultsGrid.SetStrikeFilter<SearchReferenceLegStrikes, SearchLeg>(legB, strikesB, 180, 239);
			searchStrategy.Legs.Add(legB);

			// Because leg C's expiry filter refers to leg B, the days-to-expiry filter that
			// StartSearch puts on leg B also bounds the expiry of leg C.
			SearchLeg legC = new SearchLeg
			{
				BaseQuantity = -1,
				LegIndex = 'C',
				LegType = SecurityType.OPTION_BLACKSCHOLES_CALL
			};
			legC.StrikeFilter1 = new SearchReferenceLegStrikes
			{
				Operator = SearchOperator.EQUAL,
				ReferenceLeg = 'B',
				ReferenceOffset = 0
			};
			legC.ExpiryFilter1 = new SearchReferenceLegExpiries
			{
				Operator = SearchOperator.EQUAL,
				ReferenceLeg = 'B',
				ReferenceOffset = 0
			};
			searchStrategy.Legs.Add(legC);
			// The template is assigned only after all three legs have been added.
			TemplateStrategy = searchStrategy;
		}

		/// <summary>
		/// Registers the control, sets the inputs to 20 and 50 over the value 1 given in
		/// InitializeComponent, colours the split views and group panels, places a template list in
		/// the second panel of the outer split, and builds the parameter and master-strategy chain
		/// that StartSearch fills in before each run.
		/// </summary>
		public CtlConversionStrategySearch()
		{
			InitializeComponent();
			Instances.Add(this);
			// parts.QuantityInput is the input read as the minimum number of days and maxDaysInput
			// as the maximum, so these lines give a default range of 20 to 50 days.
			SearchPanels.SymbolSelectorPanel.SetIntegerValue<IntegerInput>(parts.QuantityInput, 20, 599, 564);
			SearchPanels.SymbolSelectorPanel.SetIntegerValue<IntegerInput>(maxDaysInput, 50, 651, 744);
			SplitContainer splitContainer = parts.SplitView;
			MetroColorGeneratorParameters colorParameters = SearchPanels.LegEditorControl2.BuildMetroColorParameters(918, 'Τ');
			SearchPanels.ControlHelpers.SetBackColor<Control>(splitContainer, SearchUI.ResolveCanvasColor(ref colorParameters, 56, 101), 988, 'ϖ');
			SplitContainer splitContainer2 = innerSplit;
			colorParameters = SearchPanels.LegEditorControl2.BuildMetroColorParameters(118, 'D');
			SearchPanels.ControlHelpers.SetBackColor<Control>(splitContainer2, SearchUI.ResolveCanvasColor(ref colorParameters, 205, 144), 748, '˦');
			SearchPanels.ControlHelpers.SetBackColor<Control>(parts.LeftGroup, DesignControls.CtlUnderlyingList.ResolveTransparentColor(307, 366), 113, '{');
			SearchPanels.ControlHelpers.SetBackColor<Control>(parts.RightGroup, DesignControls.CtlUnderlyingList.ResolveTransparentColor(215, 138), 7, '\r');
			SearchPanels.StrategyEditorControl2.SetCanvasColor<PanelControl>(parts.LeftGroup, DesignControls.CtlUnderlyingList.ResolveTransparentColor(517, 600), 467, 423);
			SearchPanels.StrategyEditorControl2.SetCanvasColor<PanelControl>(parts.RightGroup, DesignControls.CtlUnderlyingList.ResolveTransparentColor(455, 410), 268, 376);
			SearchPanels.ImagePreviewControl templateList = new SearchPanels.ImagePreviewControl();
			SearchPanels.SearchWizardPanel.SetControlDock<Control>(templateList, DockStyle.Fill, 805, '̐');
			parts.TemplateList = templateList;
			DesignControls.CtlDesigner.GetControls<Control>(SearchPanels.SymbolGridPanel.GetSecondPanel<SplitContainer>(parts.SplitView, 582, 625), 'ʲ', 738).Add(parts.TemplateList);
			// The parameters object holds only this control's strategy, so the Strategies list is
			// cleared before it is added.
			strategy = new SearchStrategy(TemplateStrategy);
			parts.Parameters = new SearchParameters();
			parts.Parameters.Strategies.Clear();
			parts.Parameters.Strategies.Add(strategy);
			// The master strategy's admin parameters are set here once; only StartSearch changes
			// the master strategy afterwards, and only its underlying data and expiry count.
			SearchMasterStrategy masterStrategy = new SearchMasterStrategy();
			SearchPanels.LegEditorControl3.SetAutoAddToPortfolio<SearchStrategyAdminParameters>(SearchPanels.LegEditorControl2.GetAdminParameters<SearchMasterStrategy>(masterStrategy, 163, 164), false, 183, 'í');
			SearchPanels.LegEditorControl2.GetAdminParameters<SearchMasterStrategy>(masterStrategy, 596, 595).ActivePlugins = new List<string>();
			SearchPanels.TableLayoutHelper.SetAdminFlag<SearchStrategyAdminParameters>(SearchPanels.LegEditorControl2.GetAdminParameters<SearchMasterStrategy>(masterStrategy, 967, 960), false, 192, 188);
			SearchPanels.SearchLegEditor.SetAdminOption<SearchStrategyAdminParameters>(SearchPanels.LegEditorControl2.GetAdminParameters<SearchMasterStrategy>(masterStrategy, 284, 283), false, 356, 346);
			SearchPanels.SearchWizardPanel.SetProfitLossPrice<SearchStrategyAdminParameters>(SearchPanels.LegEditorControl2.GetAdminParameters<SearchMasterStrategy>(masterStrategy, 666, 669), ProfitLossPrice.Mid, '¤', 'Ç');
			SearchUI.SetCanExecuteManualOrders<SearchStrategyAdminParameters>(SearchPanels.LegEditorControl2.GetAdminParameters<SearchMasterStrategy>(masterStrategy, 526, 521), true, 'R', 36);
			parts.Strategy = masterStrategy;
			parts.Strategy.Strategies.Add(parts.Parameters);
			// The underlying list starts from the master strategy's collections, and StartSearch
			// copies the user's edits back before each run.
			underlyingList.Underlyings = parts.Strategy.Underlyings;
			underlyingList.BaseQuantity = parts.Strategy.BaseQuantity;
			underlyingList.ChainsToSkip = parts.Strategy.ChainsToSkip;
			underlyingList.Dividends = parts.Strategy.Dividends;
			// The underlying list is limited to 10 entries.
			underlyingList.MaxNumUnderlying = 10;
			parts.InProgressView = new CtlSearchInProgress(null)
			{
				Dock = DockStyle.Fill,
				WithProgressBar = false
			};
			parts.ResultsView = new CtlSearchResultsList
			{
				Dock = DockStyle.Fill,
				ResultsListHeightPercent = 35
			};
			// The result columns are listed in display order.
			List<StrategyContext.Properties> p = new List<StrategyContext.Properties>
			{
				StrategyContext.Properties.Detail,
				StrategyContext.Properties.MaxReturn,
				StrategyContext.Properties.MaxLoss,
				StrategyContext.Properties.Delta,
				StrategyContext.Properties.NetInitialCost,
				StrategyContext.Properties.NetPriceQuote,
				StrategyContext.Properties.NetPriceBid,
				StrategyContext.Properties.NetPriceAsk,
				StrategyContext.Properties.PLKST,
				StrategyContext.Properties.PLNST,
				StrategyContext.Properties.ExerciseRisk,
				StrategyContext.Properties.ReturnOnRisk,
				StrategyContext.Properties.QuickReturn,
				StrategyContext.Properties.NetPriceLast
			};
			parts.ResultsView.SetColumnsLayout(p, true, true);
			// The resize handler is attached last, so it cannot run before parts.SplitView and
			// innerSplit exist.
			base.Resize += OnControlResize;
		}

		/// <summary>
		/// Removes the control from Instances, empties the outer split's second panel, detaches
		/// each view from its engine before disposing it, and disposes the designer container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removing the control first means the Title numbers of the other open controls
				// close up at once.
				Instances.Remove(this);
				DesignControls.CtlDesigner.GetControls<Control>(SearchPanels.SymbolGridPanel.GetSecondPanel<SplitContainer>(parts.SplitView, 793, 814), 'Ǯ', 446).Clear();
				if (parts.InProgressView != null)
				{
					// Clearing Engine before the dispose call leaves the view with no engine
					// reference while it is being disposed.
					parts.InProgressView.Engine = null;
					DesignControls.CtlPayoffResultPreview.DisposeComponent<System.ComponentModel.Component>(parts.InProgressView, 959, 953);
					parts.InProgressView = null;
				}
				if (parts.ResultsView != null)
				{
					parts.ResultsView.Engine = null;
					DesignControls.CtlPayoffResultPreview.DisposeComponent<System.ComponentModel.Component>(parts.ResultsView, 688, 694);
					parts.ResultsView = null;
				}
				if (parts.TemplateList != null)
				{
					DesignControls.CtlPayoffResultPreview.DisposeComponent<System.ComponentModel.Component>(parts.TemplateList, 86, 80);
					parts.TemplateList = null;
				}
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The four underlying-list wrappers do nothing when underlyingList is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void AddUnderlying()
		{
			underlyingList?.AddUnderlying();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void RemoveSelectedUnderlyings()
		{
			underlyingList?.RemoveSelectedUnderlying();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void SelectAllUnderlyings()
		{
			underlyingList?.SelectAllUnderlying();
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void DeselectAllUnderlyings()
		{
			underlyingList?.DeselectAllUnderlying();
		}

		/// <summary>
		/// Checks the day range, copies the underlying list into both the master strategy and the
		/// parameters object, sets the expiry bounds on the strategy and its second leg, and then
		/// starts an engine whose completion calls OnSearchFinished.
		/// </summary>
		public void StartSearch()
		{
			int minDays = AutoBrief.CtlAutoBriefCollectionEditor.GetIntegerValue<IntegerInput>(parts.QuantityInput, 850, 782);
			int maxDays = AutoBrief.CtlAutoBriefCollectionEditor.GetIntegerValue<IntegerInput>(maxDaysInput, 957, 993);
			// Equal values pass; for example a minimum of 60 with a maximum of 50 focuses the
			// first input, shows a message and starts nothing.
			if (minDays > maxDays)
			{
				AutoBrief.CtlAutoBriefCollectionEditor.TryFocusControl<Control>(parts.QuantityInput, 653, 685);
				SearchPanels.SearchEditorPanel.ShowMessageForm<string, string, IWin32Window>(AutoBrief2.CtlCollectionEditor.ResolveText(typeof(SimpleDesign.CtlSimpleResultsList.CriteriaMatcher), 2121843366, null, 7), SearchPanels.TableLayoutHelper.GetText(null, 1911053353, 4), true, null, 1020, '\u038D');
				return;
			}
			// Both the master strategy and the parameters object receive the underlying data on
			// each run, so edits made since the last search are picked up.
			parts.Strategy.BaseQuantity = underlyingList.BaseQuantity;
			parts.Strategy.Underlyings = underlyingList.Underlyings;
			parts.Strategy.ChainsToSkip = underlyingList.ChainsToSkip;
			parts.Strategy.Dividends = underlyingList.Dividends;
			parts.Strategy.TradingClassFilters = underlyingList.TradingClassFilters;
			// The master strategy is limited to 10 expiries on every run.
			SearchPanels.SearchWizardPanel.SetMaxExpiries<SearchMasterStrategy>(parts.Strategy, 10, 'ʿ', 737);
			IxroLio.Search.UI.Properties.Resources.SetMinExpiryDays<SearchStrategy>(strategy, minDays, 779, '̴');
			SearchPanels.SymbolGridPanel.SetMaxExpiryDays<SearchStrategy>(strategy, maxDays, 980, 'Ϙ');
			// Index 1 is leg B, the put; because leg C's expiry follows leg B, the days-to-expiry
			// window built below bounds both option legs.
			SearchLeg leg = strategy.Legs[1];
			SearchOptionDaysToExpiry daysToExpiry = new SearchOptionDaysToExpiry();
			SearchPanels.AutoBriefPanel.SetMinLifeDays<SearchOptionDaysToExpiry>(daysToExpiry, minDays, 649, 715);
			SimpleDesign.CtlSimpleResultsList.ResultItem.SetMaxLifeDays<SearchOptionDaysToExpiry>(daysToExpiry, maxDays, 455, 491);
			SearchPanels.SearchResultsView.SetOptionExpiry<SearchOptionDaysToExpiry, SearchLeg>(leg, daysToExpiry, 909, 994);
			parts.Parameters.BaseQuantity = underlyingList.BaseQuantity;
			parts.Parameters.Underlyings = underlyingList.Underlyings;
			parts.Parameters.ChainsToSkip = underlyingList.ChainsToSkip;
			parts.Parameters.Dividends = underlyingList.Dividends;
			EventHandler eventHandler = OnSearchFinished;
			// OnSearchFinished is passed as the completion handler, and it receives the engine as
			// its sender.
			object result = SearchPanels.TableLayoutHelper.RunSearch<EventHandler, SearchMasterStrategy>(parts.Strategy, eventHandler, 1, false, true, 'Ȕ', 532);
			SearchEngine engine = result as SearchEngine;
			// If no SearchEngine comes back, an error is shown and the current progress and
			// results views stay as they are.
			if (engine == null)
			{
				beeUI.beeDialogs.ShowTaskError(SearchPanels.StrategyEditorControl2.DecodeStringEntry(2, typeof(SearchPanels.ReferenceLegEditor), null, 1048178625), SearchPanels.StrategyPanel.LookupDecodedString(620196151, 8, 3), true, null);
				return;
			}
			// The previous results view and its engine are released before the new engine is
			// handed to the progress view, which then replaces whatever the second panel held.
			RemoveResultsView();
			parts.InProgressView.Engine = engine;
			parts.SplitView.Panel2.Controls.Clear();
			parts.SplitView.Panel2.Controls.Add(parts.InProgressView);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void OpenSelectedStrategy()
		{
			parts.ResultsView?.CreateStrategy();
		}

		/// <summary>
		/// Gathers the two day inputs and the underlying list into a SearchState, asks the user for
		/// a path and writes the state there; cancelling the dialog saves nothing.
		/// </summary>
		public void SaveToFile()
		{
			SearchState state = new SearchState();
			state.MinDays = AutoBrief.CtlAutoBriefCollectionEditor.GetIntegerValue<IntegerInput>(parts.QuantityInput, 292, 376);
			state.MaxDays = AutoBrief.CtlAutoBriefCollectionEditor.GetIntegerValue<IntegerInput>(maxDaysInput, 611, 575);
			state.BaseQuantity = underlyingList.BaseQuantity;
			state.Underlyings = underlyingList.Underlyings;
			state.ChainsToSkip = underlyingList.ChainsToSkip;
			state.Dividends = underlyingList.Dividends;
			state.TradingClassFilters = underlyingList.TradingClassFilters;
			// The default folder is a subfolder of the documents folder with an empty suggested
			// name; a previous fileName replaces both with its own folder and name.
			string folder = SearchPanels.ControlHelpers.CombinePaths<string, string, string>(SearchPanels.StrategyEditorControl.GetDocumentsFolder('Ĝ', 260), DesignControls.CtlDesigner.DecodeStringTable(0L, typeof(SearchPanels.MainRibbonForm.ButtonSetRef), 192675843, 1), AutoBrief2.CtlCollectionEditor.ResolveText(typeof(SimpleDesign.CtlSimpleResultsList.ResultItem), 2121843283, null, 5), 912, 944);
			string text = string.Empty;
			if (!SearchPanels.SearchLegEditor.IsNullOrEmpty<string>(fileName, 782, 785))
			{
				folder = SearchPanels.SearchResultsGrid.GetDirectory<string>(fileName, 291, 343);
				text = SearchPanels.LegStrikesEditor.GetFileNameWithoutPath<string>(fileName, 15, 'X');
			}
			SearchPanels.ImagePreviewControl.EnsureDirectory<string>(folder, 'ǻ', 'Ƭ');
			string path = beeUI.Globals.SaveDialog(SearchPanels.StrategyPanel.LookupDecodedString(620196575, 2, 1), folder, text);
			// An empty path means the dialog was cancelled.
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			// Save logs its own exception and returns false, so only a message box is needed here.
			if (!state.Save(path))
			{
				MessageBox.Show(this, "The file could not be saved.", Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// fileName is updated only when Save returned true.
			fileName = path;
		}

		/// <summary>
		/// Lets the user pick a saved file, reads it into a SearchState, and copies the values into
		/// the inputs and the underlying list before refreshing the list.
		/// </summary>
		public void LoadFromFile()
		{
			string text = SearchPanels.ControlHelpers.CombinePaths<string, string, string>(SearchPanels.StrategyEditorControl.GetDocumentsFolder('˃', 731), DesignControls.CtlDesigner.DecodeStringTable(6L, typeof(SearchPanels.LegEditorControl3.ActionInvoker), 192675846, 4), AutoBrief2.CtlCollectionEditor.ResolveText(typeof(DesignControls.CtlUnderlyingList.SelectionItem), 2121843282, null, 4), 462, 494);
			SearchPanels.ImagePreviewControl.EnsureDirectory<string>(text, 'ͽ', '̪');
			object obj = SearchPanels.ExpiryOptionsPanel.ShowOpenDialog(SearchPanels.StrategyPanel.LookupDecodedString(620196566, 0, 8), text, AutoBrief2.CtlCollectionEditor.ResolveText(typeof(SimpleDesign.FormSimpleTemplateSelection.ChainDisplay), 2121843705, null, 4), 826, '̰');
			string text2 = (string)obj;
			// A cancelled dialog, a missing file or a file that fails to read all return without a
			// message and leave fileName unchanged.
			if (SearchPanels.SearchLegEditor.IsNullOrEmpty<string>(text2, 929, 958))
			{
				return;
			}
			if (!SearchPanels.ControlHelpers.FileExists<string>(text2, 372, 363))
			{
				return;
			}
			// Passing true has Load log any read error; the error itself is discarded here.
			SearchState state = SearchState.Load(text2, true, out _);
			if (state == null)
			{
				return;
			}
			SearchPanels.SymbolSelectorPanel.SetIntegerValue<IntegerInput>(parts.QuantityInput, state.MinDays, 716, 687);
			SearchPanels.SymbolSelectorPanel.SetIntegerValue<IntegerInput>(maxDaysInput, state.MaxDays, 444, 479);
			// Read leaves a collection null when its saved count is 0, so a file saved with no
			// underlyings keeps the list's current underlyings instead of clearing them.
			if (state.BaseQuantity != null)
			{
				underlyingList.BaseQuantity = state.BaseQuantity;
			}
			if (state.Underlyings != null)
			{
				underlyingList.Underlyings = state.Underlyings;
			}
			if (state.ChainsToSkip != null)
			{
				underlyingList.ChainsToSkip = state.ChainsToSkip;
			}
			if (state.Dividends != null)
			{
				underlyingList.Dividends = state.Dividends;
			}
			if (state.TradingClassFilters != null)
			{
				underlyingList.TradingClassFilters = state.TradingClassFilters;
			}
			// DisplayData is called after every collection is assigned so the list shows the
			// loaded values.
			underlyingList.DisplayData();
			fileName = text2;
		}

		/// <summary>
		/// Sizes the outer splitter from 0.3 of the control's height, limited by the call with 60,
		/// and the inner splitter from 0.8 of the width, kept between 1 and the width minus 350.
		/// </summary>
		private void OnControlResize(object sender, EventArgs e)
		{
			int val = (int)SearchPanels.SearchResultsView.RoundValue(SearchPanels.ReferenceLegEditor.GetControlHeight<Control>(this, 'ʌ', 690) * 0.3, 879, 782);
			val = SearchPanels.SearchPageControl.GetMaxValue(val, 60, 847, 798);
			SearchPanels.SearchEditorPanel.SetSplitterDistance<SplitContainer>(parts.SplitView, val, 'ȗ', 542);
			int val2 = (int)SearchPanels.SearchResultsView.RoundValue(SearchPanels.SearchEditorPanel.GetControlWidth<Control>(this, 786, '͡') * 0.8, 1006, 911);
			// For a measured width and base.Width of 1000, 800 is cut to 650; for 300, 240 is cut
			// to -50 and then raised to 1, so the distance never goes below 1.
			val2 = Math.Max(Math.Min(val2, base.Width - 350), 1);
			innerSplit.SplitterDistance = val2;
		}

		/// <summary>
		/// Takes the engine away from the results view, disposes it when present, and removes the
		/// view from the outer split's second panel; on the first search the view has no engine and
		/// nothing is disposed.
		/// </summary>
		private void RemoveResultsView()
		{
			SearchEngine engine = parts.ResultsView.Engine;
			// The view's Engine is cleared before the engine is disposed, so the view never holds
			// a disposed engine.
			parts.ResultsView.Engine = null;
			if (engine != null)
			{
				engine.Dispose();
			}
			DesignControls.CtlDesigner.GetControls<Control>(SearchPanels.SymbolGridPanel.GetSecondPanel<SplitContainer>(parts.SplitView, 976, 999), 'ŝ', 269).Remove(parts.ResultsView);
		}

		/// <summary>
		/// Builds the layout: parts.SidePanel holds parts.SplitView; the split's first panel holds
		/// innerSplit, whose left side is parts.LeftGroup with the underlying list and whose right
		/// side is parts.RightGroup with a table of captionLabel, parts.StatusLabel and the two day
		/// inputs; the split's second panel is filled at run time. Each BeginInit and suspended
		/// layout is closed by the matching EndInit and ResumeLayout at the end.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtlConversionStrategySearch));
			parts.SidePanel = new PanelEx();
			parts.RightGroup = new GroupPanel();
			parts.LayoutPanel = new beeUI.beeTableLayoutPanel();
			parts.LeftGroup = new GroupPanel();
			parts.SplitView = new SplitContainer();
			innerSplit = new SplitContainer();
			captionLabel = new System.Windows.Forms.Label();
			parts.StatusLabel = new System.Windows.Forms.Label();
			parts.QuantityInput = new IntegerInput();
			maxDaysInput = new IntegerInput();
			underlyingList = new DesignControls.CtlUnderlyingList();
			SearchPanels.ImagePreviewControl.PrepareControl<Control>(parts.SidePanel, 402, 'ǳ');
			SearchPanels.ImagePreviewControl.PrepareControl<Control>(parts.RightGroup, 102, '\a');
			SearchPanels.ImagePreviewControl.PrepareControl<Control>(parts.LayoutPanel, 879, '̎');
			SearchPanels.ImagePreviewControl.PrepareControl<Control>(parts.LeftGroup, 476, 'ƽ');
			((ISupportInitialize)parts.SplitView).BeginInit();
			SearchPanels.ImagePreviewControl.PrepareControl<Control>(SearchPanels.AutoBriefPanel2.GetSplitterPanel<SplitContainer>(parts.SplitView, 885, 818), 856, '̹');
			SearchPanels.ImagePreviewControl.PrepareControl<Control>(parts.SplitView, 493, 'ƌ');
			((ISupportInitialize)innerSplit).BeginInit();
			SearchPanels.ImagePreviewControl.PrepareControl<Control>(SearchPanels.AutoBriefPanel2.GetSplitterPanel<SplitContainer>(innerSplit, 338, 277), 504, 'ƙ');
			SearchPanels.ImagePreviewControl.PrepareControl<Control>(SearchPanels.SymbolGridPanel.GetSecondPanel<SplitContainer>(innerSplit, 729, 750), 608, 'ȁ');
			SearchPanels.ImagePreviewControl.PrepareControl<Control>(innerSplit, 148, 'õ');
			((ISupportInitialize)parts.QuantityInput).BeginInit();
			((ISupportInitialize)maxDaysInput).BeginInit();
			AutoBrief2.CtlCollectionEditor.SuspendAndInvalidate<Control>(this, 599, 636);

			SearchPanels.SearchWizardPanel.SetPanelCanvasColor<PanelEx>(parts.SidePanel, Color.Empty, 828, 869);
			AutoBrief.CtlAutoBriefItemEditor.SetPanelColorScheme<PanelEx>(parts.SidePanel, eDotNetBarStyle.StyleManagerControlled, 'ʛ', 752);
			DesignControls.CtlDesigner.GetControls<Control>(parts.SidePanel, 'Ð', 128).Add(parts.SplitView);
			SearchPanels.SymbolSelectorPanel.SetDisabledBackColor<PanelEx>(parts.SidePanel, Color.Empty, 783, 779);
			AutoBrief2.CtlCollectionEditor.ApplyResourcesTo<string, ComponentResourceManager, object>(resources, parts.SidePanel, SearchPanels.SearchResultsGrid.LookupString(6, null, 231281269), 'k', 96);
			SearchPanels.SearchResultsGrid.SetControlName<string, Control>(parts.SidePanel, SearchPanels.SearchResultsGrid.LookupString(6, null, 231281269), 'ɠ', 'ɧ');
			SearchPanels.StrategyEditorControl2.SetAlignment<ItemStyle>(SearchPanels.SearchResultSortControl.GetItemStyle<PanelEx>(parts.SidePanel, 1003, 1016), StringAlignment.Center, 551, 514);
			SearchPanels.AutoBriefPanel2.SetColorSchemePart<ColorEx>(SearchPanels.LegEditorControl2.ExtractItemStyleColor<ItemStyle>(SearchPanels.SearchResultSortControl.GetItemStyle<PanelEx>(parts.SidePanel, 95, 76), 401, 'Ǥ'), eColorSchemePart.PanelBackground, 94, 26);
			SearchPanels.SearchResultsView.SetBorderType<ItemStyle>(SearchPanels.SearchResultSortControl.GetItemStyle<PanelEx>(parts.SidePanel, 87, 68), eBorderType.SingleLine, 211, 'ñ');
			SearchPanels.AutoBriefPanel2.SetColorSchemePart<ColorEx>(SearchPanels.CheckBoxHelper.GetBorderColor<ItemStyle>(SearchPanels.SearchResultSortControl.GetItemStyle<PanelEx>(parts.SidePanel, 401, 386), 75, 121), eColorSchemePart.PanelBorder, 14, 74);
			SearchPanels.AutoBriefPanel2.SetColorSchemePart<ColorEx>(SearchPanels.LegEditorControl2.ExtractItemStyleColor<ItemStyle>(SearchPanels.SearchResultSortControl.GetItemStyle<PanelEx>(parts.SidePanel, 734, 717), 1001, 'Ο'), eColorSchemePart.PanelText, 658, 726);
			SearchPanels.LegEditorControl.SetGradientAngle<ItemStyle>(SearchPanels.SearchResultSortControl.GetItemStyle<PanelEx>(parts.SidePanel, 938, 953), 90, 315, 'Ŀ');

			SearchPanels.ControlHelpers.SetBackColor<Control>(parts.RightGroup, DesignControls.CtlDesigner.PickColor(74, 49), 1007, 'ϥ');
			SearchPanels.StrategyEditorControl2.SetCanvasColor<PanelControl>(parts.RightGroup, Color.Empty, 628, 512);
			AutoBrief.CtlAutoBriefItemEditor.SetPanelControlColorScheme<PanelControl>(parts.RightGroup, eDotNetBarStyle.StyleManagerControlled, 545, 'Ȑ');
			DesignControls.CtlDesigner.GetControls<Control>(parts.RightGroup, 'Ǭ', 444).Add(parts.LayoutPanel);
			SearchPanels.ImagePreviewControl.SetDisabledBackColor<GroupPanel>(parts.RightGroup, Color.Empty, 242, 154);
			AutoBrief2.CtlCollectionEditor.ApplyResourcesTo<string, ComponentResourceManager, object>(resources, parts.RightGroup, DesignControls.CtlDesigner.DecodeStringTable(3L, typeof(SearchPanels.MainRibbonForm.TabItemRef), 192675870, 6), 'Ǫ', 481);
			SearchPanels.SearchResultsGrid.SetControlName<string, Control>(parts.RightGroup, DesignControls.CtlDesigner.DecodeStringTable(10L, typeof(SearchPanels.StrategyEditorControl.StrategyTabState), 192675865, 1), 'Τ', 'Σ');
			SearchPanels.ReferenceLegEditor.SetColorSchemePart<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, '\u0099', 135), eColorSchemePart.PanelBackground2, 181, 136);
			SearchPanels.SearchResultsGrid.ApplyStyleBorder<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'Ǭ', 498), 90, 670, 730);
			SearchPanels.StrategyEditorControl.SetBackColorPart<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'ʐ', 654), eColorSchemePart.PanelBackground, 711, 694);
			SearchPanels.SearchResultSortControl.SetBottomBorder<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'ū', 373), eStyleBorderType.Solid, 'ˍ', 'ʍ');
			SearchPanels.SearchResultsGrid.ApplyStyleBorder<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'ʮ', 688), 1, 642, 711);
			SearchPanels.StrategyEditorControl.SetBorderColorPart<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'Ĥ', 314), eColorSchemePart.PanelBorder, 580, 526);
			SearchPanels.SymbolSelectorPanel.SetBorderLeftStyle<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'Ž', 355), eStyleBorderType.Solid, '̃', 799);
			DesignControls.CtlUnderlyingList.ApplyBorderWidths<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, '¥', 187), 1, 644, 'ː');
			SearchPanels.LegEditorControl3.ApplyBorderStyle<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'ͤ', 890), eStyleBorderType.Solid, 'ʃ', 'ˌ');
			SearchPanels.LegEditorControl3.ApplyBorderWidth<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'Ʒ', 425), 1, 'Ł', 367);
			SearchPanels.LegEditorControl3.ApplyBorderStyle<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'Ń', 349), eStyleBorderType.Solid, 'ˋ', 'ʛ');
			DesignControls.CtlUnderlyingList.ApplyBorderWidths<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, '˰', 750), 1, 878, '̻');
			SearchPanels.SearchResultsView.SetCornerDiameter<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'ļ', 290), 4, 366, 317);
			DesignControls.CtlDesigner.SetCornerType<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, '˲', 748), eCornerType.Rounded, 696, 683);
			SearchPanels.AutoBriefPanel2.SetTextAlignment<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'ʀ', 670), eStyleTextAlignment.Center, 'þ', 'ô');
			SearchPanels.SearchLegEditor.SetTextColorSchemePart<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'ʮ', 688), eColorSchemePart.PanelText, 299, 'ŭ');
			SearchPanels.AutoBriefPanel2.SetTextLineAlignment<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.RightGroup, 'ȍ', 531), eStyleTextAlignment.Near, 642, '˅');
			DesignControls.CtlDesigner.SetCornerType<ElementStyle>(SimpleDesign.CtlSimpleResultsList.ResultItem.GetMouseDownStyle<PanelControl>(parts.RightGroup, 964, 947), eCornerType.Square, 282, 265);
			DesignControls.CtlDesigner.SetCornerType<ElementStyle>(SearchPanels.LegEditorControl3.GetMouseOverStyle<PanelControl>(parts.RightGroup, 516, 626), eCornerType.Square, 378, 361);

			AutoBrief2.CtlCollectionEditor.ApplyResourcesTo<string, ComponentResourceManager, object>(resources, parts.LayoutPanel, AutoBrief2.CtlCollectionEditor.ResolveText(typeof(SearchPanels.SearchBriefPanel), 2121843319, null, 4), 'ɡ', 618);
			SearchPanels.SymbolSelectorPanel.AddLayoutControl<Control, TableLayoutControlCollection>(SearchPanels.TableLayoutHelper.GetLayoutControls<TableLayoutPanel>(parts.LayoutPanel, 715, 718), captionLabel, 1, 1, 759, 735);
			SearchPanels.SymbolSelectorPanel.AddLayoutControl<Control, TableLayoutControlCollection>(SearchPanels.TableLayoutHelper.GetLayoutControls<TableLayoutPanel>(parts.LayoutPanel, 385, 388), parts.StatusLabel, 1, 2, 55, 31);
			SearchPanels.SymbolSelectorPanel.AddLayoutControl<Control, TableLayoutControlCollection>(SearchPanels.TableLayoutHelper.GetLayoutControls<TableLayoutPanel>(parts.LayoutPanel, 289, 292), parts.QuantityInput, 2, 1, 326, 366);
			SearchPanels.SymbolSelectorPanel.AddLayoutControl<Control, TableLayoutControlCollection>(SearchPanels.TableLayoutHelper.GetLayoutControls<TableLayoutPanel>(parts.LayoutPanel, 372, 369), maxDaysInput, 2, 2, 1001, 961);
			SearchPanels.SearchResultsGrid.SetControlName<string, Control>(parts.LayoutPanel, AutoBrief2.CtlCollectionEditor.ResolveText(typeof(SearchPanels.ControlHelpers.FixedLayoutBlock), 2121843319, null, 4), 'Ň', 'ŀ');

			SearchPanels.ControlHelpers.SetBackColor<Control>(parts.LeftGroup, DesignControls.CtlDesigner.PickColor(841, 818), 891, 'ͱ');
			SearchPanels.StrategyEditorControl2.SetCanvasColor<PanelControl>(parts.LeftGroup, Color.Empty, 728, 684);
			AutoBrief.CtlAutoBriefItemEditor.SetPanelControlColorScheme<PanelControl>(parts.LeftGroup, eDotNetBarStyle.StyleManagerControlled, 777, '̸');
			DesignControls.CtlDesigner.GetControls<Control>(parts.LeftGroup, 'ͫ', 827).Add(underlyingList);
			SearchPanels.ImagePreviewControl.SetDisabledBackColor<GroupPanel>(parts.LeftGroup, Color.Empty, 169, 193);
			AutoBrief2.CtlCollectionEditor.ApplyResourcesTo<string, ComponentResourceManager, object>(resources, parts.LeftGroup, DesignControls.CtlDesigner.DecodeStringTable(13L, typeof(SearchPanels.SymbolSelectionForm), 192675860, 7), 'ɡ', 618);
			SearchPanels.SearchResultsGrid.SetControlName<string, Control>(parts.LeftGroup, DesignControls.CtlDesigner.DecodeStringTable(12L, typeof(SearchPanels.MainRibbonForm.ButtonSetRef), 192675862, 5), 'Ǎ', 'Ǌ');
			SearchPanels.ReferenceLegEditor.SetColorSchemePart<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, 'Ƙ', 390), eColorSchemePart.PanelBackground2, 576, 637);
			SearchPanels.SearchResultsGrid.ApplyStyleBorder<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, 'ƞ', 384), 90, 279, 339);
			SearchPanels.StrategyEditorControl.SetBackColorPart<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, 'τ', 986), eColorSchemePart.PanelBackground, 718, 703);
			SearchPanels.SearchResultSortControl.SetBottomBorder<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, '\u000C', 18), eStyleBorderType.Solid, 'ǯ', 'Ư');
			SearchPanels.SearchResultsGrid.ApplyStyleBorder<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, '\u0019', 7), 1, 1011, 950);
			SearchPanels.StrategyEditorControl.SetBorderColorPart<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, '7', 41), eColorSchemePart.PanelBorder, 763, 689);
			SearchPanels.SymbolSelectorPanel.SetBorderLeftStyle<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, '\u034F', 849), eStyleBorderType.Solid, 'Μ', 896);
			DesignControls.CtlUnderlyingList.ApplyBorderWidths<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, '\u0012', 12), 1, 506, 'Ʈ');
			SearchPanels.LegEditorControl3.ApplyBorderStyle<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, '"', 60), eStyleBorderType.Solid, '˫', 'ʤ');
			SearchPanels.LegEditorControl3.ApplyBorderWidth<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, 'ɡ', 639), 1, 'ρ', 1007);
			SearchPanels.LegEditorControl3.ApplyBorderStyle<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, 'ʬ', 690), eStyleBorderType.Solid, 'ǎ', 'ƞ');
			DesignControls.CtlUnderlyingList.ApplyBorderWidths<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, 'Ȁ', 542), 1, 968, 'Ν');
			SearchPanels.SearchResultsView.SetCornerDiameter<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, 'ż', 354), 4, 504, 427);
			DesignControls.CtlDesigner.SetCornerType<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, '͢', 892), eCornerType.Rounded, 790, 773);
			SearchPanels.AutoBriefPanel2.SetTextAlignment<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, 'ɒ', 588), eStyleTextAlignment.Center, 'Ͷ', 'ͼ');
			SearchPanels.SearchLegEditor.SetTextColorSchemePart<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, 'Ȳ', 556), eColorSchemePart.PanelText, 290, 'Ť');
			SearchPanels.AutoBriefPanel2.SetTextLineAlignment<ElementStyle>(SearchPanels.ControlBinder.GetStyle<PanelControl>(parts.LeftGroup, '!', 63), eStyleTextAlignment.Near, 486, 'ơ');
			DesignControls.CtlDesigner.SetCornerType<ElementStyle>(SimpleDesign.CtlSimpleResultsList.ResultItem.GetMouseDownStyle<PanelControl>(parts.LeftGroup, 775, 880), eCornerType.Square, 999, 1012);
			SearchPanels.LegEditorControl3.GetMouseOverStyle<PanelControl>(parts.LeftGroup, 957, 971).CornerType = eCornerType.Square;

			resources.ApplyResources(parts.SplitView, AutoBrief2.CtlCollectionEditor.ResolveText(typeof(SearchPanels.LegEditorControl2.ReferenceExpiry2Handlers), 2121843305, null, 1));
			parts.SplitView.Name = AutoBrief2.CtlCollectionEditor.ResolveText(typeof(SearchPanels.LegEditorControl3.ColumnId), 2121843310, null, 6);
			parts.SplitView.Panel1.Controls.Add(innerSplit);
			resources.ApplyResources(parts.SplitView.Panel1, SearchPanels.StrategyPanel.LookupDecodedString(620196579, 12, 3));
			resources.ApplyResources(parts.SplitView.Panel2, AutoBrief2.CtlCollectionEditor.ResolveText(typeof(SearchPanels.StrategyEditorControl.EditorRemover), 2121843309, null, 0));

			resources.ApplyResources(innerSplit, SearchPanels.StrategyEditorControl2.DecodeStringEntry(8, typeof(AutoBrief.CtlAutoBriefItemEditor.ComponentMatcher), null, 1048178661));
			innerSplit.Name = SearchPanels.StrategyEditorControl2.DecodeStringEntry(6, typeof(SearchPanels.ControlHelpers), null, 1048178667);
			innerSplit.Panel1.Controls.Add(parts.LeftGroup);
			resources.ApplyResources(innerSplit.Panel1, SearchPanels.TableLayoutHelper.GetText(null, 1911053417, 8));
			innerSplit.Panel2.Controls.Add(parts.RightGroup);
			resources.ApplyResources(innerSplit.Panel2, SearchPanels.StrategyEditorControl2.DecodeStringEntry(5, typeof(SearchPanels.MainRibbonForm.TabStrategyBinder), null, 1048178661));

			resources.ApplyResources(captionLabel, SearchPanels.TableLayoutHelper.GetText(null, 1911053436, 7));
			captionLabel.Name = SearchPanels.TableLayoutHelper.GetText(null, 1911053436, 7);

			resources.ApplyResources(parts.StatusLabel, SearchPanels.SearchResultsGrid.LookupString(4, null, 231281258));
			parts.StatusLabel.Name = SearchPanels.SearchResultsGrid.LookupString(8, null, 231281254);

			parts.QuantityInput.BackgroundStyle.Class = SearchPanels.SearchMainForm.ResolveString('K', 1, 956786212, 15L);
			parts.QuantityInput.BackgroundStyle.CornerType = eCornerType.Square;
			parts.QuantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(parts.QuantityInput, DesignControls.CtlDesigner.DecodeStringTable(11L, typeof(SimpleDesign.CtlSimpleResultsList.ResultItem), 192676845, 3));
			parts.QuantityInput.MinValue = 1;
			parts.QuantityInput.Name = DesignControls.CtlDesigner.DecodeStringTable(10L, typeof(SimpleDesign.FormSimpleTemplateSelection.StringTransforms), 192676840, 6);
			parts.QuantityInput.ShowUpDown = true;
			parts.QuantityInput.Value = 1;

			maxDaysInput.BackgroundStyle.Class = SearchPanels.SearchMainForm.ResolveString('\u0085', 6, 956786211, 10L);
			maxDaysInput.BackgroundStyle.CornerType = eCornerType.Square;
			maxDaysInput.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(maxDaysInput, SearchPanels.SearchMainForm.ResolveString('Ú', 8, 956786229, 11L));
			maxDaysInput.MinValue = 1;
			maxDaysInput.Name = SearchPanels.SearchMainForm.ResolveString('Ì', 7, 956786234, 8L);
			maxDaysInput.ShowUpDown = true;
			maxDaysInput.Value = 1;

			resources.ApplyResources(underlyingList, SearchPanels.SearchMainForm.ResolveString('Q', 1, 956785767, 15L));
			underlyingList.Name = SearchPanels.SearchMainForm.ResolveString('µ', 1, 956785767, 3L);

			resources.ApplyResources(this, SearchPanels.StrategyEditorControl2.DecodeStringEntry(6, typeof(SearchPanels.SearchResultsPanel), null, 1048178289));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(parts.SidePanel);
			base.Name = DesignControls.CtlDesigner.DecodeStringTable(6L, typeof(CtlSearchResultsList), 192676845, 4);
			parts.SidePanel.ResumeLayout(false);
			parts.RightGroup.ResumeLayout(false);
			parts.LayoutPanel.ResumeLayout(false);
			parts.LayoutPanel.PerformLayout();
			parts.LeftGroup.ResumeLayout(false);
			parts.SplitView.Panel1.ResumeLayout(false);
			((ISupportInitialize)parts.SplitView).EndInit();
			parts.SplitView.ResumeLayout(false);
			innerSplit.Panel1.ResumeLayout(false);
			innerSplit.Panel2.ResumeLayout(false);
			((ISupportInitialize)innerSplit).EndInit();
			innerSplit.ResumeLayout(false);
			((ISupportInitialize)parts.QuantityInput).EndInit();
			((ISupportInitialize)maxDaysInput).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Runs when a search completes; it drops an engine that is not a SearchEngine, disposes
		/// the engine when either control check returns true, and otherwise queues
		/// ProgressHandler.ShowResults with BeginInvoke so it runs on the control's own thread.
		/// </summary>
		private void OnSearchFinished(object sender, EventArgs e)
		{
			ProgressHandler handler = new ProgressHandler();
			handler.Owner = this;
			handler.Engine = sender as SearchEngine;
			if (handler.Engine == null)
			{
				return;
			}
			// When this branch is taken the engine is disposed here, because no view will receive
			// it.
			if (AutoBrief.CtlAutoBriefCollectionEditor.TryFocusControl<Control>(this, 273, 270) || SearchPanels.AutoBriefPanel2.IsControlUsable<Control>(this, '̇', 795))
			{
				SearchPanels.SearchEditorPanel.DisposeEngine<SearchEngine>(handler.Engine, '\u001F', '3');
				handler.Engine = null;
				return;
			}
			// The handler carries the engine and this control, so ShowResults can reach the
			// control's views once it is invoked.
			base.BeginInvoke(new MethodInvoker(handler.ShowResults));
		}

		/// <summary>
		/// Holds the inputs that are saved to or loaded from a file; some properties keep their
		/// values in an inner SearchPanels.SearchResultsPanel.SearchState object and the rest in
		/// the fields here.
		/// </summary>
		internal sealed class SearchState
		{
			private int maxDays;

			private Dictionary<string, double> baseQuantity;

			private List<SymbolSelection> chainsToSkip;

			private Dictionary<string, TradingClassFilter> tradingClassFilters;

			private SearchPanels.SearchResultsPanel.SearchState state = new SearchPanels.SearchResultsPanel.SearchState();

			public int MinDays
			{
				get { return state.Version; }
				set { state.Version = value; }
			}

			public int MaxDays
			{
				get { return maxDays; }
				set { maxDays = value; }
			}

			public Dictionary<string, double> BaseQuantity
			{
				get { return baseQuantity; }
				set { baseQuantity = value; }
			}

			public ObservableCollection<SymbolSelection> Underlyings
			{
				get { return state.Selections; }
				set { state.Selections = value; }
			}

			public List<SymbolSelection> ChainsToSkip
			{
				get { return chainsToSkip; }
				set { chainsToSkip = value; }
			}

			public Dictionary<string, renlaVel.Dividends> Dividends
			{
				get { return state.DividendsBySymbol; }
				set { state.DividendsBySymbol = value; }
			}

			public Dictionary<string, TradingClassFilter> TradingClassFilters
			{
				get { return tradingClassFilters; }
				set { tradingClassFilters = value; }
			}

			public int Priority
			{
				get { return state.Priority; }
				set { state.Priority = value; }
			}

			/// <summary>
			/// Writes, into a memory buffer, a fixed header value, the value 1, the two day values,
			/// count-prefixed sections for base quantity, underlyings, chains to skip, dividends
			/// and trading class filters, and the priority; the buffer is then passed with the
			/// caller's writer to calneVo.LoadSave.Write.
			/// </summary>
			internal void Write(BinaryWriter writer)
			{
				// A null writer writes nothing.
				if (writer == null)
				{
					return;
				}
				using (MemoryStream memoryStream = new MemoryStream())
				{
					using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
					{
						// Read rejects any data whose first integer differs from this value.
						SearchPanels.SearchWizardPanel.WriteInt<BinaryWriter>(binaryWriter, 239764547, 814, '̥');
						SearchPanels.SearchWizardPanel.WriteInt<BinaryWriter>(binaryWriter, 1, 9, '\u0002');
						SearchPanels.SearchWizardPanel.WriteInt<BinaryWriter>(binaryWriter, MinDays, 688, 'ʻ');
						SearchPanels.SearchWizardPanel.WriteInt<BinaryWriter>(binaryWriter, MaxDays, 220, '×');
						// A null collection is written as a count of 0 with no entries, so it
						// reads back as null rather than empty.
						SearchPanels.SearchWizardPanel.WriteInt<BinaryWriter>(binaryWriter, BaseQuantity?.Count ?? 0, 110, 'e');
						if (BaseQuantity != null)
						{
							foreach (KeyValuePair<string, double> item in BaseQuantity)
							{
								SearchPanels.StrategyEditorControl2.WriteKey<string, BinaryWriter>(binaryWriter, item.Key, '\u009B', 137);
								SearchPanels.LegEditorControl.WriteDouble(binaryWriter, item.Value, 1002, 'φ');
							}
						}
						SearchPanels.SearchWizardPanel.WriteInt<BinaryWriter>(binaryWriter, Underlyings?.Count ?? 0, 943, 'Τ');
						if (Underlyings != null)
						{
							foreach (SymbolSelection selection in Underlyings)
							{
								DesignControls.CtlPayoffResultPreview.WriteSymbolSelection<BinaryWriter, SymbolSelection>(binaryWriter, selection, 'œ', 283);
							}
						}
						SearchPanels.SearchWizardPanel.WriteInt<BinaryWriter>(binaryWriter, ChainsToSkip?.Count ?? 0, 608, 'ɫ');
						if (ChainsToSkip != null)
						{
							foreach (SymbolSelection selection2 in ChainsToSkip)
							{
								DesignControls.CtlPayoffResultPreview.WriteSymbolSelection<BinaryWriter, SymbolSelection>(binaryWriter, selection2, '\u0087', 207);
							}
						}
						SearchPanels.SearchWizardPanel.WriteInt<BinaryWriter>(binaryWriter, Dividends?.Count ?? 0, 658, 'ʙ');
						if (Dividends != null)
						{
							foreach (KeyValuePair<string, renlaVel.Dividends> item2 in Dividends)
							{
								SearchPanels.StrategyEditorControl2.WriteKey<string, BinaryWriter>(binaryWriter, item2.Key, '̅', 791);
								SearchPanels.AutoBriefPanel.WriteDividends<renlaVel.Dividends, BinaryWriter>(binaryWriter, item2.Value, 859, '̍');
							}
						}
						SearchPanels.SearchWizardPanel.WriteInt<BinaryWriter>(binaryWriter, TradingClassFilters?.Count ?? 0, 574, 'ȵ');
						if (TradingClassFilters != null)
						{
							foreach (KeyValuePair<string, TradingClassFilter> item3 in TradingClassFilters)
							{
								binaryWriter.Write(item3.Key);
								IxroLio.Search.Engine.SerializationSupport.Write(binaryWriter, item3.Value);
							}
						}
						// Priority is written last and Read reads it last, so any new field must
						// be added to both methods at the same place.
						binaryWriter.Write(Priority);
						calneVo.LoadSave.Write(writer, memoryStream);
					}
				}
			}

			/// <summary>
			/// Mirrors Write: the whole stored block goes into a memory stream, the header is
			/// checked, and each section is read in the same order; a null reader or a wrong header
			/// gives null.
			/// </summary>
			internal static SearchState Read(BinaryReader reader)
			{
				if (reader == null)
				{
					return null;
				}
				using (MemoryStream memoryStream = new MemoryStream())
				{
					// The stream is rewound to 0 after filling, so reading starts at the header.
					SearchPanels.MoneynessRangePanel.ReadFromStream(reader, memoryStream, '͜', '̑');
					SearchPanels.ControlHelpers.SeekStream<Stream>(memoryStream, 0L, SeekOrigin.Begin, 821, 774);
					using (BinaryReader binaryReader = new BinaryReader(memoryStream))
					{
						if (SearchPanels.ControlHelpers.ReadInt<BinaryReader>(binaryReader, 402, 388) != 239764547)
						{
							return null;
						}
						// The value written as 1 is read to keep the position aligned and is not
						// checked.
						SearchPanels.ControlHelpers.ReadInt<BinaryReader>(binaryReader, 1004, 1018);
						SearchState result = new SearchState();
						result.MinDays = SearchPanels.ControlHelpers.ReadInt<BinaryReader>(binaryReader, 862, 840);
						result.MaxDays = SearchPanels.ControlHelpers.ReadInt<BinaryReader>(binaryReader, 994, 1012);

						int count = SearchPanels.ControlHelpers.ReadInt<BinaryReader>(binaryReader, 714, 732);
						// A count of 0 or less leaves the collection null.
						if (count > 0)
						{
							if (result.BaseQuantity == null)
							{
								result.BaseQuantity = new Dictionary<string, double>();
							}
							for (int i = 0; i < count; i++)
							{
								object key = IxroLio.Search.UI.Properties.Resources.ReadStringValue<BinaryReader>(binaryReader, 981, 916);
								double value = SearchPanels.SearchPageControl.ReadDoubleValue(binaryReader, 490, 503);
								// Dictionary.Add throws on a duplicate or null key; Load catches
								// that and returns null for the whole file.
								result.BaseQuantity.Add(key as string, value);
							}
						}

						count = SearchPanels.ControlHelpers.ReadInt<BinaryReader>(binaryReader, 398, 408);
						if (count > 0)
						{
							if (result.Underlyings == null)
							{
								result.Underlyings = new ObservableCollection<SymbolSelection>();
							}
							for (int j = 0; j < count; j++)
							{
								result.Underlyings.Add(SearchPanels.LegStrikesEditor.ReadSymbolSelection<BinaryReader>(binaryReader, true, 'υ', 'ϰ'));
							}
						}

						count = SearchPanels.ControlHelpers.ReadInt<BinaryReader>(binaryReader, 493, 507);
						if (count > 0)
						{
							if (result.ChainsToSkip == null)
							{
								result.ChainsToSkip = new List<SymbolSelection>();
							}
							for (int k = 0; k < count; k++)
							{
								result.ChainsToSkip.Add(SearchPanels.LegStrikesEditor.ReadSymbolSelection<BinaryReader>(binaryReader, true, 'ͪ', '͟'));
							}
						}

						count = SearchPanels.ControlHelpers.ReadInt<BinaryReader>(binaryReader, 441, 431);
						if (count > 0)
						{
							if (result.Dividends == null)
							{
								result.Dividends = new Dictionary<string, renlaVel.Dividends>();
							}
							for (int l = 0; l < count; l++)
							{
								object key2 = IxroLio.Search.UI.Properties.Resources.ReadStringValue<BinaryReader>(binaryReader, 294, 359);
								object dividends = DesignControls.CtlUnderlyingList.LoadDividends<BinaryReader>(binaryReader, 'ͨ', 794);
								// A dividends entry that does not load as renlaVel.Dividends
								// is skipped. Its bytes have still been read, so the fields after
								// it stay aligned.
								if (dividends is renlaVel.Dividends)
								{
									result.Dividends.Add((string)key2, dividends as renlaVel.Dividends);
								}
							}
						}

						count = SearchPanels.ControlHelpers.ReadInt<BinaryReader>(binaryReader, 897, 919);
						if (count > 0)
						{
							if (result.TradingClassFilters == null)
							{
								result.TradingClassFilters = new Dictionary<string, TradingClassFilter>();
							}
							for (int m = 0; m < count; m++)
							{
								string key3 = binaryReader.ReadString();
								TradingClassFilter filter = IxroLio.Search.Engine.SerializationSupport.ReadTradingClassFilter(binaryReader) as TradingClassFilter;
								// As with dividends, an entry that does not read as a
								// TradingClassFilter is dropped, while its key and bytes have
								// already been consumed.
								if (filter != null)
								{
									result.TradingClassFilters.Add(key3, filter);
								}
							}
						}

						// Data that ends before the priority makes ReadInt32 throw, which Load
						// turns into a null result.
						result.Priority = binaryReader.ReadInt32();
						return result;
					}
				}
			}

			/// <summary>
			/// Returns null for a missing file; otherwise it opens the file for reading while
			/// letting others read and write it, decompresses it with GZip and reads the state.
			/// </summary>
			public static SearchState Load(string path, bool logErrors, out Exception error)
			{
				error = null;
				if (!SearchPanels.ControlHelpers.FileExists<string>(path, 655, 656))
				{
					return null;
				}
				try
				{
					// The using blocks close the reader, the GZip stream and the file even when
					// Read throws.
					using (FileStream inputStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					using (GZipStream gzipStream = new GZipStream(inputStream, CompressionMode.Decompress, false))
					using (BinaryReader reader = new BinaryReader(gzipStream))
					{
						return Read(reader);
					}
				}
				catch (Exception ex)
				{
					// Every exception is caught; the caller gets it through error, and it is
					// logged only when logErrors is true.
					error = ex;
					if (logErrors)
					{
						SearchUI.SelectLogger(862, 812).Error(ex);
					}
				}
				return null;
			}

			/// <summary>
			/// Overwrites or creates the file at path, writes the state through a GZip stream, and
			/// returns false after logging any exception.
			/// </summary>
			public bool Save(string path)
			{
				try
				{
					// FileMode.Create truncates an existing file before it is written.
					using (Stream output = new FileStream(path, FileMode.Create))
					using (GZipStream stream = new GZipStream(output, CompressionMode.Compress, false))
					using (BinaryWriter writer = new BinaryWriter(stream))
					{
						Write(writer);
					}
				}
				catch (Exception ex)
				{
					// The write stops at the exception, so the file at path may hold only part of
					// the data when false is returned.
					SearchPanels.TableLayoutHelper.LogError<Logger, Exception>(SearchUI.SelectLogger(1020, 910), ex, 'ι', 'ϝ');
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Carries the finished engine and the control that started the search so that ShowResults
		/// can run later through BeginInvoke.
		/// </summary>
		internal sealed class ProgressHandler
		{
			public SearchEngine Engine;

			public CtlConversionStrategySearch Owner;

			/// <summary>
			/// Empties the outer split's second panel, detaches the progress view, shows any error
			/// message from the engine, and then shows the results view bound to the engine before
			/// refreshing the underlying list.
			/// </summary>
			internal void ShowResults()
			{
				DesignControls.CtlDesigner.GetControls<Control>(SearchPanels.SymbolGridPanel.GetSecondPanel<SplitContainer>(Owner.parts.SplitView, 317, 266), 'υ', 917).Clear();
				Owner.parts.InProgressView.Engine = null;
				// An engine error is reported, and its results are still shown afterwards.
				if (!SearchPanels.SearchLegEditor.IsNullOrEmpty<string>(SearchPanels.CheckBoxHelper.GetErrorMessage<SearchEngine>(Engine, 236, 140), 704, 735))
				{
					SearchPanels.ReferenceLegEditor.ShowTaskErrorForm<IWin32Window, string, string>(SearchPanels.StrategyEditorControl2.DecodeStringEntry(0, typeof(SearchPanels.MainRibbonForm), null, 1048178627), SearchPanels.CheckBoxHelper.GetErrorMessage<SearchEngine>(Engine, 416, 448), false, null, 316, 317);
				}
				// The results view keeps this engine until the next StartSearch calls
				// RemoveResultsView, which disposes it.
				Owner.parts.ResultsView.Engine = Engine;
				Owner.parts.SplitView.Panel2.Controls.Add(Owner.parts.ResultsView);
				Owner.underlyingList.DisplayData();
			}
		}
	}
}
