/*
 * Hosts a strategy's snapshots as dock tabs, one ctlStrategyEvolutionSegment per period, and ties
 * the tab code into the part-control lifecycle. The constructor sets defaults, runs
 * InitializeComponent and then subscribes the tab handlers to the bar manager it created. A full
 * redraw rebuilds every tab, a plain redraw only redraws the existing segments, and Dispose closes
 * them all.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using IxroLio.StrategyEvolution;
using IxroLio.StrategyEvolution.Resources;
using IxroLio.UI;

namespace StrategyWorkspace {
	internal sealed partial class StrategyWorkspaceControl : AbstractPartControl {
		private ChartHelper.WorkspaceControlSet controlSet;
		private bool closingTabs;
		private PeriodicityPair periodicity;
		private WorkspaceMode mode;
		private DockContainerItem activeDockItem;

		/// <summary>
		/// controlSet and its snapshot dictionary must exist before InitializeComponent, which
		/// stores the designer controls into controlSet. The defaults are single-day periods shown
		/// newest first.
		/// </summary>
		public StrategyWorkspaceControl() {
			controlSet = new ChartHelper.WorkspaceControlSet();

			periodicity = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
			controlSet.Ⴄ = new ConcurrentDictionary<DateTime, StrategyContextSnapshot>();
			mode = WorkspaceMode.Descending;

			InitializeComponent();

			ctlStrategyEvolutionSegment.ChartPropertyHelper.RefreshControl<Control>(this, 703, 749);
			// A window handle is created up front when the control is not yet shown.
			if(!ctlStrategyEvolutionSegment.IsControlShown<Control>(this, 695, 641))
				this.CreateHandle();

			ResourceHelpers.ApplyAutoSizeAfterRedraw<AbstractPartControl>(this, true, 583, 'Ȼ');
			frmStrategyEvolution.BindDockContainerChanged<DotNetBarManager, ActiveDockContainerChangedEventHandler>(controlSet.Ⴈ, new ActiveDockContainerChangedEventHandler(this.OnActiveDockContainerChanged), 136, 207);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SubscribeDockTabEvents<DotNetBarManager, DockTabClosingEventHandler>(controlSet.Ⴈ, new DockTabClosingEventHandler(this.OnDockTabClosing), 339, 351);
			ctlStrategyEvolutionSegment.ChartPropertyHelper.SubscribeDockTabEvents<DotNetBarManager, DockTabClosingEventHandler>(controlSet.Ⴈ, new DockTabClosingEventHandler(this.RemoveClosingTab), 799, 786);
			controlSet.Ⴈ.BarDock += this.OnBarDock;

			controlSet.Ⴈ.EnableDockCtrlTabKey = true;
		}

		/// <summary>
		/// RefreshWorkspace closes all tabs, disposing their segments, before the components and
		/// the grouped snapshots are released.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				RefreshWorkspace();
				if (components != null) {
					components.Dispose();
					components = null;
				}
				controlSet.Ⴄ.Clear();
			}
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m) {
			ChartHelper.Ⴀ(ref m, 339, 340);
			base.WndProc(ref m);
		}

		protected override void INT_AutoSize() {
			m_autoSize = false;
		}

		protected override void INT_FullRedraw() {
			ReloadSnapshots();
		}

		/// <summary>
		/// Redraws only segments that already exist; GetItemControl skips tabs that host anything
		/// else.
		/// </summary>
		protected override void INT_Redraw() {
			foreach (var item in GetDockItems())
				if(GetItemControl(item) is ctlStrategyEvolutionSegment f)
					frmStrategyEvolution.RedrawPart<AbstractPartControl>(f, 1016, 1015);
		}

		/// <summary>
		/// Resize marks the control for auto-sizing, and INT_AutoSize just clears that mark again.
		/// </summary>
		private void OnControlResize(object sender, EventArgs e) {
			m_autoSize = true;
		}
	}
}
