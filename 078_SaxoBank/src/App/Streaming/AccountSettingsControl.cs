/*
 * Lets the user pick which broker account a symbol's orders go to. The constructor fills the
 * account drop-down from the broker's account list. It preselects the entry whose key matches the
 * account named in the symbol's current order parameters, and only then subscribes to selection
 * changes. Each later pick replaces the symbol's order parameters with those of the chosen account
 * and raises the base class's settings-changed notification.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SaxoBank.Resources.Controls.AccountDetails;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;
	internal sealed class AccountSettingsControl : BookSettingsControl
	{
		public AccountSettingsControl(global::SaxoBank.SaxoBank broker, SymbolSelection symbolSelection) : base(symbolSelection)
		{
			this.InitializeComponent();
			this.broker = broker;
			this.controls.AccountComboBox.BeginUpdate();
			try
			{
				this.controls.AccountComboBox.Items.Clear();
				if (this.broker != null && this.broker.accounts != null)
				{
					object obj = string.Empty;
					if (symbolSelection != null && symbolSelection.BrokerOrderParameters != null)
					{
						// Account name taken from the symbol's existing order parameters; without
						// parameters it stays an empty string. Each account's key is compared
						// against it below.
						obj = CtlAccountBalance.GetAccountName(symbolSelection.BrokerOrderParameters, 211, 'Ü');
					}
					object obj2 = null;
					// Items that are not AccountDetails are skipped, and the matching account is
					// kept by reference so it can be found once every item is added.
					foreach (object obj3 in this.broker.accounts)
					{
						if (obj3 is global::SaxoBank.AccountDetails)
						{
							this.controls.AccountComboBox.Items.Add(obj3 as global::SaxoBank.AccountDetails);
							if ((obj3 as global::SaxoBank.AccountDetails).AccountKey == obj as string)
							{
								obj2 = (obj3 as global::SaxoBank.AccountDetails);
							}
						}
					}
					this.controls.AccountComboBox.SelectedIndex = -1;
					if (obj2 is global::SaxoBank.AccountDetails)
					{
						// The combo box is sorted, so the order of adding does not give the
						// position, and the index is looked up after filling.
						int num = this.controls.AccountComboBox.Items.IndexOf(obj2 as global::SaxoBank.AccountDetails);
						if (num >= 0)
						{
							this.controls.AccountComboBox.SelectedIndex = num;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A failure while filling is logged, and the list keeps whatever items were added
				// before it; EndUpdate still runs in the finally block.
				zalneBex.Logger.DFSaxo.Error(ex);
			}
			finally
			{
				this.controls.AccountComboBox.EndUpdate();
			}
			// Subscribed only after the initial selection, so preselecting an account neither
			// overwrites the symbol's parameters nor fires a settings change.
			this.controls.AccountComboBox.SelectedIndexChanged += new EventHandler(this.AccountComboBoxSelectedIndexChanged);
		}

		private void AccountComboBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			// With no symbol bound there is nothing to update, so the pick is ignored.
			if (base.m_symbol == null)
			{
				return;
			}
			object obj = this.controls.AccountComboBox.SelectedItem as global::SaxoBank.AccountDetails;
			if (obj is global::SaxoBank.AccountDetails)
			{
				base.m_symbol.BrokerOrderParameters = ((global::SaxoBank.AccountDetails)obj).GetBrokerOrderParameters();
				base.FireSettingsChanged();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.panel = new PanelEx();
			this.layout = new beeTableLayoutPanel();
			this.controls.AccountLabel = new System.Windows.Forms.Label();
			this.controls.AccountComboBox = new ComboBoxEx();
			this.panel.SuspendLayout();
			this.layout.SuspendLayout();
			this.SuspendLayout();
			this.panel.CanvasColor = GridPanelConfigurator.GetDefaultColor(81, 35);
			this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panel.Controls.Add(this.layout);
			this.panel.DisabledBackColor = Color.Empty;
			this.panel.Dock = DockStyle.Fill;
			this.panel.Location = new Point(0, 0);
			this.panel.Name = DocumentRecord.DecodeString(151594005, null, 8);
			this.panel.Size = new Size(250, 28);
			this.panel.Style.Alignment = StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panel.Style.Border = eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;
			this.panel.TabIndex = 9;
			this.layout.ColumnCount = 2;
			this.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			this.layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.layout.Controls.Add(this.controls.AccountLabel, 0, 0);
			this.layout.Controls.Add(this.controls.AccountComboBox, 1, 0);
			this.layout.Dock = DockStyle.Fill;
			this.layout.Location = new Point(0, 0);
			this.layout.Name = JsonRestSerializer.LookupCachedString(1039701348, null, 5);
			this.layout.RowCount = 1;
			this.layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			this.layout.Size = new Size(250, 28);
			this.layout.TabIndex = 0;
			this.controls.AccountLabel.AutoSize = true;
			this.controls.AccountLabel.Dock = DockStyle.Fill;
			this.controls.AccountLabel.Location = new Point(3, 0);
			this.controls.AccountLabel.Name = JsonRestSerializer.LookupCachedString(1039701994, null, 1);
			this.controls.AccountLabel.Size = new Size(74, 28);
			this.controls.AccountLabel.TabIndex = 0;
			this.controls.AccountLabel.Text = AppHelpers.ResolveText(null, 595812516, 2, null);
			this.controls.AccountLabel.TextAlign = ContentAlignment.MiddleRight;
			this.controls.AccountComboBox.DisplayMember = StreamingClient.DecodeString(null, typeof(global::SaxoBank.ChartFieldGroupSpec), 377741703, 8);
			this.controls.AccountComboBox.Dock = DockStyle.Fill;
			this.controls.AccountComboBox.DrawMode = DrawMode.OwnerDrawFixed;
			this.controls.AccountComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.controls.AccountComboBox.FormattingEnabled = true;
			this.controls.AccountComboBox.ItemHeight = 17;
			this.controls.AccountComboBox.Location = new Point(83, 3);
			this.controls.AccountComboBox.Name = JsonRestSerializer.LookupCachedName(1906111311, 6, null);
			this.controls.AccountComboBox.Size = new Size(164, 23);
			this.controls.AccountComboBox.Sorted = true;
			this.controls.AccountComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.AccountComboBox.TabIndex = 1;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			base.Controls.Add(this.panel);
			this.Font = new Font(PayloadAttribute.DecodeString(null, 1173307511, 8), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = JsonRestSerializer.LookupCachedString(1039703810, null, 3);
			base.Size = new Size(250, 28);
			this.panel.ResumeLayout(false);
			this.layout.ResumeLayout(false);
			this.layout.PerformLayout();
			base.ResumeLayout(false);
		}

		private readonly TradeRecord.SymbolPickerControls controls = new TradeRecord.SymbolPickerControls();

		private global::SaxoBank.SaxoBank broker;

		private IContainer components;

		private PanelEx panel;

		private beeTableLayoutPanel layout;
	}
}
