/*
 * Wraps one real market order for chart use. Its readers and setters fall back to defaults, or do
 * nothing, when no order is attached. The host also owns a quantity form. That form is built on
 * the first GetOrCreateQuantityForm call, seeded with the order's planned volume, and Dispose
 * closes and releases it. Static helpers forward to properties or events of StockChartDX,
 * DevComponents and WinForms types, and a nested struct groups the controls of one chart option.
 */
using System;
using System.Windows.Forms;
using StockChartDX;
using DevComponents.Editors;
using DataFeed;
using DataFeed.ChartSources;

namespace App.PriceStyles
{
	/// <summary>
	/// Represents a chart context that allows interaction with real market orders.
	/// </summary>
	internal sealed class OrderChartHost : IDisposable
	{
		/// <summary>
		/// Public and may be null; each accessor below checks it and returns a fallback instead of
		/// throwing.
		/// </summary>
		public RealMarketOrder Order;
		private miraFen.Resources.ctlSidebarExpert.SidebarExpertState state = new miraFen.Resources.ctlSidebarExpert.SidebarExpertState(); // lazy init object

		/// <summary>
		/// Initializes a new instance with the specified real market order.
		/// </summary>
		public OrderChartHost(RealMarketOrder order) { Order = order; }

		internal FrmChartOrderQuantity GetOrCreateQuantityForm()
		{
			// Builds the form at most once while it is held, and only when an order is attached;
			// with no order this returns null.
			if ( state.Ⴐ == null && Order != null )
				state.Ⴐ = new FrmChartOrderQuantity(Order.VolumePlanned);
			return state.Ⴐ;
		}

		/// <summary>
		/// Gets the unique identifier for the trading strategy instance that the order belongs to.
		/// </summary>
		public Guid GetOrderId() { return Order != null ? Order.SignalInstance : Guid.Empty; }

		/// <summary>
		/// With no order attached this reports true rather than false.
		/// </summary>
		public bool IsActive() { return Order != null ? Order.IsRequestRealFill() : true; }

		public double GetLimitPrice() { return Order?.RequestPrice ?? .0; }

		public Side GetSide() { return Order != null ? Order.Side : default(Side); }

		/// <summary>
		/// Reports the executed volume, not the planned volume that seeds the quantity form.
		/// </summary>
		public double GetQuantity() { return Order != null ? Order.ExecutedVolume : 0; }

		public double GetStopPrice() { return Order != null ? Order.Price : .0; }

		public void OnStatusChanged(OrderStatus value) { if (Order != null) Order.Status = value; }

		public void OnNoteChanged(string value) { if(Order != null) Order.Symbol = value; }

		public void Dispose() { ReleaseResources(true); }

		protected void ReleaseResources(bool disposing)
		{
			if (disposing && state.Ⴐ != null && !state.Ⴐ.IsDisposed && !state.Ⴐ.Disposing)
			{
				FrmChartOrderQuantity form = state.Ⴐ;
				// The field is cleared before closing, so a later GetOrCreateQuantityForm call
				// builds a new form.
				state.Ⴐ = null;
				form.Close();
				form.Dispose();
			}
		}

		/// <summary>
		/// Returns string representation of this chart real market order object.
		/// </summary>
		public override string ToString() { return Order != null ? Order.ToString() : base.ToString(); }
		/// <summary>
		/// Unlike GetLimitPrice, which yields 0, this yields NaN when no order is attached, so
		/// callers can tell a missing price from zero.
		/// </summary>
		public double RequestPrice() { return Order?.GetRequestPrice() ?? double.NaN; }

		internal static void ApplyMinPriceStep<T>(T parameters, double value, int check1, int check2) where T : StockChartDX.TPOParameters
		{
			parameters.MinPriceStep = value;
		}

		internal static IntPtr ReadMessageParam(ref System.Windows.Forms.Message message, int check1, int check2)
		{
			return message.WParam;
		}

		internal static void AttachFormClosing<T>(T form, System.Windows.Forms.FormClosingEventHandler handler, short check1, char check2) where T : System.Windows.Forms.Form
		{
			form.FormClosing += handler;
		}

		internal static bool ShouldAvoidStopAndReverse<T>(T settings, int check1, int check2) where T : calneVo.StrategySettings
		{
			return settings.AvoidStopAndReverse;
		}

		internal static DevComponents.DotNetBar.RibbonLocalization GetRibbonLocalization<T>(T ribbon, int check1, int check2) where T : DevComponents.DotNetBar.RibbonControl
		{
			return ribbon.SystemText;
		}

		/// <summary>
		/// Auto layout lets the runtime order these fields freely, so this struct cannot be handed
		/// to native code that expects a fixed layout.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		internal struct ChartOptionControls
		{
			internal TPOParameters Parameters;
			internal System.Windows.Forms.Label NameLabel;
			internal System.Windows.Forms.Label ValueLabel;
			internal DevComponents.DotNetBar.Controls.ComboBoxEx StyleCombo;
			internal DevComponents.Editors.ComboItem SelectedItem;

			internal DevComponents.DotNetBar.Controls.CheckBoxX EnabledCheck;
			internal DevComponents.DotNetBar.ColorPickerButton ColorButton;
			internal System.Windows.Forms.Label UnitLabel;

			internal DevComponents.DotNetBar.Controls.CheckBoxX VisibleCheck;
			internal DevComponents.DotNetBar.ColorPickerButton BorderColorButton;
		}

	} // OrderChartHost class
} // namespace
