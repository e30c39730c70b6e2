/*
 * Shows a modal picker listing symbols in a combo box ordered by their encoded display text, and
 * exposes the chosen original symbol through SelectedKey once the primary button is clicked. The
 * constructor creates the control group, builds the layout, then fills the combo box and sizes its
 * drop-down. OnPick closes the dialog with OK only for an item that carries a non-empty value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
namespace PremiumIntelligenceUi
{
	internal sealed partial class SelectionDialog : MetroForm
	{
		
		public SelectionDialog(HashSet<string> symbols=null)
		{
			// Must run before InitializeComponent, which stores the combo box and buttons into
			// this group.
			PI=new PIEntry.ControlGroup ();
			InitializeComponent();
			
			var ico=Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PremiumIntelligenceData.LookupString(20, 3, 2000925252), frmVolatilityCalculator.LookupString(typeof(ctlVolatilityCalculator.VolatilityInputs), 8, 518045227));
			if (File.Exists(ico))
				this.Icon = new Icon(ico);

			// With no symbols the combo box stays empty and the primary button gets no Click
			// handler, so only the secondary (Cancel) button closes the dialog.
			if(symbols==null)
				return;
			SortedDictionary<string,string> tmp=new SortedDictionary<string, string>();
			foreach(var o in symbols)
			{
				var key=PremiumIntelligenceData.EncodeName(o,'\u0336','\u0334');
				// Throws ArgumentException if two symbols encode to the same key.
				tmp.Add(key,o);
			}

			this.PI.ComboBox.BeginUpdate ();
			this.PI.ComboBox.Items.Clear ();
			int dropDownWidth=0;
			foreach(var o in tmp)
			{
				var button=new ComboItem(o.Key,o.Value);
				this.PI.ComboBox.Items.Add (button);
				Size size=TextRenderer.MeasureText(o.Key, this.Font);
				dropDownWidth=Math.Max(dropDownWidth,size.Width);
			}
			// This trailing entry has a null value, so picking it leaves the dialog open.
			this.PI.ComboBox.Items.Add (new ComboItem(IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString044(),null));
			
			Size size1=TextRenderer.MeasureText(IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString044(), this.Font);
			dropDownWidth=Math.Max(dropDownWidth,size1.Width);
			// Adds room for the scroll bar plus 8 pixels; the drop-down is never narrower than the
			// combo box itself.
			dropDownWidth+=SystemInformation.VerticalScrollBarWidth+8;
			this.PI.ComboBox.DropDownWidth=Math.Max(dropDownWidth,this.PI.ComboBox.Width);
			
			if(this.PI.ComboBox.Items.Count>0)
				this.PI.ComboBox.SelectedIndex=0;
			
			this.PI.ComboBox.EndUpdate ();
			PI.PrimaryButton.Click+=OnPick;
		}
		
		
		string _selectedSymbol=null;
		/// <summary>
		/// Get the selected symbol
		/// </summary>
		public string SelectedKey { get{ return _selectedSymbol;} private set{ _selectedSymbol=value;} }
		
		void OnPick(Object o, EventArgs e)
		{
			var item=PI.ComboBox.SelectedItem as ComboItem;
			if(item == null)
				return;
			
			SelectedKey=(item.Value as string);
			// A null or empty value keeps the dialog open and leaves SelectedKey null or empty.
			bool cancel=string.IsNullOrEmpty(SelectedKey);
			if(cancel)
				return;
			
			DialogResult=DialogResult.OK;
			Close ();
		}

		#region Valori generati dal Progettazione Windows Form
		
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionDialog));
			this.tlpMain = new beeUI.beeTableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.PI.ComboBox=new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.PI.PrimaryButton=new DevComponents.DotNetBar.ButtonX();
			this.PI.SecondaryButton=new DevComponents.DotNetBar.ButtonX();
			this.tlpMain.SuspendLayout();
			this.SuspendLayout();
			//
			// tlpMain
			//
			this.tlpMain.BackColor = ctlVolatilityCalculator.BuildColor(409, 490);
			resources.ApplyResources(this.tlpMain, frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Properties.Resources), 6, 518045233));
			this.tlpMain.Controls.Add(this.label1, 0, 1);
			this.tlpMain.Controls.Add(this.PI.ComboBox, 1, 1);
			this.tlpMain.Controls.Add(this.PI.PrimaryButton, 2, 3);
			this.tlpMain.Controls.Add(this.PI.SecondaryButton, 3, 3);
			this.tlpMain.Name = frmVolatilityCalculator.LookupString(typeof(DpdCalculator.OnRedrawDelegate), 4, 518045235);
			//
			// label1
			//
			resources.ApplyResources(this.label1, frmVolatilityCalculator.LookupString(typeof(SymbolDefinitionList), 7, 518045236));
			this.label1.Name = frmVolatilityCalculator.LookupString(typeof(ctlOptionEvaluatorStandAlone), 5, 518045238);
			//
			// ComboBox
			//
			this.tlpMain.SetColumnSpan(this.PI.ComboBox, 3);
			this.PI.ComboBox.DisplayMember = SymbolGridControl.DecodeString(151281987, 2, 6);
			resources.ApplyResources(this.PI.ComboBox, ProbabilityMapCalculator.DecodeString(438895380, null, 2, null));
			this.PI.ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.PI.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PI.ComboBox.FormattingEnabled = true;
			this.PI.ComboBox.Name = ProbabilityMapCalculator.DecodeString(438895376, null, 6, null);
			this.PI.ComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			//
			// PrimaryButton
			//
			this.PI.PrimaryButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.PI.PrimaryButton, frmVolatilityCalculator.LookupString(typeof(CtlPremiumIntelligence.ChainLookupState), 4, 518045204));
			this.PI.PrimaryButton.Name = frmVolatilityCalculator.LookupString(typeof(SkewCalculator.OptionMarketPriceClosure), 4, 518045204);
			this.PI.PrimaryButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			//
			// SecondaryButton
			//
			this.PI.SecondaryButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.PI.SecondaryButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.PI.SecondaryButton, frmVolatilityCalculator.LookupString(typeof(PIEntry), 1, 518045193));
			this.PI.SecondaryButton.Name = frmVolatilityCalculator.LookupString(typeof(DpdCalculator), 1, 518045193);
			this.PI.SecondaryButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			//
			// SelectionDialog
			//
			resources.ApplyResources(this, SymbolGridControl.DecodeString(151282023, 7, 11));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpMain);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = PremiumIntelligenceData.LookupString(19, 5, 2000925208);
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			this.ResumeLayout(false);
		}
		
		#endregion

		System.ComponentModel.IContainer components;
		
		beeUI.beeTableLayoutPanel tlpMain;
		
		Label label1;
		
		PIEntry.ControlGroup PI;
	}
}
