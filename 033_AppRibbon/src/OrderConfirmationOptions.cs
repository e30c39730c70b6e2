/*
 * A settings panel with two "never ask for confirmation" checkboxes: one for manual orders
 * (chkManualNeverAsk) and one for automatic orders (the workspace's Ⴅ control). The constructor
 * loads both from beeSettings and then subscribes to their CheckedChanged events. A change goes
 * through a Confirm method, which posts an Ask method with BeginInvoke. The Ask method shows a
 * task dialog and either records the acceptance or unchecks the box. DisableOrderConfirmations
 * writes both states back to settings and notifies every connected data feed. The static helpers
 * below act only when the XOR of their two key arguments equals a fixed constant.
 */
using garraTra;
using calneVo;
using miraFen;
using velroLio;
using galdaLio;
using static brameDor.GlobalWorkspace;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class OrderConfirmationOptions : UserControl
	{
		/// <summary>
		/// Set to true once the user accepts the manual-order dialog, after which AskManualNeverAsk
		/// returns early; nothing in this class clears it, so the dialog is accepted at most once
		/// per instance.
		/// </summary>
		private bool manualConfirmed;

		private IContainer components;

		private beeTableLayoutPanel tableLayoutPanel;

		private Label titleLabel;

		private CheckBoxX chkManualNeverAsk;

		private Label noteLabel;

		/// <summary>
		/// Holds the automatic-order counterpart of this class's manual pair: the checkbox Ⴅ and
		/// the accepted flag Ⴈ.
		/// </summary>
		private Workspace workspace = new Workspace();

		public OrderConfirmationOptions()
		{
			this.InitializeComponent();
			Common.Ⴄ<PanelControl>(this.workspace.Ⴄ, RibbonIcebergIVCompare.Ⴃ(569, 534), 73, '{');
			RibbonIcebergStrategyPlanning.Ⴍ<Control>(this.workspace.Ⴄ, RibbonIcebergIVCompare.Ⴃ(51, 28), 609, 604);
			Common.Ⴄ<PanelControl>(this.workspace.nc, RibbonIcebergIVCompare.Ⴃ(116, 91), 329, 'Ż');
			RibbonIcebergStrategyPlanning.Ⴍ<Control>(this.workspace.nc, RibbonIcebergIVCompare.Ⴃ(108, 67), 83, 110);
			// Both checkboxes are loaded before the handlers are attached below, so these
			// assignments do not start a confirmation dialog.
			this.workspace.Ⴅ.Checked = beeSettings.brameDor.AutoOrders.NeverAskConfirm;
			this.chkManualNeverAsk.Checked = beeSettings.brameDor.ManualOrders.NeverAskConfirm;
			this.chkManualNeverAsk.CheckedChanged += new EventHandler(this.OnManualNeverAskChanged);
			this.workspace.Ⴅ.CheckedChanged += new EventHandler(this.OnAutoNeverAskChanged);
		}

		private void OnManualNeverAskChanged(object sender, EventArgs e)
		{
			// The confirmation is not called directly; it is handed as an Action to a helper,
			// together with fixed arguments.
			frmOptimizeParameter.ႠႠ<Action>(50, new Action(this.ConfirmManualNeverAsk), '̼', 816);
		}

		private void OnAutoNeverAskChanged(object sender, EventArgs e)
		{
			frmOptimizeParameter.ႠႠ<Action>(50, new Action(this.ConfirmAutoNeverAsk), 'ί', 931);
		}

		public void DisableOrderConfirmations()
		{
			// Both settings are saved first, whatever the outcome of the notification below.
			beeSettings.brameDor.AutoOrders.NeverAskConfirm = frmDataLogin.Ⴄ<CheckBoxX>(this.workspace.Ⴅ, 62, 68);
			beeSettings.brameDor.ManualOrders.NeverAskConfirm = frmDataLogin.Ⴄ<CheckBoxX>(this.chkManualNeverAsk, 321, 315);
			// Feeds are notified when either check value is true, with no distinction between
			// manual and automatic.
			if (frmDataLogin.Ⴄ<CheckBoxX>(this.workspace.Ⴅ, 1008, 906) || frmDataLogin.Ⴄ<CheckBoxX>(this.chkManualNeverAsk, 225, 155))
			{
				// ConnectedDataFeeds yields key/feed pairs, and only the feed values are used.
				using (IEnumerator<KeyValuePair<string, IDataFeed>> enumerator = DataFeed.DataManager.ConnectedDataFeeds.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						IDataFeed value = enumerator.Current.Value;
						// The null-conditional call skips entries whose feed is null, so one empty
						// slot does not stop the loop.
						value?.OrderConfirmationDisabled();
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void ConfirmManualNeverAsk()
		{
			if (RibbonIcebergStrategyVolatilityCone.Ⴄ<Control>(this, 222, 167))
			{
				return;
			}
			if (StreamExtensions.ReadControlFlags<Control>(this, 'ě', 'ĵ'))
			{
				return;
			}
			// BeginInvoke queues the dialog on the UI thread, so it opens only after the current
			// CheckedChanged event has finished.
			base.BeginInvoke(new MethodInvoker(this.AskManualNeverAsk));
		}

		private void AskManualNeverAsk()
		{
			if (RibbonIcebergStrategyVolatilityCone.Ⴄ<Control>(this, 789, 876))
			{
				return;
			}
			if (StreamExtensions.ReadControlFlags<Control>(this, 'ª', '\u0084'))
			{
				return;
			}
			// Once the user has accepted, changing the checkbox again does not ask a second time.
			if (this.manualConfirmed)
			{
				return;
			}
			if (!frmDataLogin.Ⴄ<CheckBoxX>(this.chkManualNeverAsk, 398, 500))
			{
				return;
			}
			// The dialog result is compared with eTaskDialogResult.Custom1; that result accepts
			// the choice, and every other result falls through.
			if (RibbonIcebergStrategyPlanning.ႤႨ<string, string, IWin32Window, string, string, string>(FrmSettings.ႥႤႥ(), FrmSettings.ႼႼ(), new string[]
			{
				FrmSettings.ႥႤႣ(),
				FrmSettings.ႥႤႤ()
			}, null, ctlWelcome.Ⴗ(844014586, null, 1, 14), ctlWelcome.Ⴗ(844014591, null, 4, 1), false, ctlWelcome.Ⴗ(844014589, null, 6, 9), 854, 858) == eTaskDialogResult.Custom1)
			{
				this.manualConfirmed = true;
				return;
			}
			// Unchecking raises CheckedChanged again, which runs the Confirm and Ask chain a
			// second time. The checkbox guard above decides whether that pass opens a dialog.
			this.chkManualNeverAsk.Checked = false;
		}

		private void ConfirmAutoNeverAsk()
		{
			if (RibbonIcebergStrategyVolatilityCone.Ⴄ<Control>(this, 734, 679))
			{
				return;
			}
			if (StreamExtensions.ReadControlFlags<Control>(this, 'ƻ', 'ƕ'))
			{
				return;
			}
			base.BeginInvoke(new MethodInvoker(this.AskAutoNeverAsk));
		}

		private void AskAutoNeverAsk()
		{
			if (RibbonIcebergStrategyVolatilityCone.Ⴄ<Control>(this, 898, 1019))
			{
				return;
			}
			if (StreamExtensions.ReadControlFlags<Control>(this, 'ʣ', 'ʍ'))
			{
				return;
			}
			// Same role as manualConfirmed, but the flag is stored on the workspace.
			if (this.workspace.Ⴈ)
			{
				return;
			}
			if (!frmDataLogin.Ⴄ<CheckBoxX>(this.workspace.Ⴅ, 79, 53))
			{
				return;
			}
			if (RibbonIcebergStrategyPlanning.ႤႨ<string, string, IWin32Window, string, string, string>(FrmSettings.ႼႷ(), FrmSettings.ႼႤ(), new string[]
			{
				FrmSettings.ႼႰ(),
				FrmSettings.ႼႣ()
			}, null, ctlWelcome.Ⴗ(844014588, null, 7, 5), ctlWelcome.Ⴗ(844014586, null, 1, 7), false, ctlWelcome.Ⴗ(844014590, null, 5, 3), 887, 891) == eTaskDialogResult.Custom1)
			{
				this.workspace.Ⴈ = true;
				return;
			}
			this.workspace.Ⴅ.Checked = false;
		}

		/// <summary>
		/// Worked example: key1 = 40 and key2 = 3 give 40 ^ 3 = 43, so TabIndex is set; any other
		/// pair leaves the control unchanged.
		/// </summary>
		internal static void SetTabIndex<T0>(T0 pictureBox, int tabIndex, short key1, char key2) where T0 : PictureBox
		{
			if ((key2 ^ key1) - 43 == 0)
			{
				pictureBox.TabIndex = tabIndex;
			}
		}

		internal static void SetMultiSelect<T0>(T0 panel, bool multiSelect, char key1, int key2) where T0 : GridPanel
		{
			if ((key1 ^ key2) - 12 == 0)
			{
				panel.MultiSelect = multiSelect;
			}
		}

		internal static SuperTabColorTable GetTabStripColorTable<T0>(T0 tabControl, int key1, char key2) where T0 : SuperTabControl
		{
			if ((key2 ^ key1) - 117 == 0)
			{
				return tabControl.TabStripColor;
			}
			return null;
		}

		/// <summary>
		/// The "as string" casts give null for non-strings; a null text throws
		/// NullReferenceException, and a null prefix makes String.StartsWith throw
		/// ArgumentNullException.
		/// </summary>
		internal static bool StartsWithText<T0, T1>(T0 text, T1 prefix, char key1, int key2) where T0 : class where T1 : class
		{
			if ((key2 ^ key1) - 35 == 0)
			{
				return (text as string).StartsWith(prefix as string);
			}
			return false;
		}

		/// <summary>
		/// With matching keys 2.1 becomes 3.0; with any other keys 2.1 is returned as it is.
		/// </summary>
		internal static double CeilingValue(double value, short key1, char key2)
		{
			if ((key2 ^ key1) - 32 == 0)
			{
				return Math.Ceiling(value);
			}
			return value;
		}

		/// <summary>
		/// Environment.GetEnvironmentVariable returns null for an unset variable and throws
		/// ArgumentNullException for a null name, so null here can mean either a key mismatch or a
		/// missing variable.
		/// </summary>
		internal static string GetEnvironmentValue<T0>(T0 name, int key1, int key2) where T0 : class
		{
			if ((key1 ^ key2) - 105 == 0)
			{
				return Environment.GetEnvironmentVariable(name as string);
			}
			return null;
		}

		internal static void SetSelectedItem<T0, T1>(T0 comboBox, T1 item, short key1, int key2) where T0 : ComboBoxItem
		{
			if ((key2 ^ key1) - 98 == 0)
			{
				comboBox.SelectedItem = item;
			}
		}

		/// <summary>
		/// Crc32.Compute runs only when the XOR equals 127; otherwise the constant 9 is returned.
		/// </summary>
		internal static int ComputeCrc<T0>(T0 text, char key1, short key2) where T0 : class
		{
			if ((key1 ^ key2) - 127 == 0)
			{
				return Crc32.Compute(text as string);
			}
			return 9;
		}

		internal static bool CanActOnSelectedOrders<T0>(T0 orderManager, char key1, char key2) where T0 : ctlBaseOrderManager
		{
			// The XOR chooses the query: 31 reads StatusFilterCancelled, 32 asks CanEditSelected,
			// 33 asks CanCancelSelected, and any other value gives false.
			switch ((key1 ^ key2) - 31)
			{
			case 0:
				return orderManager.StatusFilterCancelled;
			case 1:
				return orderManager.CanEditSelected();
			case 2:
				return orderManager.CanCancelSelected();
			default:
				return false;
			}
		}

		internal static void SetBarsCount<T0>(T0 watchlist, int barsCount, int key1, char key2) where T0 : ctlWatchlist
		{
			if ((key1 ^ key2) - 35 == 0)
			{
				watchlist.SetAllBarsCount(barsCount);
			}
		}

		internal static void SetPortfolioName<T0, T1>(T1 portfolio, T0 name, int key1, short key2) where T0 : class where T1 : PortfolioData
		{
			if ((key1 ^ key2) - 120 == 0)
			{
				// A name that is not a string is stored as null.
				portfolio.Name = name as string;
			}
		}

		internal static void ResetScanner<T0>(T0 scanner, int key1, short key2) where T0 : ctlScanner
		{
			// An XOR of 63 calls AutoEnableControls and 64 calls RemoveCondition; any other value
			// does nothing.
			switch ((key1 ^ key2) - 63)
			{
			case 0:
				scanner.AutoEnableControls();
				break;
			case 1:
				scanner.RemoveCondition();
				break;
			}
		}

		internal static void SetChartGroup<T0, T1>(T1 chart, T0 group, char key1, short key2) where T0 : ChartGroup where T1 : ctlChart
		{
			if ((key1 ^ key2) - 60 == 0)
			{
				chart.SelectedChartGroup = group;
			}
		}

		internal static void SetProgressMaximum<T0>(T0 progressBar, int maximum, int key1, int key2) where T0 : ProgressBarItem
		{
			if ((key2 ^ key1) - 67 == 0)
			{
				progressBar.Maximum = maximum;
			}
		}

		internal static void DrawChartVerticalLine<T0>(T0 chart, char key1, char key2) where T0 : ctlChart
		{
			if ((key1 ^ key2) - 61 == 0)
			{
				chart.RibbonDrawVerticalLine();
			}
		}

		internal static void ResetChart3DView<T0>(T0 evaluator, short key1, int key2) where T0 : ctlOptionEvaluator
		{
			if ((key1 ^ key2) - 120 == 0)
			{
				evaluator.Chart3D_ResetView();
			}
		}

		internal static void ResetTpoZoom<T0>(T0 chart, short key1, int key2) where T0 : TPOChart
		{
			if ((key2 ^ key1) - 117 == 0)
			{
				chart.ResetZoom();
			}
		}
	}
}
