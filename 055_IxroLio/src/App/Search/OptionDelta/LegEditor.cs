/*
 * Edits one search leg through a leg-type drop-down, a side drop-down and a quantity input.
 * Setting SearchLeg copies the leg's strike text, signed quantity and security type into the
 * controls, and ApplyQuantity writes the chosen type and a signed quantity back. The leg-type
 * combo's index links both directions (0 Stock, 1 Future, 2 Call, 3 Put) and also drives the
 * read-only flags. Changed handlers live on the embedded input group's delegate field and are
 * raised after each sync and on each leg-type selection change.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.Controls;
using IxroLio.Search.UI.Resources;

namespace App.Search.OptionDelta
{
	internal sealed class LegEditor : UserControl
	{
		private IContainer components = null;
		private beeTableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label7;
		internal System.Windows.Forms.Label statusLabel;
		private DevComponents.DotNetBar.PanelEx panelEx7;
		private ComboBoxEx cboBuyOrSell;

		private SearchLeg mSearchLeg;

		/// <summary>
		/// Holds the side combo, the quantity input and the Changed delegate field that this
		/// control's Changed event stores its handlers in.
		/// </summary>
		private CtlSearchInProgress.LegInputs sip = new CtlSearchInProgress.LegInputs();

		public LegEditor() : base()
		{
			InitializeComponent();

			// Side order matters: ApplyQuantity reads index 0 as Buy and any other index as Sell.
			this.sip.cboValueType.BeginUpdate();
			this.sip.cboValueType.Items.Clear();
			this.sip.cboValueType.Items.Add(DataFeed.Side.Buy);
			this.sip.cboValueType.Items.Add(DataFeed.Side.Sell);
			this.sip.cboValueType.SelectedIndex = 0;
			this.sip.cboValueType.EndUpdate();

			this.cboBuyOrSell.BeginUpdate();
			this.cboBuyOrSell.Items.Clear();
			this.cboBuyOrSell.Items.Add(SearchUI.GetLegTypeText());
			this.cboBuyOrSell.Items.Add("...");
			this.cboBuyOrSell.Items.Add("...");
			this.cboBuyOrSell.Items.Add("...");
			// Starts on index 2, which ApplyQuantity maps to Call until a leg is assigned.
			this.cboBuyOrSell.SelectedIndex=2;
			this.cboBuyOrSell.EndUpdate();
		}

		/// <summary>
		/// Handlers are kept on sip.Changed rather than on a field here; each accessor retries its
		/// combine or remove until CompareExchange finds the delegate unchanged since it was read,
		/// so concurrent subscriptions are not dropped.
		/// </summary>
		public event EventHandler Changed
		{
			add
			{
				EventHandler current = this.sip.Changed;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref this.sip.Changed, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				EventHandler current = this.sip.Changed;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref this.sip.Changed, reduced, previous);
				}
				while (current != previous);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchLeg SearchLeg
		{
			get
			{
				return this.mSearchLeg;
			}
			set
			{
				// Assigning pushes the leg into the controls at once; a null leg is stored but
				// leaves the controls as they were.
				this.mSearchLeg = value;
				SyncControlsWithLeg();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Boolean CanShowQuantity
		{
			get
			{
				// Indices 1 to 3 (Future, Call, Put in the sync mapping) allow a quantity; index 0
				// (Stock) or no selection gives false.
				switch (this.cboBuyOrSell.SelectedIndex)
				{
					case 1:
					case 2:
					case 3:
						return true;

					default:
						return false;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Boolean IsSecondaryEnabled
		{
			get
			{
				// True only for the Call and Put indices.
				switch (this.cboBuyOrSell.SelectedIndex)
				{
					case 2:
					case 3:
						return true;

					default:
						return false;
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Boolean IsSelectionValid
		{
			get
			{
				return this.cboBuyOrSell.SelectedIndex == 1;
			}
		}

		private void SyncControlsWithLeg()
		{
			if (this.mSearchLeg == null)
			{
				return;
			}

			this.statusLabel.Text = String.Format("{0}", this.mSearchLeg.StrikeText);

			#region BaseQuantity
			// The sign of BaseQuantity picks the side and its magnitude the quantity: -5 gives
			// Sell and 5, while 0 gives Buy and, through Math.Max, 1.
			if (this.mSearchLeg.BaseQuantity < 0)
			{
				this.sip.cboValueType.SelectedIndex = 1;
			}
			else
			{
				this.sip.cboValueType.SelectedIndex = 0;
			}
			this.sip.quantity.Value = Math.Max(Math.Abs((Int32)this.mSearchLeg.BaseQuantity), 1);
			#endregion

			#region LegType
			// Leg types outside these four leave the current selection, so the combo can keep an
			// index from an earlier leg.
			switch (this.mSearchLeg.LegType)
			{
				case DataFeed.SecurityType.Stock:
					this.cboBuyOrSell.SelectedIndex = 0;
					break;

				case DataFeed.SecurityType.Future:
					this.cboBuyOrSell.SelectedIndex = 1;
					break;

				case DataFeed.SecurityType.Call:
					this.cboBuyOrSell.SelectedIndex = 2;
					break;

				case DataFeed.SecurityType.Put:
					this.cboBuyOrSell.SelectedIndex = 3;
					break;
			}
			#endregion

			// Raised once here at the end; the index changes above can also reach OnComboChanged
			// through SelectedIndexChanged.
			EventHandler handler = this.sip.Changed;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Wired to the leg-type combo's SelectedIndexChanged in InitializeComponent; forwards the
		/// event with this control as sender.
		/// </summary>
		private void OnComboChanged(Object sender, EventArgs e)
		{
			EventHandler handler = this.sip.Changed;
			if (handler == null)
			{
				return;
			}
			handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Copy the Gui values back to the SearchLeg
		/// </summary>
		public void ApplyQuantity()
		{
			if (this.mSearchLeg == null)
			{
				return;
			}

			#region LegType
			// Inverse of the mapping in SyncControlsWithLeg; an index of -1 leaves LegType
			// unchanged.
			switch (this.cboBuyOrSell.SelectedIndex)
			{
				case 0:
					this.mSearchLeg.LegType = DataFeed.SecurityType.Stock;
					break;

				case 1:
					this.mSearchLeg.LegType = DataFeed.SecurityType.Future;
					break;

				case 2:
					this.mSearchLeg.LegType = DataFeed.SecurityType.Call;
					break;

				case 3:
					this.mSearchLeg.LegType = DataFeed.SecurityType.Put;
					break;
			}
			#endregion

			// Starts as -1 so every side index other than 0 counts as Sell.
			Int32 isNeg = -1;
			switch(this.sip.cboValueType.SelectedIndex)
			{
				case 0:		// Buy
					isNeg = 1;
					break;

				default:	// Sell
					break;
			}
			// Sell with quantity 5 stores -5, which a later sync turns back into Sell and 5.
			this.mSearchLeg.BaseQuantity = isNeg * this.sip.quantity.Value;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegEditor));
			this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
			this.label7 = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
			this.cboBuyOrSell = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.tableLayoutPanel1.SuspendLayout();
			this.panelEx7.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.label7, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.statusLabel, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.statusLabel, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.panelEx7, 3, 4);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(876, 115);
			this.tableLayoutPanel1.TabIndex = 7;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Font = new System.Drawing.Font("Verdana", 8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(8, 4);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(93, 16);
			this.label7.TabIndex = 140;
			this.label7.Text = "Side/Quantity :";
			this.label7.TextAlign = ((System.Drawing.ContentAlignment)(((System.Drawing.ContentAlignment.MiddleLeft | System.Drawing.ContentAlignment.BottomLeft) 
							| System.Drawing.ContentAlignment.TopLeft)));
			// 
			// panelEx7
			// 
			this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx7.Controls.Add(this.cboBuyOrSell);
			this.panelEx7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx7.GradientFillColor = System.Drawing.Color.White;
			this.panelEx7.Location = new System.Drawing.Point(532, 49);
			this.panelEx7.Name = "panelEx7";
			this.panelEx7.Size = new System.Drawing.Size(293, 23);
			this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx7.Style.BorderColor.Color = System.Drawing.Color.Black;
			this.panelEx7.Style.CornerDiameter = 5;
			this.panelEx7.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.panelEx7.Style.GradientAngle = 90;
			this.panelEx7.Style.LineAlignment = System.Drawing.StringAlignment.Center;
			this.panelEx7.TabIndex = 19;
			// 
			// cboBuyOrSell
			// 
			this.cboBuyOrSell.BackColor = System.Drawing.Color.White;
			this.cboBuyOrSell.DisplayMember = "Text";
			this.cboBuyOrSell.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboBuyOrSell.DropDownStyle = DevComponents.DotNetBar.Controls.ComboBoxExStyle.DropDownList;
			this.cboBuyOrSell.FormattingEnabled = true;
			this.cboBuyOrSell.ItemHeight = 14;
			this.cboBuyOrSell.Location = new System.Drawing.Point(225, 3);
			this.cboBuyOrSell.Name = "cboBuyOrSell";
			this.cboBuyOrSell.Size = new System.Drawing.Size(58, 20);
			this.cboBuyOrSell.TabIndex = 143;
			this.cboBuyOrSell.Text = "Buy";
			this.cboBuyOrSell.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
			// 
			// LegEditor
			// 
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "LegEditor";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panelEx7.ResumeLayout(false);
		}
		#endregion
	}
}
