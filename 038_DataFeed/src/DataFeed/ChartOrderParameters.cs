using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.Editors;
using beeUI;
using calneVo;
using App.Charting;

namespace DataFeed
{
    /// <summary>
    /// C#: Implements a user control to be used as a controls bar added to view to place orders from charting views
    /// </summary>
    public partial class ChartOrderParameters : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// C#: Stores the initial price for this user control, used to update the control parameters
        /// </summary>
        protected double m_Price;

        /// <summary>
        /// C#: Stores the initial quantity for this user control, used to update the control parameters
        /// </summary>
        protected double m_Quantity;

        /// <summary>
        /// C#: Stores the initial amount for this user control, used to update the control parameters
        /// </summary>
        protected double m_Amount;

        /// <summary>
        /// C#: Stores the consolidation mode for this user control
        /// </summary>
        protected calneVo.QuantityAmountMode m_Mode;

        /// <summary>
        /// C#: Stores the initial mouse position, when dragging the control bar
        /// </summary>
        private Point? _initialMousePoint;
        /// <summary>
        /// C#: Stores the quantity preset drop-down panels attached to the quantity controls
        /// </summary>
        private SecurityTypeConverter.EntryHolder _QuantityPanels;

        /// <summary>
        /// C#: Implements the delegate method used to communicate the submition of an order taking place from the control bar
        /// </summary>
        /// <param name="Request"></param>
        public delegate void SubmitOrderHandler(OrderRequest Request);
        /// <summary>
        /// C#: Implements the delegate method used to communicate the cancellation of an order taking place from the control bar
        /// </summary>
        public delegate void CancelOrderHandler();

        /// <summary>
        /// C#: Provides the property to get the price for the control
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual double Price { get { return m_Price; } }

        /// <summary>
        /// C#: Provides the property to get the quantity for the control
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual double Quantity { get { return m_Quantity; } }

        /// <summary>
        /// C#: Provides the property to get or set the final amount for the control
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual double Amount
        {
            // Unlike Price and Quantity, the amount can also be set from outside.
            get { return m_Amount; }
            set { m_Amount = value; }
        }

        /// <summary>
        /// C#: Provides the property to get or set the consolidation mode for this instance
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual calneVo.QuantityAmountMode Mode
        {
            // The mode is only stored here, and the base class does not read it.
            get { return m_Mode; }
            set { m_Mode = value; }
        }

        /// <summary>
        /// C#: Provides the property to get the stop loss price amount quantity chosen by the user to place a simple or a bracket order
        /// </summary>
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual double BracketStopLossPriceAmount { get { return 0; } }

        /// <summary>
        /// C#: Provides the property to get the take profit price amount quantity chosen by the user to place a simple or a bracket order
        /// </summary>
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual double BracketTakeProfitPriceAmount
        {
            get
            {
                // The base bar offers no brackets, so it reports zero take profit, matching
                // BracketMode.None.
                return 0;
            }
        }

        /// <summary>
        /// C#: Provides the property to get any bracket mode, fixed amount or percentage value, chosen by the user to place a simple or a bracket order
        /// </summary>
        [
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public virtual BracketMode BracketMode { get { return BracketMode.None; } }

        /// <summary>
        /// C#:Implements the event to invoke the delegate handler method each time the user sumbits an order from the control bar
        /// </summary>
        public event SubmitOrderHandler OnSubmitOrder;

        /// <summary>
        /// C#:Implements the event to invoke the delegate handler method each time the user cancels an order from the control bar
        /// </summary>
        public event CancelOrderHandler OnCancelOrder;


        /// <summary>
        /// C#:Closes the control bar and releases the quantity drop-down panels, if required
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the panels created by the quantity shortcut methods are held in this list,
                // and it always exists because the constructor creates it.
                foreach (OrderButtonPanel quantityPanel in _QuantityPanels.Entries)
                {
                    if (quantityPanel != null)
                        quantityPanel.Dispose();
                }
                // Clearing the list keeps a second Dispose call from disposing the same panels
                // again.
                _QuantityPanels.Entries.Clear();
            }
            // The base call runs on both paths, so finalizer-driven disposal still reaches the
            // control's own cleanup.
            base.Dispose(disposing);
        }


        /// <summary>
        /// C#:Initializes a new instance of the control bar user control
        /// </summary>
        public ChartOrderParameters()
        {
            // The holder and its list are created up front, so Dispose and the shortcut methods
            // never meet a null list.
            _QuantityPanels = new SecurityTypeConverter.EntryHolder();
            _QuantityPanels.Entries = new List<OrderButtonPanel>();
        }


        /// <summary>
        /// C#:Initializes the control to return the margin, the quantity, the amount and other general parameters updated by the user
        /// </summary>
        /// <param name="symbol">The selection for the market or symbol from an exchange to trade</param>
        /// <param name="orderSide">The side for the order to be used in trading</param>
        /// <param name="orderPrice">The consolidated margin for the order</param>
        /// <param name="orderQuantity">The consolidated quantity for the order</param>
        /// <param name="withBrackets">Wether the created order is a combo and whether it's a bracket order</param>
        /// <param name="lastPrice">The last execution price for the market</param>
        public virtual void Initialize(SymbolSelection symbol, Side orderSide, double orderPrice, double orderQuantity, bool withBrackets, double lastPrice)
        {

        }


        /// <summary>
        /// C#:Executes the cancellation of an order from the convenience of the control bar, each time the user hits the associated price control button
        /// </summary>
        public virtual void CancelOrder()
        {
            // The event is raised only when at least one handler is subscribed, so cancelling with
            // no listeners does nothing.
            OnCancelOrder?.Invoke();
        }

        /// <summary>
        /// C#:Executes the submition of an order from the convenience of the control bar, each time the user hits the associated price control button
        /// </summary>
        /// <param name="Request"></param>
        public virtual void SubmitOrder(OrderRequest Request)
        {
            // The request is passed through unchanged, and nothing happens when no handler is
            // subscribed.
            OnSubmitOrder?.Invoke(Request);
        }


        /// <summary>
        /// C#:Adds the drag and drop method handles to allow the order parameters control bar to be move around the View
        /// </summary>
        /// <param name="draggingControls">A list of controls to add the drag and drop events to</param>
        public virtual void SetupDrag(System.Windows.Forms.Control[] draggingControls)
        {
            // A null array leaves the bar without drag support instead of failing.
            if (draggingControls == null)
                return;
            foreach (System.Windows.Forms.Control draggableControl in draggingControls)
            {
                // The same handlers are attached to every control given, so pressing on any of
                // them drags the whole bar and not the child control.
                draggableControl.MouseDown += _UserControl_OrderParameters_MouseDown;
                draggableControl.MouseMove += _UserControl_OrderParameters_MouseMove;
                draggableControl.MouseUp += _UserControl_OrderParameters_MouseUp;
            }
        }

        /// <summary>
        /// C#:Stores the mouse position as the initial location of the drag and drop operation
        /// </summary>
        /// <param name="control"></param>
        /// <param name="e"></param>
        private void _UserControl_MouseDown(System.Windows.Forms.Control control, System.Windows.Forms.MouseEventArgs e)
        {
            if ((control == null) || (e == null) || (e.Button != System.Windows.Forms.MouseButtons.Left))
                return;
            // The point is held in screen coordinates, so drags started on different child
            // controls share one frame of reference.
            _initialMousePoint = new Point?(control.PointToScreen(new Point(e.X, e.Y)));
        }

        /// <summary>
        /// C#:Moves the control bar to a new location based on the initial mouse position and the actual position while dragging the control bar
        /// </summary>
        /// <param name="control"></param>
        /// <param name="e"></param>
        private void _UserControl_MouseMove(System.Windows.Forms.Control control, System.Windows.Forms.MouseEventArgs e)
        {
            // Moves are ignored until a left-button press has stored a starting point, so hovering
            // or dragging with other buttons leaves the bar in place.
            if (!_initialMousePoint.HasValue || (control == null) || (e == null) || (e.Button != System.Windows.Forms.MouseButtons.Left))
                return;
            System.Drawing.Point localMousePoint = control.PointToScreen(new System.Drawing.Point(e.X, e.Y));
            // The offset is the initial point minus the current point, so subtracting it from Left
            // and Top moves the bar with the mouse. For example, a start at 100 and a current
            // position of 130 gives -30, and Left grows by 30.
            int x = _initialMousePoint.Value.X - localMousePoint.X;
            int y = _initialMousePoint.Value.Y - localMousePoint.Y;
            base.Left -= x;
            base.Top -= y;
            // The stored point moves to the current position, so each move event applies only the
            // delta since the last one rather than the total drag.
            _initialMousePoint = localMousePoint;
        }

        /// <summary>
        /// C#:Moves the control bar to its final location and releases the stored mouse position as the drag and drop operation has completed
        /// </summary>
        /// <param name="control"></param>
        /// <param name="e"></param>
        private void _UserControl_MouseUp(System.Windows.Forms.Control control, System.Windows.Forms.MouseEventArgs e)
        {
            // Ending the drag needs a stored starting point, so a release without a matching left
            // press does nothing.
            if (!_initialMousePoint.HasValue || (control == null) || (e == null) || (e.Button != System.Windows.Forms.MouseButtons.Left))
                return;
            System.Drawing.Point localMousePoint = control.PointToScreen(new System.Drawing.Point(e.X, e.Y));
            int x = _initialMousePoint.Value.X - localMousePoint.X;
            int y = _initialMousePoint.Value.Y - localMousePoint.Y;
            base.Left -= x;
            base.Top -= y;
            // Clearing the point ends the drag, so later mouse moves without a new press leave the
            // bar where it is.
            _initialMousePoint = null;
        }

        /// <summary>
        /// C#: Attaches a quantity preset drop-down to each given control, which sets the quantity and its increment upon a preset being chosen by the user
        /// </summary>
        /// <param name="quantityControls">A list of controls where the quantity presets apply</param>
        public virtual void SetQuantityShortcutsToControls(DevComponents.Editors.IntegerInput[] quantityControls)
        {
            // A null array attaches no presets, and null entries within it are skipped one by one.
            if (quantityControls == null)
                return;
            foreach (IntegerInput quantityControl in quantityControls)
            {
                if (quantityControl == null)
                    continue;
                OrderButtonPanel quantityPanel = new OrderButtonPanel();
                // The lambda captures this loop's control, so each panel only closes the drop-down
                // it was attached to.
                quantityPanel.AddCancelled((sender, e) => quantityControl.CloseDropDown());
                quantityPanel.AddConfirmed((sender, e) =>
                {
                    // The selected index of the preset panel is written as the quantity itself, so
                    // the panel's indices act as the preset quantities.
                    quantityControl.Value = quantityPanel.GetSelectedIndex();
                    // The increment is recomputed from the same preset on each confirmation, so
                    // choosing 1000 makes the arrows step by 1000 until another preset is chosen.
                    quantityControl.Increment = _GetQuantityIncrement(quantityPanel.GetSelectedIndex());
                    quantityControl.CloseDropDown();
                });
                quantityControl.DropDownControl = quantityPanel;
                // The drop-down button is made visible only on controls that received a preset
                // panel.
                quantityControl.ButtonDropDown.Visible = true;
                // Panels are kept here so that Dispose can release them, since they are created
                // here rather than by the designer.
                _QuantityPanels.Entries.Add(quantityPanel);
            }
        }

        /// <summary>
        /// C#: Attaches a quantity preset drop-down to each given control, which sets the quantity and its increment upon a preset being chosen by the user
        /// </summary>
        /// <param name="quantityControls">A list of controls where the quantity presets apply</param>
        public virtual void SetQuantityShortcutsToControls(beeUI.beeDoubleInput[] quantityControls)
        {
            // A null array or null entries are skipped, as in the integer overload.
            if (quantityControls == null)
                return;
            foreach (beeDoubleInput quantityControl in quantityControls)
            {
                if (quantityControl == null)
                    continue;
                OrderButtonPanel quantityPanel = new OrderButtonPanel();
                // Each panel closes only the control captured for it in this iteration.
                quantityPanel.AddCancelled((sender, e) => quantityControl.CloseDropDown());
                quantityPanel.AddConfirmed((sender, e) =>
                {
                    // The selected index is used directly as the quantity, as in the integer
                    // overload.
                    quantityControl.Value = quantityPanel.GetSelectedIndex();
                    // The step follows the magnitude of the preset, as in the integer overload.
                    quantityControl.Increment = _GetQuantityIncrement(quantityPanel.GetSelectedIndex());
                    quantityControl.CloseDropDown();
                });
                quantityControl.DropDownControl = quantityPanel;
                quantityControl.ButtonDropDown.Visible = true;
                // Keeping the panel lets Dispose release it along with the control bar.
                _QuantityPanels.Entries.Add(quantityPanel);
            }
        }

        /// <summary>
        /// C#:Provides the increment for a quantity control, as the power of ten matching the magnitude of the given quantity
        /// </summary>
        /// <param name="quantity">The quantity chosen by the user</param>
        /// <returns></returns>
        private static int _GetQuantityIncrement(int quantity)
        {
            // Negative presets take the same step as their positive counterparts, so -500 and 500
            // both give 100.
            int absoluteQuantity = Math.Abs(quantity);
            // Log10 of zero is negative infinity, so zero is answered here with a step of one
            // before the logarithm is taken.
            if (absoluteQuantity == 0)
                return 1;
            // Floor of the base-10 log is the number of digits minus one, so 7 gives exponent 0,
            // 250 gives 2 and 9999 gives 3.
            int exponent = (int)Math.Floor(Math.Log10(absoluteQuantity));
            int increment = 1;
            // The loop multiplies by ten once per unit of exponent, so 250 gives an increment of
            // 100 and 7 gives 1, which keeps the arrow step on the same order of magnitude as the
            // preset.
            while (exponent > 0)
            {
                increment *= 10;
                exponent--;
            }
            return increment;
        }

        /// <summary>
        /// C#: Selects the given order type in a given control, when it is one of its items
        /// </summary>
        /// <param name="cmb">A given control to represent the order type options to choose from</param>
        /// <param name="orderType">An order type value to be displayed by the control</param>
        protected static void SetOrderTypeCombo(DevComponents.DotNetBar.Controls.ComboBoxEx cmb, OrderType orderType)
        {
            if (cmb == null)
                return;
            // The index is advanced before the comparison, so it starts one below the first item's
            // position.
            int index = -1;
            int foundIndex = -1;
            foreach (object item in cmb.Items)
            {
                ++index;
                // Every item is cast to OrderType, so the combo is expected to hold only OrderType
                // values.
                if ((OrderType)item == orderType)
                {
                    foundIndex = index;
                    break;
                }
            }
            // When the type is absent the current selection is left unchanged rather than cleared.
            if (foundIndex >= 0)
                cmb.SelectedIndex = foundIndex;
        }

        private void _UserControl_OrderParameters_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _UserControl_MouseDown(sender as Control, e);
        }

        private void _UserControl_OrderParameters_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _UserControl_MouseMove(sender as Control, e);
        }

        private void _UserControl_OrderParameters_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _UserControl_MouseUp(sender as Control, e);
        }

        internal sealed class MarketOrderState
        {
            internal int Attempts;
            internal System.DateTime Timestamp;
            internal ThreadSafeBool IsRunning;
            internal ThreadSafeBool IsCancelled;
            internal ConcurrentDictionary<ComboRealMarketOrder, int> PendingOrders;
            internal ThreadSafeBool IsDisposed;
            internal ThreadSafeBool HasNewData = new ThreadSafeBool(false);
            internal System.DateTime LastBarDate;
        }
    }
}
