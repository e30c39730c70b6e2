/*
 * A draggable user control that raises submit and cancel order events and fits numeric quantity
 * inputs with drop-down shortcut panels. SubmitOrder and CancelOrder pass their calls to the
 * handlers attached through the OnSubmitOrder and OnCancelOrder events, and do nothing when none
 * are attached. SetupDrag wires mouse handlers on chosen child controls so that a left-button drag
 * moves this control. Between those mouse calls, _MouseDownLocation holds the last screen point.
 * Each shortcut panel created here is kept in m_Controls and disposed with the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using calneVo;
using DataFeedUI;
using beeUI;
using App.Charting;

namespace DataFeed
{
	public partial class ChartMarketOrderParameters : UserControl
	{
		public delegate void SubmitOrderHandler(OrderRequest Request);
		public delegate void CancelOrderHandler();
		/// <summary>
		/// Backing delegates for the two events; each is null while no handler is attached.
		/// </summary>
		private SubmitOrderHandler OnSubmitOrderEventHandler;
		private CancelOrderHandler OnCancelOrderEventHandler;

		public event SubmitOrderHandler OnSubmitOrder
		{
			// The combined delegate is swapped in only if the field still holds the value that was
			// read; otherwise the loop retries, so concurrent add and remove calls don't lose a
			// handler.
			add {
				SubmitOrderHandler OnSubmitOrderHandler = OnSubmitOrderEventHandler;
				SubmitOrderHandler OnSubmitOrderHandler2;
				do {
					OnSubmitOrderHandler2 = OnSubmitOrderHandler;
					SubmitOrderHandler value2 = (SubmitOrderHandler)Delegate.Combine (OnSubmitOrderHandler2, value);
					OnSubmitOrderHandler = System.Threading.Interlocked.CompareExchange (ref OnSubmitOrderEventHandler, value2, OnSubmitOrderHandler2);
				} while (OnSubmitOrderHandler != OnSubmitOrderHandler2);
			}
			// Same retry loop as add, using Delegate.Remove.
			remove {
				SubmitOrderHandler OnSubmitOrderHandler = OnSubmitOrderEventHandler;
				SubmitOrderHandler OnSubmitOrderHandler2;
				do {
					OnSubmitOrderHandler2 = OnSubmitOrderHandler;
					SubmitOrderHandler value2 = (SubmitOrderHandler)Delegate.Remove (OnSubmitOrderHandler2, value);
					OnSubmitOrderHandler = System.Threading.Interlocked.CompareExchange (ref OnSubmitOrderEventHandler, value2, OnSubmitOrderHandler2);
				} while (OnSubmitOrderHandler != OnSubmitOrderHandler2);
			}
		}

		public event CancelOrderHandler OnCancelOrder
		{
			// Same compare-and-swap loops as the submit event's accessors.
			add {
				CancelOrderHandler OnCancelOrderHandler = OnCancelOrderEventHandler;
				CancelOrderHandler OnCancelOrderHandler2;
				do {
					OnCancelOrderHandler2 = OnCancelOrderHandler;
					CancelOrderHandler value2 = (CancelOrderHandler)Delegate.Combine (OnCancelOrderHandler2, value);
					OnCancelOrderHandler = System.Threading.Interlocked.CompareExchange (ref OnCancelOrderEventHandler, value2, OnCancelOrderHandler2);
				} while (OnCancelOrderHandler != OnCancelOrderHandler2);
			}
			remove {
				CancelOrderHandler OnCancelOrderHandler = OnCancelOrderEventHandler;
				CancelOrderHandler OnCancelOrderHandler2;
				do {
					OnCancelOrderHandler2 = OnCancelOrderHandler;
					CancelOrderHandler value2 = (CancelOrderHandler)Delegate.Remove (OnCancelOrderHandler2, value);
					OnCancelOrderHandler = System.Threading.Interlocked.CompareExchange (ref OnCancelOrderEventHandler, value2, OnCancelOrderHandler2);
				} while (OnCancelOrderHandler != OnCancelOrderHandler2);
			}
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				// The shortcut panels are owned by this control through m_Controls, so they are
				// disposed here; null entries are skipped.
				foreach(Component c in m_Controls) if (c != null) c.Dispose();
				m_Controls.Clear();
			}
			base.Dispose (disposing);
		}

		readonly List<OrderButtonPanel> m_Controls = new List<OrderButtonPanel>();

		protected double m_Quantity;
		/// <summary>
		/// Quantity, Amount and Mode only store values, are hidden from the designer and property
		/// grid, and are virtual so derived controls can override them.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual double Quantity { get { return m_Quantity; } set { m_Quantity = value; } }

		protected double m_Amount;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double Amount { get { return m_Amount; } set { m_Amount = value; } }
	
		protected QuantityAmountMode m_Mode;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual QuantityAmountMode Mode { get { return m_Mode; } set { m_Mode = value; } }

		/// <summary>
		/// Empty here; derived controls can override it to take two symbol selections and a side.
		/// </summary>
		public virtual void Initialize(SymbolSelection SymbolSelection, SymbolSelection SymbolSelection2, Side Side)
		{
		}

		public virtual void CancelOrder()
		{
			if (OnCancelOrderEventHandler != null) OnCancelOrderEventHandler();
		}

		public virtual void SubmitOrder(OrderRequest Request)
		{
			if (OnSubmitOrderEventHandler != null) OnSubmitOrderEventHandler(Request);
		}

		public virtual void SetupDrag(Control[] draggingControls) {
			if (draggingControls == null) return;
			foreach(Control ctl in draggingControls) {
				ctl.MouseDown += new MouseEventHandler(BeginMove);
				ctl.MouseUp += new MouseEventHandler(FinishMove);
				ctl.MouseMove += new MouseEventHandler(Moving);
			}
		}
		/// <summary>
		/// These adapters cast the sender with as, so a sender that isn't a Control becomes null
		/// and the typed overloads ignore it.
		/// </summary>
		private void BeginMove(object sender, MouseEventArgs e) {
			BeginMove(sender as Control,e);
		}
		private void FinishMove(object sender, MouseEventArgs e) {
			FinishMove(sender as Control,e);
		}
		private void Moving(object sender, MouseEventArgs e) {
			Move(sender as Control,e);
		}

		private void BeginMove(Control sender, MouseEventArgs e) {
			if ((sender == null) || (e == null)) return;
			if (e.Button != MouseButtons.Left) return;
			// Stored in screen coordinates so the anchor stays valid while this control, and the
			// child under the mouse, move.
			_MouseDownLocation = sender.PointToScreen(new Point(e.X, e.Y));
		}
		private void FinishMove(Control sender, MouseEventArgs e) {
			if (_MouseDownLocation == null) return;
			if ((sender == null) || (e == null)) return;
			if (e.Button != MouseButtons.Left) return;
			// Applies the remaining offset from the anchor to the release point, then clears the
			// anchor so mouse moves without a new press do nothing.
			Location -= new Size(_MouseDownLocation.Value.X - sender.PointToScreen(new Point(e.X, e.Y)).X,
				_MouseDownLocation.Value.Y - sender.PointToScreen(new Point(e.X, e.Y)).Y);
			_MouseDownLocation = null;
		}
		private void Move(Control sender, MouseEventArgs e) {
			if (_MouseDownLocation == null) return;
			if ((sender == null) || (e == null)) return;
			// Comparing for equality with Left means the drag follows only while the left button
			// alone is held.
			if (e.Button != MouseButtons.Left) return;
			Point current = sender.PointToScreen(new Point(e.X, e.Y));
			// Location shifts by current minus anchor. With the anchor at (100,100) and current at
			// (110,95), the Size is (-10,5), so Location moves 10 right and 5 up. The anchor then
			// becomes current, so each move adds only the new delta.
			Location -= new Size(_MouseDownLocation.Value.X - current.X,
				_MouseDownLocation.Value.Y - current.Y);
			_MouseDownLocation = current;
		}

		#region Adding Quantity shortcuts

		/// <summary>
		/// Overloads for the two input types; a null array is ignored, and each element gets its
		/// own panel.
		/// </summary>
		public virtual void SetQuantityShortcutsToControls(IntegerInput[] quantityControls)
		{
			if (quantityControls == null) return;
			foreach(IntegerInput nInput in quantityControls) {
				this.SetQuantityShortcutsToControl(nInput);		
			}
		}

		public virtual void SetQuantityShortcutsToControls(beeDoubleInput[] quantityControls)
		{
			if (quantityControls == null) return;
			foreach(beeDoubleInput nInput in quantityControls) {
				this.SetQuantityShortcutsToControl(nInput);		
			}
		}

		private void SetQuantityShortcutsToControl(IntegerInput quantityControl)
		{
			if (quantityControl == null) return;
			OrderButtonPanel panel = new OrderButtonPanel();
			// Cancelling only closes the drop-down and leaves the value unchanged.
			panel.AddCancelled((sender, e) => quantityControl.CloseDropDown());
			panel.AddConfirmed((sender, e) => {
				// The selected index becomes the value, and the increment is set from
				// ComputeBase10Power of that same index.
				quantityControl.Value = panel.GetSelectedIndex();
				quantityControl.Increment = ComputeBase10Power(panel.GetSelectedIndex());
				quantityControl.CloseDropDown();
			});
			quantityControl.DropDownControl = panel;
			quantityControl.ButtonDropDown.Visible = true;
			// Tracked so that Dispose can release the panel.
			m_Controls.Add(panel);
		}

		private void SetQuantityShortcutsToControl(beeDoubleInput quantityControl)
		{
			if (quantityControl == null) return;
			OrderButtonPanel panel = new OrderButtonPanel();
			panel.AddCancelled((sender, e) => quantityControl.CloseDropDown());
			panel.AddConfirmed((sender, e) => {
				// Same handling as the IntegerInput overload: the index becomes the value and sets
				// the increment.
				quantityControl.Value = panel.GetSelectedIndex();
				quantityControl.Increment = ComputeBase10Power(panel.GetSelectedIndex());
				quantityControl.CloseDropDown();
			});
			quantityControl.DropDownControl = panel;
			quantityControl.ButtonDropDown.Visible = true;
			m_Controls.Add(panel);
		}

		/// <summary>
		/// Zero returns 1 and the sign is ignored. Otherwise the result is 10 raised to one less
		/// than the exponent from the two ComputeScaledValue calls. For example, an exponent of 3
		/// gives 100, and any exponent of 1 or less gives 1.
		/// </summary>
		private static int ComputeBase10Power(int number)
		{
			int absolute = Math.Abs(number);
			if (absolute == 0) return 1;
			// The int cast truncates the scaled result toward zero before it is used as the
			// exponent.
			int exponent = (int)HistoryContextEvents.ComputeScaledValue(HistoryContextEvents.ComputeScaledValue(absolute, 448, 443), 325, 319);
			int result =1;
			exponent --;
			while(exponent > 0) 
			{
				result *=10;
				exponent --;
			}
			return result;
		}
		#endregion

		#region Making a dialog drag and drop
		/// <summary>
		/// Null when no left-button press is in progress; BeginMove sets it, Move advances it and
		/// FinishMove clears it.
		/// </summary>
		Point? _MouseDownLocation;
		#endregion
	}
}
