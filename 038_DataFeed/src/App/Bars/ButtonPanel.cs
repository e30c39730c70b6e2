/*
 * Shows a 5-by-4 grid of twenty buttons inside a styled panel and turns user input into two
 * notifications for the owner. Clicking a button whose text parses as an integer stores that
 * number as the selected index and raises the dismissed handler held in the control set. Escape,
 * or focus leaving the panel, raises the separate cancel handler instead. Owners subscribe through
 * the two add/remove method pairs and read the choice with ReadSelectedIndex once dismissed fires.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Bars
{

	internal sealed class ButtonPanel : UserControl
	{
		public ButtonPanel()
		{
			this.InitializeComponent();
			// Focus leaving the panel counts as cancelling, so the owner is notified even when no
			// button was pressed.
			base.Leave += this.OnPanelLeave;
			base.KeyUp += this.OnPanelKeyUp;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only disposed on the managed path; setting it to null afterwards makes a second
				// Dispose call skip it.
				if (this.controls.Components != null)
				{
					this.controls.Components.Dispose();
				}

				this.controls.Components = null;
			}

			base.Dispose(disposing);
		}

		public int ReadSelectedIndex()
		{
			// Stays 0 until a numeric button is clicked, and the most recent such click replaces
			// it.
			return this.controls.ItemIndex;
		}

		private void SetSelectedIndex(int value)
		{
			this.controls.ItemIndex = value;
		}

		public void AddDismissed(EventHandler value)
		{
			// Lock-free subscribe loop: if another thread swaps the delegate between the read and
			// the exchange, CompareExchange returns the newer value and the combine is retried on
			// it.
			EventHandler eventHandler = this.controls.DismissedHandler;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				// controls is a field, not a local copy, so this ref reaches the stored delegate
				// itself.
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.controls.DismissedHandler, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void RemoveDismissed(EventHandler value)
		{
			EventHandler eventHandler = this.controls.DismissedHandler;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.controls.DismissedHandler, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Same retry pattern as AddDismissed, but it targets cancelHandler, which Escape and focus
		/// loss raise.
		/// </summary>
		public void AttachDismissed(EventHandler value)
		{
			EventHandler eventHandler = this.cancelHandler;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.cancelHandler, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		public void DetachDismissed(EventHandler value)
		{
			EventHandler eventHandler = this.cancelHandler;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref this.cancelHandler, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			ButtonX button = sender as ButtonX;
			if (button == null)
			{
				return;
			}
			int selectedIndex;
			// Only numeric captions get past here. "1" selects 1 and "2" selects 2, while a
			// caption such as "DAY" returns before any state changes.
			if (!int.TryParse(button.Text, out selectedIndex))
			{
				return;
			}
			this.SetSelectedIndex(selectedIndex);
			// Copied to a local so a concurrent unsubscribe between the null check and the call
			// cannot null the reference being invoked.
			EventHandler eventHandler = this.controls.DismissedHandler;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, EventArgs.Empty);
		}

		private void OnButtonKeyDown(object sender, KeyEventArgs e)
		{
			// InitializeComponent attaches this handler only to the button captioned "1".
			if (!(sender is ButtonX))
			{
				return;
			}
			if (e.KeyCode == Keys.Escape)
			{
				EventHandler eventHandler = this.cancelHandler;
				if (eventHandler == null)
				{
					return;
				}
				eventHandler(this, EventArgs.Empty);
				return;
			}
			else
			{
				if (e.KeyCode == Keys.Return)
				{
					// Return goes through the click path, so the caption is parsed just as it is
					// for a mouse click.
					this.OnButtonClick(sender, EventArgs.Empty);
				}
				return;
			}
		}

		private void OnPanelLeave(object sender, EventArgs e)
		{
			EventHandler eventHandler = this.cancelHandler;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Builds the panel, a table with five 20% columns and four 25% rows, and the buttons.
		/// Layout stays suspended until every property is set, so the table lays out once.
		/// </summary>
		private void InitializeComponent()
		{
			this.controls.Panel = new PanelEx();
			this.controls.Table = new TableLayoutPanel();
			this.buttonRow0Col0 = new ButtonX();
			this.controls.ButtonOne = new ButtonX();
			this.controls.ButtonTwo = new ButtonX();
			this.controls.ButtonThree = new ButtonX();
			this.buttonRow0Col4 = new ButtonX();
			this.controls.ButtonFour = new ButtonX();
			this.controls.ButtonFive = new ButtonX();
			this.controls.ButtonSix = new ButtonX();
			this.buttonRow1Col3 = new ButtonX();
			this.buttonRow1Col4 = new ButtonX();
			this.controls.ButtonSeven = new ButtonX();
			this.controls.ButtonEight = new ButtonX();
			this.buttonRow2Col2 = new ButtonX();
			this.controls.ButtonNine = new ButtonX();
			this.controls.ButtonTen = new ButtonX();
			this.buttonRow3Col0 = new ButtonX();
			this.buttonRow3Col1 = new ButtonX();
			this.buttonRow3Col2 = new ButtonX();
			this.buttonRow3Col3 = new ButtonX();
			this.buttonRow3Col4 = new ButtonX();
			this.controls.Panel.SuspendLayout();
			this.controls.Table.SuspendLayout();
			base.SuspendLayout();
			this.controls.Panel.CanvasColor = Color.Empty;
			this.controls.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.controls.Panel.Controls.Add(this.controls.Table);
			this.controls.Panel.DisabledBackColor = Color.Empty;
			this.controls.Panel.Dock = DockStyle.Fill;
			this.controls.Panel.Location = new Point(0, 0);
			this.controls.Panel.Margin = new Padding(0);
			this.controls.Panel.Name = "pnlHost";
			this.controls.Panel.Size = new Size(300, 110);
			this.controls.Panel.Style.Alignment = StringAlignment.Center;
			this.controls.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.controls.Panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.controls.Panel.Style.Border = eBorderType.SingleLine;
			this.controls.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.controls.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.controls.Panel.Style.GradientAngle = 90;
			this.controls.Panel.TabIndex = 0;
			this.controls.Table.ColumnCount = 5;
			this.controls.Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
			this.controls.Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
			this.controls.Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
			this.controls.Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
			this.controls.Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20f));
			this.controls.Table.Controls.Add(this.buttonRow0Col0, 0, 0);
			this.controls.Table.Controls.Add(this.controls.ButtonOne, 1, 0);
			this.controls.Table.Controls.Add(this.controls.ButtonTwo, 2, 0);
			this.controls.Table.Controls.Add(this.controls.ButtonThree, 3, 0);
			this.controls.Table.Controls.Add(this.buttonRow0Col4, 4, 0);
			this.controls.Table.Controls.Add(this.controls.ButtonFour, 0, 1);
			this.controls.Table.Controls.Add(this.controls.ButtonFive, 1, 1);
			this.controls.Table.Controls.Add(this.controls.ButtonSix, 2, 1);
			this.controls.Table.Controls.Add(this.buttonRow1Col3, 3, 1);
			this.controls.Table.Controls.Add(this.buttonRow1Col4, 4, 1);
			this.controls.Table.Controls.Add(this.controls.ButtonSeven, 0, 2);
			this.controls.Table.Controls.Add(this.controls.ButtonEight, 1, 2);
			this.controls.Table.Controls.Add(this.buttonRow2Col2, 2, 2);
			this.controls.Table.Controls.Add(this.controls.ButtonNine, 3, 2);
			this.controls.Table.Controls.Add(this.controls.ButtonTen, 4, 2);
			this.controls.Table.Controls.Add(this.buttonRow3Col0, 0, 3);
			this.controls.Table.Controls.Add(this.buttonRow3Col1, 1, 3);
			this.controls.Table.Controls.Add(this.buttonRow3Col2, 2, 3);
			this.controls.Table.Controls.Add(this.buttonRow3Col3, 3, 3);
			this.controls.Table.Controls.Add(this.buttonRow3Col4, 4, 3);
			this.controls.Table.Dock = DockStyle.Fill;
			this.controls.Table.Location = new Point(0, 0);
			this.controls.Table.Name = "tlpButtons";
			this.controls.Table.RowCount = 4;
			this.controls.Table.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
			this.controls.Table.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
			this.controls.Table.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
			this.controls.Table.RowStyles.Add(new RowStyle(SizeType.Percent, 25f));
			this.controls.Table.Size = new Size(300, 110);
			this.controls.Table.TabIndex = 0;
			this.buttonRow0Col0.AccessibleRole = AccessibleRole.PushButton;
			this.buttonRow0Col0.Dock = DockStyle.Fill;
			this.buttonRow0Col0.Location = new Point(3, 3);
			this.buttonRow0Col0.Name = "btn1";
			this.buttonRow0Col0.Size = new Size(54, 21);
			this.buttonRow0Col0.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonRow0Col0.TabIndex = 0;
			this.buttonRow0Col0.Text = "1";
			this.buttonRow0Col0.Click += this.OnButtonClick;
			this.buttonRow0Col0.KeyDown += this.OnButtonKeyDown;
			this.controls.ButtonOne.AccessibleRole = AccessibleRole.PushButton;
			this.controls.ButtonOne.Dock = DockStyle.Fill;
			this.controls.ButtonOne.Location = new Point(63, 3);
			this.controls.ButtonOne.Name = "btnTIF";
			this.controls.ButtonOne.Size = new Size(54, 21);
			this.controls.ButtonOne.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ButtonOne.TabIndex = 1;
			this.controls.ButtonOne.Text = "DAY";
			this.controls.ButtonOne.Click += this.OnButtonClick;
			this.controls.ButtonTwo.AccessibleRole = AccessibleRole.PushButton;
			this.controls.ButtonTwo.Dock = DockStyle.Fill;
			this.controls.ButtonTwo.Location = new Point(123, 3);
			this.controls.ButtonTwo.Name = "btnType";
			this.controls.ButtonTwo.Size = new Size(54, 21);
			this.controls.ButtonTwo.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ButtonTwo.TabIndex = 2;
			this.controls.ButtonTwo.Text = "MKT";
			this.controls.ButtonTwo.Click += this.OnButtonClick;
			this.controls.ButtonThree.AccessibleRole = AccessibleRole.PushButton;
			this.controls.ButtonThree.Dock = DockStyle.Fill;
			this.controls.ButtonThree.Location = new Point(183, 3);
			this.controls.ButtonThree.Name = "btnType_1";
			this.controls.ButtonThree.Size = new Size(54, 21);
			this.controls.ButtonThree.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ButtonThree.TabIndex = 3;
			this.controls.ButtonThree.Text = "MID";
			this.controls.ButtonThree.Click += this.OnButtonClick;
			this.buttonRow0Col4.AccessibleRole = AccessibleRole.PushButton;
			this.buttonRow0Col4.Dock = DockStyle.Fill;
			this.buttonRow0Col4.Location = new Point(243, 3);
			this.buttonRow0Col4.Name = "btnType_2";
			this.buttonRow0Col4.Size = new Size(54, 21);
			this.buttonRow0Col4.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonRow0Col4.TabIndex = 4;
			this.buttonRow0Col4.Text = "***";
			this.buttonRow0Col4.Click += this.OnButtonClick;
			this.controls.ButtonFour.AccessibleRole = AccessibleRole.PushButton;
			this.controls.ButtonFour.Dock = DockStyle.Fill;
			this.controls.ButtonFour.Location = new Point(3, 30);
			this.controls.ButtonFour.Name = "btn2";
			this.controls.ButtonFour.Size = new Size(54, 21);
			this.controls.ButtonFour.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ButtonFour.TabIndex = 5;
			this.controls.ButtonFour.Text = "2";
			this.controls.ButtonFour.Click += this.OnButtonClick;
			this.controls.ButtonFive.AccessibleRole = AccessibleRole.PushButton;
			this.controls.ButtonFive.Dock = DockStyle.Fill;
			this.controls.ButtonFive.Location = new Point(63, 30);
			this.controls.ButtonFive.Name = "btnTIF_1";
			this.controls.ButtonFive.Size = new Size(54, 21);
			this.controls.ButtonFive.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ButtonFive.TabIndex = 6;
			this.controls.ButtonFive.Text = "GTC";
			this.controls.ButtonFive.Click += this.OnButtonClick;
			this.controls.ButtonSix.AccessibleRole = AccessibleRole.PushButton;
			this.controls.ButtonSix.Dock = DockStyle.Fill;
			this.controls.ButtonSix.Location = new Point(123, 30);
			this.controls.ButtonSix.Name = "btnType_5";
			this.controls.ButtonSix.Size = new Size(54, 21);
			this.controls.ButtonSix.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ButtonSix.TabIndex = 7;
			this.controls.ButtonSix.Text = "PEG";
			this.controls.ButtonSix.Click += this.OnButtonClick;
			this.buttonRow1Col3.AccessibleRole = AccessibleRole.PushButton;
			this.buttonRow1Col3.Dock = DockStyle.Fill;
			this.buttonRow1Col3.Location = new Point(183, 30);
			this.buttonRow1Col3.Name = "btnType_6";
			this.buttonRow1Col3.Size = new Size(54, 21);
			this.buttonRow1Col3.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonRow1Col3.TabIndex = 8;
			this.buttonRow1Col3.Text = "R.P";
			this.buttonRow1Col3.Click += this.OnButtonClick;
			this.buttonRow1Col4.AccessibleRole = AccessibleRole.PushButton;
			this.buttonRow1Col4.Dock = DockStyle.Fill;
			this.buttonRow1Col4.Location = new Point(243, 30);
			this.buttonRow1Col4.Name = "btnType_7";
			this.buttonRow1Col4.Size = new Size(54, 21);
			this.buttonRow1Col4.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonRow1Col4.TabIndex = 9;
			this.buttonRow1Col4.Text = "MAKER";
			this.buttonRow1Col4.Click += this.OnButtonClick;
			this.controls.ButtonSeven.AccessibleRole = AccessibleRole.PushButton;
			this.controls.ButtonSeven.Dock = DockStyle.Fill;
			this.controls.ButtonSeven.Location = new Point(3, 57);
			this.controls.ButtonSeven.Name = "btnExchange";
			this.controls.ButtonSeven.Size = new Size(54, 21);
			this.controls.ButtonSeven.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ButtonSeven.TabIndex = 10;
			this.controls.ButtonSeven.Text = "EXC";
			this.controls.ButtonSeven.Click += this.OnButtonClick;
			this.controls.ButtonEight.AccessibleRole = AccessibleRole.PushButton;
			this.controls.ButtonEight.Dock = DockStyle.Fill;
			this.controls.ButtonEight.Location = new Point(63, 57);
			this.controls.ButtonEight.Name = "btnTIF_2";
			this.controls.ButtonEight.Size = new Size(54, 21);
			this.controls.ButtonEight.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ButtonEight.TabIndex = 11;
			this.controls.ButtonEight.Text = "GTD";
			this.controls.ButtonEight.Click += this.OnButtonClick;
			this.buttonRow2Col2.AccessibleRole = AccessibleRole.PushButton;
			this.buttonRow2Col2.Dock = DockStyle.Fill;
			this.buttonRow2Col2.Location = new Point(123, 57);
			this.buttonRow2Col2.Name = "btnType_8";
			this.buttonRow2Col2.Size = new Size(54, 21);
			this.buttonRow2Col2.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonRow2Col2.TabIndex = 12;
			this.buttonRow2Col2.Text = "PRE";
			this.buttonRow2Col2.Click += this.OnButtonClick;
			this.controls.ButtonNine.AccessibleRole = AccessibleRole.PushButton;
			this.controls.ButtonNine.Dock = DockStyle.Fill;
			this.controls.ButtonNine.Location = new Point(183, 57);
			this.controls.ButtonNine.Name = "btnType_4";
			this.controls.ButtonNine.Size = new Size(54, 21);
			this.controls.ButtonNine.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ButtonNine.TabIndex = 13;
			this.controls.ButtonNine.Text = "RTH";
			this.controls.ButtonNine.Click += this.OnButtonClick;
			this.controls.ButtonTen.AccessibleRole = AccessibleRole.PushButton;
			this.controls.ButtonTen.Dock = DockStyle.Fill;
			this.controls.ButtonTen.Location = new Point(243, 57);
			this.controls.ButtonTen.Name = "btnType_9";
			this.controls.ButtonTen.Size = new Size(54, 21);
			this.controls.ButtonTen.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.ButtonTen.TabIndex = 14;
			this.controls.ButtonTen.Text = "PEG";
			this.controls.ButtonTen.Click += this.OnButtonClick;
			this.buttonRow3Col0.AccessibleRole = AccessibleRole.PushButton;
			this.buttonRow3Col0.Dock = DockStyle.Fill;
			this.buttonRow3Col0.Location = new Point(3, 84);
			this.buttonRow3Col0.Name = "btnCancel";
			this.buttonRow3Col0.Size = new Size(54, 23);
			this.buttonRow3Col0.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonRow3Col0.TabIndex = 15;
			this.buttonRow3Col0.Text = "CANCEL";
			this.buttonRow3Col0.Click += this.OnButtonClick;
			this.buttonRow3Col1.AccessibleRole = AccessibleRole.PushButton;
			this.buttonRow3Col1.Dock = DockStyle.Fill;
			this.buttonRow3Col1.Location = new Point(63, 84);
			this.buttonRow3Col1.Name = "btnManual";
			this.buttonRow3Col1.Size = new Size(54, 23);
			this.buttonRow3Col1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonRow3Col1.TabIndex = 16;
			this.buttonRow3Col1.Text = "MANUAL";
			this.buttonRow3Col1.Click += this.OnButtonClick;
			this.buttonRow3Col2.AccessibleRole = AccessibleRole.PushButton;
			this.buttonRow3Col2.Dock = DockStyle.Fill;
			this.buttonRow3Col2.Location = new Point(123, 84);
			this.buttonRow3Col2.Name = "btnClear";
			this.buttonRow3Col2.Size = new Size(54, 23);
			this.buttonRow3Col2.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonRow3Col2.TabIndex = 17;
			this.buttonRow3Col2.Text = "CLR";
			this.buttonRow3Col2.Click += this.OnButtonClick;
			this.buttonRow3Col3.AccessibleRole = AccessibleRole.PushButton;
			this.buttonRow3Col3.Dock = DockStyle.Fill;
			this.buttonRow3Col3.Location = new Point(183, 84);
			this.buttonRow3Col3.Name = "btnClose";
			this.buttonRow3Col3.Size = new Size(54, 23);
			this.buttonRow3Col3.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonRow3Col3.TabIndex = 18;
			this.buttonRow3Col3.Text = "CLOSE";
			this.buttonRow3Col3.Click += this.OnButtonClick;
			this.buttonRow3Col4.AccessibleRole = AccessibleRole.PushButton;
			this.buttonRow3Col4.Dock = DockStyle.Fill;
			this.buttonRow3Col4.Location = new Point(243, 84);
			this.buttonRow3Col4.Name = "btnDefault";
			this.buttonRow3Col4.Size = new Size(54, 23);
			this.buttonRow3Col4.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonRow3Col4.TabIndex = 19;
			this.buttonRow3Col4.Text = "DEFAULT";
			this.buttonRow3Col4.Click += this.OnButtonClick;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.controls.Panel);
			this.DoubleBuffered = true;
			this.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Margin = new Padding(0);
			base.Name = "ctlOrderManager";
			base.Size = new Size(300, 110);
			this.controls.Panel.ResumeLayout(false);
			this.controls.Table.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void OnPanelKeyUp(object sender, KeyEventArgs e)
		{
			// Escape on the panel itself cancels, matching Escape on the wired button.
			if (e.KeyCode != Keys.Escape)
			{
				return;
			}
			EventHandler eventHandler = this.cancelHandler;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, EventArgs.Empty);
		}

		private EventHandler cancelHandler;

		private ButtonX buttonRow0Col0;

		private ButtonX buttonRow0Col4;

		private ButtonX buttonRow1Col3;

		private ButtonX buttonRow1Col4;

		private ButtonX buttonRow2Col2;

		private ButtonX buttonRow3Col0;

		private ButtonX buttonRow3Col1;

		private ButtonX buttonRow3Col2;

		private ButtonX buttonRow3Col3;

		private ButtonX buttonRow3Col4;

		/// <summary>
		/// Holds the selection, the dismissed delegate and most child controls together. As a
		/// struct field it is mutated in place.
		/// </summary>
		private ButtonPanel.ControlSet controls;

		[StructLayout(LayoutKind.Auto)]
		internal struct ControlSet
		{
			internal int ItemIndex;

			internal EventHandler DismissedHandler;

			internal IContainer Components;

			internal PanelEx Panel;

			internal TableLayoutPanel Table;

			internal ButtonX ButtonOne;

			internal ButtonX ButtonTwo;

			internal ButtonX ButtonThree;

			internal ButtonX ButtonFour;

			internal ButtonX ButtonFive;

			internal ButtonX ButtonSix;

			internal ButtonX ButtonSeven;

			internal ButtonX ButtonEight;

			internal ButtonX ButtonNine;

			internal ButtonX ButtonTen;
		}
	}
}
