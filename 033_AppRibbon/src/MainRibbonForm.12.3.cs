/*
 * Handles portfolio panes for the main ribbon form: it opens blank or loaded portfolio panes,
 * loads portfolio files from a folder in the background, renames a portfolio, and loads strategy
 * files into a portfolio control. Methods that touch controls check whether they are on the UI
 * thread and, if not, re-enter through Invoke using a small context object that carries the form
 * and its input. New panes are wired to HandlePortfolioSelectionChanged and passed to
 * CreateDockContainer. Several paths end by refreshing the portfolio ribbon.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.UI;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Opens a blank portfolio pane under the default caption, with a fresh Guid as its dock
		/// identity.
		/// </summary>
		internal void ShowPortfolioPane()
		{
			ctlIxroLioPortfolio portfolio = new ctlIxroLioPortfolio
			{
				Dock = DockStyle.Fill
			};
			portfolio.SelectionChanged += HandlePortfolioSelectionChanged;
			CreateDockContainer(portfolio, RibbonIcebergPortfolio.GetPortfolioCaption(), ChartDisplayMode.Portfolio, Guid.NewGuid());
		}

		internal void LoadPortfolios(string folder = "")
		{
			ControlUpdateContext context = new ControlUpdateContext();
			context.OwnerForm = this;
			context.PageName = folder;
			// Off the UI thread, the context's RefreshPage runs through Invoke and this call
			// returns, so the file scan below only happens on the UI thread.
			if (Thread.CurrentThread.ManagedThreadId != UiThreadId)
			{
				Invoke(new MethodInvoker(context.RefreshPage));
				return;
			}
			// An empty argument, or a folder that does not exist, falls back to
			// Global.portfolioFolder.
			string path = string.IsNullOrEmpty(context.PageName) ? Global.portfolioFolder : context.PageName;
			if (!Directory.Exists(path))
			{
				path = Global.portfolioFolder;
			}
			context.FileNames = Directory.GetFiles(path, string.Concat(frmOptimizeParameter.DecodeString(265560762, null, 5), RibbonIcebergPortfolio.GetPortfolioFileExtension()));
			// With no matching files, no worker thread is started.
			if (context.FileNames == null || context.FileNames.Length < 1)
			{
				return;
			}
			context.OnLoaded = new Action(context.InvokeOnUiThread);
			context.OnCompleted = new Action(context.InvalidateOnUiThread);
			context.PortfolioCallback = new Action<PortfolioData>(context.LoadPortfolio);
			// Files are read on a below-normal-priority thread, and the context callbacks carry
			// each loaded portfolio back to the UI.
			new Thread(new ThreadStart(context.LoadPageFiles))
			{
				Priority = ThreadPriority.BelowNormal
			}.Start();
		}

		internal void OnPortfolioChanged(PortfolioData portfolio)
		{
			PortfolioApplyContext context = new PortfolioApplyContext();
			context.OwnerForm = this;
			context.Portfolio = portfolio;
			// A null portfolio is ignored before any thread check, so nothing is marshalled for
			// it.
			if (context.Portfolio == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(context.ApplyPortfolio));
				return;
			}
			// The wait cursor is shown and the form repainted before the control is built; the
			// finally block restores the default cursor even when creation throws and the error is
			// logged.
			Cursor = Cursors.WaitCursor;
			Update();
			Refresh();
			try
			{
				AbstractPartControl control = new ctlIxroLioPortfolio(context.Portfolio)
				{
					Dock = DockStyle.Fill
				};
				ctlIxroLioPortfolio portfolioControl = control as ctlIxroLioPortfolio;
				if (portfolioControl != null)
				{
					portfolioControl.SelectionChanged += HandlePortfolioSelectionChanged;
					string title = WelcomePanel.GetPortfolioTitle(portfolioControl, 295, 'Ľ');
					// When no title can be derived, the default caption is used; the dock
					// container is keyed by the portfolio's ID.
					if (string.IsNullOrEmpty(title))
					{
						title = RibbonIcebergPortfolio.GetPortfolioCaption();
					}
					CreateDockContainer(portfolioControl, title, ChartDisplayMode.Portfolio, context.Portfolio.ID);
				}
				RefreshPortfolioRibbon();
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private static void ApplyPortfolioActions(ctlIxroLioPortfolio p)
		{
			PortfolioActionState state = new PortfolioActionState();
			state.PortfolioControl = p;
			if (state.PortfolioControl == null)
			{
				return;
			}
			state.PortfolioName = string.Empty;
			// The file name is formatted from the portfolio folder and the portfolio name plus a
			// suffix; if there is no name, only the folder and an empty name go into the format.
			string format = RibbonWindow.DecodeString(typeof(OptionInputFiller), 2043845001, 8);
			string name = string.Empty;
			if (state.PortfolioControl.Portfolio != null && !string.IsNullOrEmpty(state.PortfolioControl.Portfolio.Name))
			{
				name = string.Concat(state.PortfolioControl.Portfolio.Name, ResourceLookup.DecodeString(14, typeof(PeriodEntry), 0, 1178900184));
			}
			state.PortfolioName = string.Format(format, Global.portfolioFolder, name);
			if (string.IsNullOrEmpty(state.PortfolioName))
			{
				return;
			}
			OrderConfirmationOptions.SetPortfolioName(state.PortfolioControl.Portfolio, Path.GetFileNameWithoutExtension(state.PortfolioName), 990, 934);
			state.Releaser = ProgressForm.DetachAll();
			// SetPortfolioName runs on a task, and the ribbon item text and ribbon refresh below
			// do not wait for it.
			Task.Factory.StartNew(new Action(state.SetPortfolioName));
			MainRibbonForm form = FindOwnerForm(state.PortfolioControl) as MainRibbonForm;
			if (form != null && state.PortfolioControl.Portfolio != null && !string.IsNullOrEmpty(state.PortfolioControl.Portfolio.Name))
			{
				form.SetItemTextOnUi(state.PortfolioControl, state.PortfolioControl.Portfolio.Name);
			}
			RefreshPortfolioRibbon();
		}

		private static void SavePortfolioFile(ctlIxroLioPortfolio p)
		{
			try
			{
				if (p == null)
				{
					return;
				}
				// Every matching file in Global.strategyFolder is loaded into the control at once;
				// if none are found, nothing changes, and exceptions are logged rather than
				// rethrown.
				string[] files = Directory.GetFiles(Global.strategyFolder, PowerSavingsPanel.DecodeString(25443868, 12, 10, 2));
				if (files != null && files.Length >= 1)
				{
					p.LoadStrategies(files);
					RefreshPortfolioRibbon();
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
	}
}
