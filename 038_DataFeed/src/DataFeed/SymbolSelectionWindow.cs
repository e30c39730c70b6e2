/*
 * A symbol-selection form whose mode and filter settings are queued, not written directly. Each
 * setter adds an assignment to postLoadingActions and calls RunPostLoadingActions. That method
 * does nothing while the loading flag is true. Off the UI thread, it sends message 2025 to the
 * form's own handle so WndProc reruns it on the owning thread. Static helpers parse market IDs and
 * forward calls to grid and input controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using calneVo;

namespace DataFeed {
	public partial class SymbolSelectionWindow : DevComponents.DotNetBar.Metro.MetroForm {
		protected readonly System.Runtime.InteropServices.HandleRef HWND;
		
		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);
		
		public SymbolSelectionWindow() {
			DataFeed.Resources.CtlBaseBook.InitializeControl(this, 293, 343);
			
			// The handle is forced to exist here so that HWND wraps a real window that other
			// threads can target with SendMessage.
			if(!IsHandleCreated) CreateHandle();
			
			HWND = new HandleRef(this, Handle);
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SymbolSelection Selection { get; protected set; }
		protected List<SymbolSelection> multipleSelection = new List<SymbolSelection>();
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<SymbolSelection> MultipleSelection { get { return multipleSelection; } }
		protected bool supportMultiple = false;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool SupportMultiple { get { return supportMultiple; } set { SetSupportMultiple(value); } }
		protected bool showOnlyOptions = false;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowOnlyOptions { get { return showOnlyOptions; } set { SetShowOnlyOptions(value); } }
		protected bool showOnlyCustom = false;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowOnlyCustom { get { return showOnlyCustom; } set { SetShowOnlyCustom(value); } }
		protected bool showOnlyPredefined = false;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowOnlyPredefined { get { return showOnlyPredefined; } set { SetShowOnlyPredefined(value); } }
		
		protected int filterCategory = -1;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int FilterCategory { get { return filterCategory; } set { SetFilterCategory(value); } }
		protected List<int> filterCategories = new List<int>();
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual IList<int> FilterCategories { get { return filterCategories; } set { SetFilterCategories(value); } }
		
		protected override void WndProc(ref Message m) {
			switch(m.Msg) {
				// This message is sent by RunPostLoadingActions from another thread. SendMessage
				// blocks that caller until this branch has run the actions here, and returning
				// skips the base handler.
				case 2025:
					RunPostLoadingActions();
					return;
			}
			
			base.WndProc(ref m);
		}
		
		/// <summary>
		/// This runs the queue under the same loading and thread checks as every setter.
		/// </summary>
		public virtual void Initialize(SymbolSelection Selection) { RunPostLoadingActions(); }
		protected List<Action> postLoadingActions = new List<Action>();
		
		/// <summary>
		/// A setter ignores a value equal to its field. Otherwise it only queues the assignment, so
		/// the getter keeps returning the old value until the queue runs.
		/// </summary>
		protected virtual void SetSupportMultiple(bool v) {
			if(v == supportMultiple) return;
			postLoadingActions.Add(() => supportMultiple = v);
			RunPostLoadingActions();
		}
		protected virtual void SetShowOnlyOptions(bool v) {
			if(v == showOnlyOptions) return;
			postLoadingActions.Add(() => showOnlyOptions = v);
			RunPostLoadingActions();
		}
		protected virtual void SetShowOnlyCustom(bool v) {
			if(v == showOnlyCustom) return;
			postLoadingActions.Add(() => showOnlyCustom = v);
			RunPostLoadingActions();
		}
		protected virtual void SetShowOnlyPredefined(bool v) {
			if(v == showOnlyPredefined) return;
			postLoadingActions.Add(() => showOnlyPredefined = v);
			RunPostLoadingActions();
		}
		protected virtual void SetFilterCategory(int v) {
			if(v == filterCategory) return;
			postLoadingActions.Add(() => filterCategory = v);
			RunPostLoadingActions();
		}
		protected virtual void SetFilterCategories(IList<int> v) {
			// A null value clears the list only when the list holds something. A non-null value is
			// compared to the current list as a set, so order and duplicates are ignored: current
			// {1,2} against {2,1,1} queues nothing.
			if(v == null && (filterCategories == null || filterCategories.Count < 1)) return;
			if(v == null) { postLoadingActions.Add(() => filterCategories.Clear()); RunPostLoadingActions(); return; }
			if(filterCategories != null && filterCategories.All(v.Contains) && v.All(filterCategories.Contains)) return;
			// A copy is stored, so later edits to the caller's list do not reach filterCategories.
			postLoadingActions.Add(() => filterCategories = new List<int>(v));
			RunPostLoadingActions();
		}
		
		/// <summary>
		/// The method splits s on ';', trims each piece and keeps only the pieces that parse to a
		/// non-negative int, so "3; x;-1;;7" yields [3, 7]. s must not be null, because Split is
		/// called on it directly.
		/// </summary>
		protected static List<int> GetMarketIDsFromString(string s) {
			var ids = new List<int>();
			var parts = s.Split(new [] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			if(parts.Length >= 1)
				foreach(var part in parts) {
					var id = -1;
					if(!int.TryParse(part.Trim(), out id)) id = -1;
					if(id >= 0) ids.Add(id);
				}
			return ids;
		}
		
		/// <summary>
		/// The flag starts true, so queued changes wait until it is cleared.
		/// </summary>
		protected readonly ThreadSafeBool loading = new ThreadSafeBool(true);
		protected virtual void RunPostLoadingActions() { if(loading.Value) return;
			if(InvokeRequired) { SendMessage(HWND, 2025u, IntPtr.Zero, IntPtr.Zero); return; }
			// Each action runs in its own try, so an action that throws is logged and the later
			// ones still run in queue order.
			foreach(var v in postLoadingActions) { if(v == null) continue; try { v(); } catch(Exception Ex) { OrderBracketsInfo.GetMainLogger('π', 985).Error(Ex); } }
		}
		
		/// <summary>
		/// The chart selection form opens non-modally, and only when the help-warning check returns
		/// true.
		/// </summary>
		protected virtual void ShowFastSelectionHelp() { if(QuantityAmountSelection.ShouldShowHelpWarning(266, 286)) new App.Charting.AssetChartSelectionForm().Show(); }
		
		internal static void ConfigureDoubleInput<T>(T input, bool autoSetDisplayFormat, char tag, short code) where T : beeUI.beeDoubleInput {
			input.AutoSetDisplayFormat = autoSetDisplayFormat;
		}
		
		internal static void ResetVisualControl<T>(T control, char tag, char code) where T : DevComponents.Editors.VisualControlBase {
			control.ResetInputPosition();
		}
		
		/// <summary>
		/// The method returns whatever element the grid reports at the mouse position in args.
		/// </summary>
		internal static DevComponents.DotNetBar.SuperGrid.GridElement GetGridElementAtMouse<TContainer, TArgs>(TContainer container, TArgs args, int tag, int code) where TContainer : DevComponents.DotNetBar.SuperGrid.GridContainer where TArgs : MouseEventArgs {
			return container.GetElementAt(args);
		}
	}
}
