/*
 * Renders a chart to an image file on request, answers two keyboard shortcuts, and moves a docked
 * chart control from one form's dock tabs to another's. Image requests made off the UI thread are
 * re-sent to the UI thread through Invoke. Chart moves set the source form's isLoaded flag for
 * their duration.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using miraFen;
using beeExpertGenerator.Forms;
using beeUI;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal void SaveChartImage(CreateChartImageEventArgs p)
		{
			if (p == null)
			{
				return;
			}

			// Cleared first so that every early return leaves the caller an empty FileName; it is
			// set only after the image is saved.
			p.FileName = string.Empty;

			if (InvokeRequired && Thread.CurrentThread.ManagedThreadId != UiThreadId)
			{
				if (IsDisposed)
				{
					return;
				}

				if (p.ChartSelection == null)
				{
					return;
				}

				// Invoke blocks until the UI thread has run the request.
				Invoke(new MethodInvoker(new ChartImageRequest
				{
					OwnerForm = this,
					ImageArgs = p,
				}.CreateChartImage));

				return;
			}

			ctlChart chart = CreateChart(p.ChartSelection, null, Guid.Empty) as ctlChart;

			if (chart == null)
			{
				return;
			}

			int start = Environment.TickCount;
			// Pumps messages while data loads, giving up after 15000 ms and leaving FileName
			// empty.
			while (chart.LoadingData.Value)
			{
				Application.DoEvents();

				if (Environment.TickCount - start > 15000)
				{
					return;
				}
			}

			if (!string.IsNullOrEmpty(p.Template))
			{
				chart.ApplyTemplate(p.Template, true);
			}

			if (p.NumViewBars > 0)
			{
				// Shows only the last NumViewBars bars; for example, 500 records with 100 bars
				// gives a first visible record of 400.
				chart.StockChartX1.FirstVisibleRecord = chart.StockChartX1.RecordCount - p.NumViewBars;
				chart.StockChartX1.Update();
			}

			UpdateRibbonState(null, null);

			if (Instance2 == null)
			{
				return;
			}

			// A width or height that is not positive keeps the current value; Width 800 with
			// Height 0 changes only the width.
			if (p.Width > 0 || p.Height > 0)
			{
				Size size = Instance2.Size;
				if (p.Width > 0)
				{
					size = new Size(p.Width, size.Height);
				}

				if (p.Height > 0)
				{
					size = new Size(size.Width, p.Height);
				}

				Instance2.Size = size;
			}

			string fileName = string.Concat(
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.DecodeString(30, 7, 1871524395),
				DateTime.Now.ToString(PowerSavingsPanel.DecodeString(25443672, 7, 7, 7)),
				PowerSavingsPanel.DecodeString(25443695, 0, 3, 2));

			string path = Path.Combine(brameDorFolders.imageFolder, fileName);

			if (!chart.StockChartX1.SaveChartImage(path))
			{
				return;
			}

			p.FileName = path;
			Instance2.IsLoaded = true;
			Instance2.Close();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.S))
			{
				OnSaveWorkspaceClick(this, EventArgs.Empty);
				return true;
			}

			if (keyData == (Keys.Control | Keys.K))
			{
				if (searchBox.Visible)
				{
					searchBox.Focus();
				}

				// The shortcut is consumed even when the search box is hidden.
				return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		internal static void RemoveChartFromDock(Control control, MainRibbonForm source, MainRibbonForm target)
		{
			if (control == null || target == null || source == null)
			{
				return;
			}

			beeDockContainerItem dockItem = source.FindDockItemForControl(control) as beeDockContainerItem;
			if (dockItem == null)
			{
				return;
			}

			source.isLoaded = true;
			try
			{
				PanelDockContainer panel = dockItem.Control as PanelDockContainer;
				if (panel == null || panel.Controls.Count < 1)
				{
					return;
				}

				// Captured before the dock item is disposed, so the new container can be given the
				// same text, display mode and id.
				string text = dockItem.Text;
				int mode = dockItem.ImageIndex;
				Guid id = dockItem.Id;

				// Only a control that is the panel's first child is moved.
				if (panel.Controls[0] != control)
				{
					return;
				}

				panel.Controls.Remove(control);
				dockItem.Control = null;
				panel.Dispose();

				Bar owner = null;
				foreach (Bar bar in source.ribbonControl.barManager.Bars)
				{
					if (bar.Items != null && bar.Items.Contains(dockItem))
					{
						owner = bar;
						break;
					}
				}

				if (owner != null)
				{
					int index = owner.Items.IndexOf(dockItem);
					// Removing the last tab moves the selection back one; with three tabs,
					// removing index 2 selects index 1.
					if (index == owner.Items.Count - 1)
					{
						index--;
					}

					owner.Items.Remove(dockItem);

					// An emptied bar is removed unless it is the status bar.
					if (owner.Items.Count == 0 && owner != source.statusBar)
					{
						source.ribbonControl.barManager.RemoveBar(owner);
					}
					else if (index >= 0)
					{
						owner.SelectedDockTab = index;
					}
				}

				dockItem.Dispose();
				target.CreateDockContainer(control, text, (ChartDisplayMode)mode, id);
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
			}
			finally
			{
				// Runs even after a failure, so both forms reactivate their content and the flag
				// is reset.
				source.isLoaded = false;
				source.ActivateContent(source.ResolveContent(), true);
				target.ActivateContent(target.ResolveContent(), true);
			}
		}
	}
}
