/*
 * A drop-down control for choosing one broker account and converting between that choice and
 * BrokerOrderParameters. The constructor fills the list once from the broker's collection,
 * skipping null entries. GetParameters turns the selected item into parameters. ShowParameters
 * does the reverse: it finds the entry whose AccountKey equals option.Account and selects it.
 */
namespace App.SymbolSelection
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	using zalneBex;
	using beeUI;

	using DataFeed;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using SaxoBank.Resources.Controls.AccountDetails;

	internal sealed class AccountSelector: StrategyOrderParameters
	{
		private IContainer    components;

		internal Label    AccountLabel;

		private ComboBoxEx    accountComboBox;

		private AccountDetailsPanel.LayoutHolder    layoutHolder    = new AccountDetailsPanel.LayoutHolder();

		public AccountSelector(
			SaxoBank.SaxoBank    broker)
		{
			this.InitializeComponent();

			this.layoutHolder.Bank    = broker;

			// EndUpdate sits in finally, so the list is released for redrawing even when filling
			// throws; the error is logged and any items added so far remain.
			this.accountComboBox.BeginUpdate();

			try
			{
				this.accountComboBox.Items.Clear();

				if   (this.layoutHolder.Bank != null
					&&
					  this.layoutHolder.Bank.Ⴀ    != null)
				{
					foreach (var account in this.layoutHolder.Bank.Ⴀ)
					{
						if   (account != null)
						{
							this.accountComboBox.Items.Add(account);
						}
					}

					// Nothing is selected at start, so GetParameters returns null until the user
					// picks an account.
					this.accountComboBox.SelectedIndex    = -1;
				}
			}
			catch (Exception e)
			{
				Logger.DFSaxo.Error(e);
			}
			finally
			{
				this.accountComboBox.EndUpdate();
			}
		}

		public override BrokerOrderParameters GetParameters()
		{
			var ctlAccount    = this.accountComboBox.SelectedItem as SaxoBank.AccountDetails;

			if   (ctlAccount == null)
			{
				return null;
			}

			return ctlAccount.GetBrokerOrderParameters();
		}

		public override void ShowParameters(BrokerOrderParameters    option)
		{
			SaxoBank.AccountDetails    selected;

			// The selection is cleared first, so a null option or an unmatched key leaves nothing
			// selected rather than the previous choice.
			this.accountComboBox.SelectedIndex    = -1;

			if   (option == null)
			{
				return;
			}

			if   (this.layoutHolder.Bank != null
				&&
				  this.layoutHolder.Bank.Ⴀ != null)

			{
				// If several entries share the key, the first one wins.
				selected    = this.layoutHolder.Bank.Ⴀ.FirstOrDefault(a => (a.AccountKey == option.Account) );

				if   (selected == null)
				{
					return;
				}

				var idx = this.accountComboBox.Items.IndexOf(selected);
				// If IndexOf returns -1, the selection stays cleared.
				if   (idx >= 0)
				{
					this.accountComboBox.SelectedIndex = idx;
				}
			}

		}

		protected override void Dispose(bool    disposing)
		{
			// Owned components are released only on an explicit Dispose call.
			if   (disposing)
			{
				if   (this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources    = new ComponentResourceManager(typeof(AccountSelector));
			this.AccountLabel    = new Label();
			this.layoutHolder.LayoutPanel    = new beeTableLayoutPanel();
			this.accountComboBox    = new ComboBoxEx();
			this.layoutHolder.LayoutPanel.SuspendLayout();
			this.SuspendLayout();

			resources.ApplyResources(this.AccountLabel, ArgumentChecks.Ⴅ(28817450, 0, 'V', null));
			this.AccountLabel.Name    = ArgumentChecks.Ⴅ(28817455, 5, '\u000B', null);

			resources.ApplyResources(this.layoutHolder.LayoutPanel, ControlUtilities.DecodeText(6, 1392412965, null));
			this.layoutHolder.LayoutPanel.Controls.Add(this.AccountLabel, 0, 0);
			this.layoutHolder.LayoutPanel.Controls.Add(this.accountComboBox, 1, 0);
			this.layoutHolder.LayoutPanel.Name    = ControlUtilities.DecodeText(2, 1392412961, null);

			this.accountComboBox.DisplayMember    = AccountDetailsPanel.DecodeString(31, typeof(SaxoBank.SaxoBank.ႤႥႼႳ), 213688618, 5);
			resources.ApplyResources(this.accountComboBox, ControlUtilities.DecodeText(4, 1392412974, null));
			this.accountComboBox.DrawMode    = DrawMode.OwnerDrawFixed;
			this.accountComboBox.DropDownStyle    = ComboBoxStyle.DropDownList;
			this.accountComboBox.FormattingEnabled    = true;
			this.accountComboBox.Name    = ControlUtilities.DecodeText(3, 1392412969, null);
			this.accountComboBox.Style    = eDotNetBarStyle.StyleManagerControlled;

			this.AutoScaleMode    = AutoScaleMode.None;
			this.BackColor    = Color.Transparent;
			this.Controls.Add(this.layoutHolder.LayoutPanel);
			resources.ApplyResources(this, ArgumentHelper.Ⴓ(970212665, null, 2, 17));
			this.Name    = AccountDetailsPanel.DecodeString(21, typeof(SaxoBank.TickSizeSchemeElement), 213688616, 8);

			this.layoutHolder.LayoutPanel.ResumeLayout(false);
			this.layoutHolder.LayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
