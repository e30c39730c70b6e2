/*
 * A draggable settings panel that collects a double value, an integer from intervalInput and a
 * count, and passes them to subscribers when OK is pressed, while Cancel notifies a separate
 * subscriber list. Subscribers register through lock-free add and remove methods that swap the
 * delegate fields with compare-exchange. A left-button press on the title, caption or value label,
 * or on the outer panel, starts a drag stored in dragStart. Mouse moves then shift the control by
 * the pointer's travel, and mouse-up applies the last step and clears the drag. The class also
 * holds static wrappers that get or set one property on chart, grid, gauge, tab and list types.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Instrumentation;
using StockChartDX;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace App.Charting
{
	internal sealed partial class ChartSettingsPanel3 : UserControl
	{
		/// <summary>
		/// Receives the OK result: start gets the double input, end gets the interval input's
		/// integer widened to double, and attempts gets the count input.
		/// </summary>
		internal delegate void ValueChangedHandler(double start, double end, int attempts);

		internal delegate void ClickHandler();

		/// <summary>
		/// Screen position of the last processed pointer point during a left-button drag; null when
		/// no drag is in progress, which makes Drag and EndDrag return early.
		/// </summary>
		private Point? dragStart;

		private ValueChangedHandler valueChanged;

		private ClickHandler clicked;

		private beeUI.beeTableLayoutPanel layoutTable;

		private Label titleLabel;

		private PanelEx panel;

		private IntegerInput intervalInput;

		private miraFen.Resources.Common.DialogControls controls;

		public ChartSettingsPanel3()
		{
			InitializeComponent();
			// These calls must follow InitializeComponent, which creates the controls they style
			// and hook.
			AreaStyleEditor.SetButtonColor<ButtonX>(controls.OkButton, (eButtonColor)8, 'Ǵ', 386);
			ChartSettingsPanel2.SetBackColor<Control>(controls.OkButton, VolumeOverlayPanel.MakeColor(255, 153, 0, 838, 846), 638, 598);
			ChartSettingsPanel2.SetForeColor<Control>(controls.OkButton, TpoPriceStyleEditor.ResolveColor('d', 19), 527, 'Ȣ');
			// Both integer inputs get a value-changed trigger and an activation handler.
			ValueEventArgs.SetValueChangedTrigger<NumericInputBase>(intervalInput, (eTriggerType)2, 'ä', '\u00AD');
			CandlesFootprintEditor.AttachInputHandler<NumericInputBase, EventHandler>(intervalInput, new EventHandler(OnIntervalInputActivated), '*', '\u0018');
			ValueEventArgs.SetValueChangedTrigger<NumericInputBase>(controls.CountInput, (eTriggerType)2, 'ê', '£');
			CandlesFootprintEditor.AttachInputHandler<NumericInputBase, EventHandler>(controls.CountInput, new EventHandler(OnCountInputActivated), 'Ȍ', 'Ⱦ');
			// These four surfaces act as drag handles for moving the whole panel.
			WireMouseHandlers(new Control[4] { titleLabel, controls.CaptionLabel, controls.ValueLabel, panel });
		}

		/// <summary>
		/// Combines onto a snapshot and retries if another thread changed the field between the
		/// read and the compare-exchange, so no concurrent registration is lost.
		/// </summary>
		public void AddValueChangedHandler(ValueChangedHandler handler)
		{
			ValueChangedHandler current = valueChanged;
			ValueChangedHandler previous;
			do
			{
				previous = current;
				ValueChangedHandler combined = (ValueChangedHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref valueChanged, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Uses the same retry loop; removing a handler that is not registered leaves the list
		/// unchanged, because Delegate.Remove then returns the source.
		/// </summary>
		public void RemoveValueChangedHandler(ValueChangedHandler handler)
		{
			ValueChangedHandler current = valueChanged;
			ValueChangedHandler previous;
			do
			{
				previous = current;
				ValueChangedHandler remaining = (ValueChangedHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref valueChanged, remaining, previous);
			}
			while (current != previous);
		}

		public void AddClickHandler(ClickHandler handler)
		{
			ClickHandler current = clicked;
			ClickHandler previous;
			do
			{
				previous = current;
				ClickHandler combined = (ClickHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref clicked, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveClickHandler(ClickHandler handler)
		{
			ClickHandler current = clicked;
			ClickHandler previous;
			do
			{
				previous = current;
				ClickHandler remaining = (ClickHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref clicked, remaining, previous);
			}
			while (current != previous);
		}

		private void OnCancelClick(object a, EventArgs c)
		{
			// Does nothing when no cancel subscriber is registered.
			clicked?.Invoke();
		}

		private void OnOkClick(object a, EventArgs c)
		{
			// Values below 0.01 fire no event; for example 0.005 is ignored, while 0.01 is passed
			// on.
			if (!(RenkoStyleEditor.ReadDoubleValue<DoubleInput>(controls.ValueInput, 31, 59) < 0.01))
			{
				// Handlers receive value, interval and count in that order; nothing fires if none
				// is registered.
				valueChanged?.Invoke(RenkoStyleEditor.ReadDoubleValue<DoubleInput>(controls.ValueInput, 840, 876), ChartSeriesStyle.GetIntegerValue<IntegerInput>(intervalInput, '\u0383', 945), controls.CountInput.Value);
			}
		}

		/// <summary>
		/// A null array is ignored; otherwise every control gets down, move and up handlers so a
		/// drag can start from any of them.
		/// </summary>
		public void WireMouseHandlers(Control[] a)
		{
			if (a == null)
			{
				return;
			}
			for (int num = 0; num < a.Length; num++)
			{
				Control control = a[num];
				CancelOrderDialog.AttachMouseHandlers<MouseEventHandler, Control>(control, new MouseEventHandler(OnControlMouseDown), 780, 845);
				CancelOrderDialog.AttachMouseHandlers<MouseEventHandler, Control>(control, new MouseEventHandler(OnControlMouseMove), 48, 114);
				miraFen.Resources.ctlChart.AddMouseUpHandler<Control>(control, new MouseEventHandler(OnControlMouseUp), 229, 'í'); // the proxy takes the control's type only
			}
		}

		private void BeginDrag(Control a, MouseEventArgs c)
		{
			// Only the left button starts a drag; the point is converted to screen coordinates so
			// the stored point stays valid while the control itself moves.
			if (a != null && c != null && miraFen.Resources.FrmColoredAreas.GetMouseEventButton<MouseEventArgs>(c, '×', 160) == MouseButtons.Left)
			{
				dragStart = a.PointToScreen(miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetMouseLocation<MouseEventArgs>(c, 223, '\u0094'));
			}
		}

		private void Drag(Control a, MouseEventArgs c)
		{
			if (!dragStart.HasValue || a == null || c == null || miraFen.Resources.FrmColoredAreas.GetMouseEventButton<MouseEventArgs>(c, 'ǂ', 437) != MouseButtons.Left)
			{
				return;
			}
			// The current pointer location is converted through the sender control before being
			// compared with the screen-space start point.
			Point point = miraFen.Resources.chartStrategy.ConvertPoint<Control>(a, miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetMouseLocation<MouseEventArgs>(c, 286, 'ŕ'), 853, 812);
			Point value = dragStart.Value;
			// The difference between the stored and current point is subtracted from Left, and the
			// next difference from Top; a difference of -10 therefore moves the control 10 pixels
			// in the positive direction, following the pointer.
			int num = CancelOrderDialog.GetPointCoordinate(ref value, 170, 253) - CancelOrderDialog.GetPointCoordinate(ref point, 284, 331);
			Point value2 = dragStart.Value;
			int num2 = CancelOrderDialog.GetPointCoordinate(ref value2, 520, 592) - CancelOrderDialog.GetPointCoordinate(ref point, 840, 784);
			base.Left -= num;
			base.Top -= num2;
			// Storing the current point makes each move event apply only the travel since the
			// previous event, not since the press.
			dragStart = point;
		}

		private void EndDrag(Control a, MouseEventArgs c)
		{
			if (!dragStart.HasValue || a == null || c == null || miraFen.Resources.FrmColoredAreas.GetMouseEventButton<MouseEventArgs>(c, '͆', 817) != MouseButtons.Left)
			{
				return;
			}
			Point point = miraFen.Resources.chartStrategy.ConvertPoint<Control>(a, miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetMouseLocation<MouseEventArgs>(c, 962, 'Ή'), 448, 441);
			Point value = dragStart.Value;
			// Applies the final step exactly as Drag does before ending the drag.
			int num = CancelOrderDialog.GetPointCoordinate(ref value, 87, 0) - CancelOrderDialog.GetPointCoordinate(ref point, 49, 102);
			Point value2 = dragStart.Value;
			int num2 = CancelOrderDialog.GetPointCoordinate(ref value2, 485, 445) - CancelOrderDialog.GetPointCoordinate(ref point, 811, 883);
			base.Left -= num;
			base.Top -= num2;
			// Clearing the start point ends the drag; later moves are ignored until a new left
			// press.
			dragStart = null;
		}

		protected override void Dispose(bool a)
		{
			// Disposes the container only on explicit disposal and only when it exists.
			if (a && controls.Components != null)
			{
				controls.Components.Dispose();
			}
			base.Dispose(a);
		}

		/// <summary>
		/// Creates the child controls, places them in layoutTable, applies localized resources and
		/// names, and connects OkButton and CancelButton to OnOkClick and OnCancelClick. The count
		/// input cannot be empty and starts at its minimum of 1. BeginInit/EndInit on the inputs
		/// and the layout suspend/resume bracket all property settings.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ChartSettingsPanel3));
			layoutTable = new beeUI.beeTableLayoutPanel();
			titleLabel = new Label();
			controls.CaptionLabel = new Label();
			controls.OkButton = new ButtonX();
			controls.CancelButton = new ButtonX();
			controls.ValueInput = new beeUI.beeDoubleInput();
			intervalInput = new IntegerInput();
			controls.ValueLabel = new Label();
			controls.CountInput = new IntegerInput();
			panel = new PanelEx();
			VolumeOverlaySettingsForm2.RefreshControl<Control>(layoutTable, 834, 866);
			((ISupportInitialize)controls.ValueInput).BeginInit();
			((ISupportInitialize)intervalInput).BeginInit();
			((ISupportInitialize)controls.CountInput).BeginInit();
			VolumeOverlaySettingsForm2.RefreshControl<Control>(panel, 248, 216);
			ImbalanceStyleEditor.SuspendAndBringToFront<Control>(this, 397, 'Ǣ');
			ChartSettingsPanel2.SetBackColor<Control>(layoutTable, TpoPriceStyleEditor.ResolveColor('A', 52), 5, 45);
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, ComponentResourceManager>(componentResourceManager, layoutTable, miraFen.Resources.chartSignal.DecodeString('P', 5L, 1604655746, 3), 451, 430);
			miraFen.Resources.frmSelectChart.AddControlToTable<Control, TableLayoutControlCollection>(KagiStyleForm.GetControls<TableLayoutPanel>(layoutTable, 328, 354), titleLabel, 1, 1, 929, 897);
			miraFen.Resources.frmSelectChart.AddControlToTable<Control, TableLayoutControlCollection>(KagiStyleForm.GetControls<TableLayoutPanel>(layoutTable, 763, 721), controls.CaptionLabel, 1, 2, 173, 141);
			miraFen.Resources.frmSelectChart.AddControlToTable<Control, TableLayoutControlCollection>(KagiStyleForm.GetControls<TableLayoutPanel>(layoutTable, 973, 999), controls.OkButton, 1, 5, 1020, 988);
			miraFen.Resources.frmSelectChart.AddControlToTable<Control, TableLayoutControlCollection>(KagiStyleForm.GetControls<TableLayoutPanel>(layoutTable, 743, 717), controls.CancelButton, 2, 5, 579, 611);
			miraFen.Resources.frmSelectChart.AddControlToTable<Control, TableLayoutControlCollection>(KagiStyleForm.GetControls<TableLayoutPanel>(layoutTable, 957, 919), controls.ValueInput, 2, 1, 744, 712);
			miraFen.Resources.frmSelectChart.AddControlToTable<Control, TableLayoutControlCollection>(KagiStyleForm.GetControls<TableLayoutPanel>(layoutTable, 14, 36), intervalInput, 2, 2, 34, 2);
			miraFen.Resources.frmSelectChart.AddControlToTable<Control, TableLayoutControlCollection>(KagiStyleForm.GetControls<TableLayoutPanel>(layoutTable, 624, 602), controls.ValueLabel, 1, 3, 606, 638);
			miraFen.Resources.frmSelectChart.AddControlToTable<Control, TableLayoutControlCollection>(KagiStyleForm.GetControls<TableLayoutPanel>(layoutTable, 696, 658), controls.CountInput, 2, 3, 745, 713);
			ObjectSettings.SetControlName<string, Control>(layoutTable, miraFen.Resources.chartSignal.DecodeString('\u0007', 8L, 1604655746, 3), 196, 229);
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, ComponentResourceManager>(componentResourceManager, titleLabel, ChartStyleOptions.DecodeString(1035087266, 1, 'Ð'), 192, 173);
			ObjectSettings.SetControlName<string, Control>(titleLabel, ChartStyleOptions.DecodeString(1035087267, 0, 'ª'), 388, 421);
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, ComponentResourceManager>(componentResourceManager, controls.CaptionLabel, miraFen.Resources.chartSignal.DecodeStringFromTable(3, 132091667, 'ã'), 354, 271);
			ObjectSettings.SetControlName<string, Control>(controls.CaptionLabel, miraFen.Resources.chartSignal.DecodeStringFromTable(7, 132091671, 'h'), 597, 628);
			OptimizeParameterForm2.SetAccessibleRole<Control>(controls.OkButton, AccessibleRole.PushButton, 517, 'ə');
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, ComponentResourceManager>(componentResourceManager, controls.OkButton, miraFen.Resources.frmOptimizeParameter.DecodeString(2, 403852726, 0), 87, 58);
			ObjectSettings.SetControlName<string, Control>(controls.OkButton, miraFen.Resources.frmOptimizeParameter.DecodeString(19, 403852724, 2), 109, 76);
			ChartSettingsForm.SetPopupStyle<PopupItemControl>(controls.OkButton, (eDotNetBarStyle)9, 355, 270);
			controls.OkButton.Click += new EventHandler(OnOkClick);
			OptimizeParameterForm2.SetAccessibleRole<Control>(controls.CancelButton, AccessibleRole.PushButton, 119, '+');
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, ComponentResourceManager>(componentResourceManager, controls.CancelButton, AreaStyleEditor.DecodeString(608904256, 7, '|'), 501, 408);
			ObjectSettings.SetControlName<string, Control>(controls.CancelButton, AreaStyleEditor.DecodeString(608904263, 0, 'è'), 886, 855);
			ChartSettingsForm.SetPopupStyle<PopupItemControl>(controls.CancelButton, (eDotNetBarStyle)9, 701, 720);
			controls.CancelButton.Click += new EventHandler(OnCancelClick);
			miraFen.Resources.frmSelectChart.SetAutoDisplayFormat<beeUI.beeDoubleInput>(controls.ValueInput, true, '̬', 839);
			AreaStyleEditor.ConfigureDoubleInput<beeUI.beeDoubleInput>(controls.ValueInput, false, 346, 288);
			BacktestController2.SetStyleClass<string, ElementStyle>(ValueEventArgs.GetBackgroundElementStyle<VisualControlBase>(controls.ValueInput, 'Ρ', '\u0381'), AreaStyleEditor.DecodeString(608904260, 7, '}'), 286, 272);
			RenkoStyleEditor.SetCornerType<ElementStyle>(ValueEventArgs.GetBackgroundElementStyle<VisualControlBase>(controls.ValueInput, 'ή', 'Ύ'), eCornerType.Square, 866, 831);
			miraFen.Resources.FrmColoredAreas.SetButtonShortcut<InputButtonSettings>(miraFen.Resources.frmOrderCancelOrder.GetButtonSettings<NumericInputBase>(controls.ValueInput, 'ϼ', 925), eShortcut.F2, 308, 345);
			OptimizeParameterForm2.SetDisplayFormat<string, NumericInputBase>(controls.ValueInput, StrategySettingsDialog.DecodeString(null, 223099182, 8), 555, 556);
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, ComponentResourceManager>(componentResourceManager, controls.ValueInput, OptimizeParameterForm.DecodeText(8, 733481374, typeof(miraFen.DateTimeEx)), 826, 855);
			OptimizationDialog.SetIncrement<DoubleInput>(controls.ValueInput, 1d, 287, 'Ą');
			PointAndFigureSettingsPanel.SetInputRange<DoubleInput>(controls.ValueInput, 0d, 943, 983);
			ObjectSettings.SetControlName<string, Control>(controls.ValueInput, OptimizeParameterForm.DecodeText(6, 733481360, typeof(ChartSettingsHelper)), 248, 217);
			DoubleInputPanel.SetShowUpDown<NumericInputBase>(controls.ValueInput, true, 'Ƙ', 'Ɣ');
			ValueEventArgs.SetValueChangedTrigger<NumericInputBase>(controls.ValueInput, (eTriggerType)2, '}', '4');
			BacktestController2.SetStyleClass<string, ElementStyle>(ValueEventArgs.GetBackgroundElementStyle<VisualControlBase>(intervalInput, 'Ƿ', 'Ǘ'), AreaStyleEditor.DecodeString(608904263, 4, '\u0091'), 903, 905);
			RenkoStyleEditor.SetCornerType<ElementStyle>(ValueEventArgs.GetBackgroundElementStyle<VisualControlBase>(intervalInput, '¸', '\u0098'), eCornerType.Square, 120, 37);
			miraFen.Resources.FrmColoredAreas.SetButtonShortcut<InputButtonSettings>(miraFen.Resources.frmOrderCancelOrder.GetButtonSettings<NumericInputBase>(intervalInput, 'ϲ', 915), eShortcut.F2, 289, 332);
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, ComponentResourceManager>(componentResourceManager, intervalInput, StrategySettingsDialog.DecodeString(null, 223099331, 8), 668, 753);
			IndexRangeEventArgs.SetIntegerInputMaxValue<IntegerInput>(intervalInput, 99, 722, 'ˋ');
			HeikinAshiStyleEditor.SetIntegerInputRange<IntegerInput>(intervalInput, 1, 847, 798);
			ObjectSettings.SetControlName<string, Control>(intervalInput, StrategySettingsDialog.DecodeString(null, 223099341, 6), 892, 861);
			DoubleInputPanel.SetShowUpDown<NumericInputBase>(intervalInput, true, 'ͅ', '͉');
			HeikinAshiStyleEditor.SetIntegerInputRange<IntegerInput>(intervalInput, 20, 645, 725);
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, ComponentResourceManager>(componentResourceManager, controls.ValueLabel, miraFen.Resources.frmOptimizeParameter.DecodeString(7, 403852792, 7), 841, 804);
			ObjectSettings.SetControlName<string, Control>(controls.ValueLabel, miraFen.Resources.frmOptimizeParameter.DecodeString(31, 403852794, 5), 204, 237);
			((NumericInputBase)controls.CountInput).AllowEmptyState = false;
			((VisualControlBase)controls.CountInput).BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904267, 8, '\u001F');
			((VisualControlBase)controls.CountInput).BackgroundStyle.CornerType = eCornerType.Square;
			((NumericInputBase)controls.CountInput).ButtonFreeText.Shortcut = eShortcut.F2;
			componentResourceManager.ApplyResources(controls.CountInput, miraFen.Resources.chartSignal.DecodeString('m', 2L, 1604655863, 8));
			controls.CountInput.MinValue = 1;
			((Control)controls.CountInput).Name = miraFen.Resources.chartSignal.DecodeString('\r', 3L, 1604655871, 0);
			((NumericInputBase)controls.CountInput).ShowUpDown = true;
			controls.CountInput.Value = 1;
			panel.CanvasColor = SystemColors.Control;
			panel.ColorSchemeStyle = (eDotNetBarStyle)9;
			panel.Controls.Add(layoutTable);
			panel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(panel, StrategySettingsDialog.DecodeString(null, 223099303, 3));
			panel.Name = StrategySettingsDialog.DecodeString(null, 223099301, 1);
			panel.Style.Alignment = StringAlignment.Center;
			panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panel.Style.Border = eBorderType.SingleLine;
			panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panel.Style.GradientAngle = 90;
			base.AutoScaleMode = AutoScaleMode.None;
			base.Controls.Add(panel);
			componentResourceManager.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175786, typeof(AlertsPanel.SignalRunner)));
			base.Name = ValueEventArgs.DecodeString(0, 1311280843, null, 7);
			layoutTable.ResumeLayout(false);
			layoutTable.PerformLayout();
			((ISupportInitialize)controls.ValueInput).EndInit();
			((ISupportInitialize)intervalInput).EndInit();
			((ISupportInitialize)controls.CountInput).EndInit();
			((Control)panel).ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Both activation handlers are attached in the constructor and pass their own input to the
		/// same helper.
		/// </summary>
		private void OnIntervalInputActivated(object a, EventArgs c)
		{
			miraFen.Resources.ctlSidebarBacktest.ResetEditorInputPosition<VisualControlBase>(intervalInput, 937, '΅');
		}

		private void OnCountInputActivated(object a, EventArgs c)
		{
			miraFen.Resources.ctlSidebarBacktest.ResetEditorInputPosition<VisualControlBase>(controls.CountInput, 251, '×');
		}

		/// <summary>
		/// The three mouse handlers only cast the sender; a sender that is not a Control becomes
		/// null, and the drag methods then do nothing.
		/// </summary>
		private void OnControlMouseDown(object a, MouseEventArgs c)
		{
			BeginDrag(a as Control, c);
		}

		private void OnControlMouseMove(object a, MouseEventArgs c)
		{
			Drag(a as Control, c);
		}

		private void OnControlMouseUp(object a, MouseEventArgs c)
		{
			EndDrag(a as Control, c);
		}

		/// <summary>
		/// Runs once, before the first instance is created or any static member is used.
		/// </summary>
		static ChartSettingsPanel3()
		{
			miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
		}

		/// <summary>
		/// Each static wrapper from here on performs a single property access or library call;
		/// their trailing key arguments are not used.
		/// </summary>
		internal static void SetColumnDisplayIndex<T0>(T0 column, int index, short key1, short key2) where T0 : GridColumn
		{
			column.DisplayIndex = index;
		}

		internal static void SetPocColor<T0>(T0 parameters, Color color, short key1, char key2) where T0 : TPOParameters
		{
			parameters.POCColor = color;
		}

		internal static int GetAtrPeriods<T0>(T0 parameters, short key1, int key2) where T0 : PointAndFigureParameters
		{
			return parameters.ATRPeriods;
		}

		internal static string GetTradesText(TradesAndVolumesTotalCandleDisplayItem item, short key1, int key2)
		{
			return item.AsText();
		}

		internal static bool GetDrawOutlines<T0>(T0 parameters, short key1, short key2) where T0 : HeikinAshiParameters
		{
			return parameters.DrawOutlines;
		}

		internal static Guid CreateGuid(int key1, short key2)
		{
			return Guid.NewGuid();
		}

		/// <summary>
		/// The generic name is cast to string, so any other reference type throws
		/// InvalidCastException at run time.
		/// </summary>
		internal static void SetFillStyle<T0, T1>(T0 chart, T1 name, FillStyle fillStyle, int key1, char key2) where T0 : StockChartControl where T1 : class
		{
			chart.SetObjectFillStyle((string)(object)name, fillStyle);
		}

		/// <summary>
		/// string.StartsWith(string) compares using the current culture; a null text throws
		/// NullReferenceException.
		/// </summary>
		internal static bool IsSameOrStarts<T0, T1>(T1 text, T0 prefix, short key1, int key2) where T0 : class where T1 : class
		{
			return ((string)(object)text).StartsWith((string)(object)prefix);
		}

		internal static void SetDarvasStopPercent<T0>(T0 chart, double percent, short key1, int key2) where T0 : StockChartControl
		{
			chart.DarvasStopPercent = percent;
		}

		internal static TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 table, int key1, short key2) where T0 : TableLayoutPanel
		{
			return table.ColumnStyles;
		}

		/// <summary>
		/// The returned Graphics must be disposed by the caller.
		/// </summary>
		internal static Graphics GetGraphicsFromHandle(IntPtr handle, char key1, char key2)
		{
			return Graphics.FromHwnd(handle);
		}

		internal static void SetTabStripColor<T0, T1>(T0 tabControl, T1 colorTable, char key1, char key2) where T0 : SuperTabControl where T1 : SuperTabColorTable
		{
			tabControl.TabStripColor = colorTable;
		}

		/// <summary>
		/// Returns false and sets value to 0 when the text does not parse or is null; the text
		/// argument must be a string.
		/// </summary>
		internal static bool TryParseDouble<T0, T1>(T1 text, NumberStyles numberStyle, T0 provider, ref double value, char key1, char key2) where T0 : IFormatProvider where T1 : class
		{
			return double.TryParse((string)(object)text, numberStyle, provider, out value);
		}

		internal static GaugePin GetMinPin<T0>(T0 scale, short key1, int key2) where T0 : GaugeScale
		{
			return scale.MinPin;
		}

		internal static void SetPointerValue<T0>(T0 pointer, double value, char key1, char key2) where T0 : GaugePointer
		{
			pointer.Value = value;
		}

		internal static ListView.ColumnHeaderCollection GetColumnHeaders<T0>(T0 listView, char key1, char key2) where T0 : ListView
		{
			return listView.Columns;
		}
	}
}
