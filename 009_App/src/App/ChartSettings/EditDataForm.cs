/*
 * Hosts a price-style editor panel in a dialog, resizes the form to fit it, and closes with OK
 * when the editor reports a change or the accept button is clicked. Apply gets parameters for the
 * editor's current price style on the chart and feeds them back to the editor without closing. The
 * editor's Reset runs when the form is shown. The controls live in an EditDataControls object that
 * must exist before InitializeComponent fills it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.ChartSettings {
	
	#region frmEditData
	internal sealed partial class EditDataForm : DevComponents.DotNetBar.Metro.MetroForm {
		
		internal new ButtonX AcceptButton;
		
		private PanelEx panelEx6;
		
		private EditDataControls es;
		
		public EditDataForm(miraFen.ctlChart c, App.Charting.PriceStyleEditor that, bool showDialog=false) {
			
			// InitializeComponent assigns the table panel and buttons on es, so es has to be
			// created first.
			this.es = new EditDataControls();
			
			InitializeComponent();
			
			ChartSettings2.RedrawControl<Control>(this, 'Ɛ', 491);
			
			if (!this.DesignMode) {
				
				this.CreateHandle();
				
			}
			
			// Reading Handle creates the window handle even in design mode, where CreateHandle is
			// skipped.
			base.Handle.ToString();
			
			var icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharedResources", "bOptimizer.ico");
			
			if (File.Exists(icon)) {
				
				this.Icon = new System.Drawing.Icon(icon);
				
			}
			
			es.chart = c;
			
			// Without an editor, settingsPanel stays null, so Apply does nothing.
			if (that == null) {
				this.ResumeLayout();
				return;
			}
			es.settingsPanel = that;
			that.TabIndex = 10;
			
			Size main = that.Size, left, form, gap;
			that.Dock = DockStyle.Fill;
			es.tableLayoutPanel1.Controls.Add(that, 0, 0);
			es.tableLayoutPanel1.SetColumnSpan(that, 4);
			left = that.Size;
			
			// The form grows by however much docking changed the editor. For example, an editor of
			// 400x300 that docks to 380x260 gives a gap of 20x40, so a 500x400 form becomes
			// 520x440.
			gap = new Size(main.Width - left.Width, main.Height - left.Height);
			form = new Size(base.Width + gap.Width, base.Height + gap.Height);
			this.Size = form;
			that.BringToFront();
			that.Focus();
			
			// Any change raised by the editor closes the dialog with OK, just as the accept button
			// does.
			that.AddChanged((sender, ev) => this.AcceptButton_Click(this, System.EventArgs.Empty));
			Shown += (sender, ev) => that.Reset();
			
			this.ResumeLayout();
		}
		
		private void AcceptButton_Click(object sender, System.EventArgs ec) {
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
		
		private void ApplyButton_Click(object sender, System.EventArgs ec) {
			
			if (es.settingsPanel == null) {
				return;
			}
			es.settingsPanel.ApplyParameters(ChartSettings2.GetPriceStyleParameters(es.settingsPanel.GetPriceStyle(), es.chart?.StockChartX1, 623, 'Ȉ'));
			
		}
		
		protected override void Dispose(bool disposing) {
			
			if (disposing) {
				
				if (es.components != null) {
					
					es.components.Dispose();
					
				}
				
			}
			
			base.Dispose(disposing);
			
		}
		
		private void InitializeComponent() {
			
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDataForm));
			this.AcceptButton = new DevComponents.DotNetBar.ButtonX();
			this.es.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
			this.es.buttonCancel = new DevComponents.DotNetBar.ButtonX();
			this.es.buttonApply = new DevComponents.DotNetBar.ButtonX();
			this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
			this.es.tableLayoutPanel1.SuspendLayout();
			this.panelEx6.SuspendLayout();
			this.SuspendLayout();
			this.AcceptButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.AcceptButton, "btnOK");
			this.AcceptButton.Name = "btnOK";
			this.AcceptButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.AcceptButton.Click += new System.EventHandler(this.AcceptButton_Click);
			this.es.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.es.tableLayoutPanel1, "tableLayoutPanel1");
			this.es.tableLayoutPanel1.Controls.Add(this.AcceptButton, 2, 1);
			this.es.tableLayoutPanel1.Controls.Add(this.es.buttonCancel, 3, 1);
			this.es.tableLayoutPanel1.Controls.Add(this.es.buttonApply, 0, 1);
			this.es.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.es.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.es.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.es.buttonCancel, "btnCancel");
			this.es.buttonCancel.Name = "btnCancel";
			this.es.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.es.buttonApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.es.buttonApply, "btnApply");
			this.es.buttonApply.Name = "btnApply";
			this.es.buttonApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.es.buttonApply.Click += new System.EventHandler(this.ApplyButton_Click);
			this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx6.Controls.Add(this.es.tableLayoutPanel1);
			this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx6, "panelEx6");
			this.panelEx6.Name = "panelEx6";
			this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx6.Style.GradientAngle = 90;
			base.AcceptButton = this.AcceptButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx6);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEditData";
			this.es.tableLayoutPanel1.ResumeLayout(false);
			this.panelEx6.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		internal sealed class SessionState {
			
			internal PrinoTec.EasyScript.Trade trade;
			
			internal string text1;
			
			internal string text2;
			
			internal string text3;
			
			internal string objid;
			
			internal PrinoTec.EasyScript.Script script;
			
			internal bool random;
			
			internal calneVo.ThreadSafeObject<System.DateTime> mark;
			
			internal calneVo.ThreadSafeObject<PrinoTec.EasyScript.SignalType> signalType;
			
			internal calneVo.ThreadSafeLong requestId;
			
			internal calneVo.ThreadSafeObject<string> requestedChart;
			
			internal SessionState() {
			}
			
		}
		
	}
	#endregion
	
}
