/*
 * Builds the main ribbon form's chart launching, one ribbon tab, and lookups of the form and its
 * content. BuildChartSelections turns each symbol selection into a chart selection with fixed
 * daily defaults, then passes the launcher's launch method on as a delegate. BuildRibbon11 creates
 * a tab with a menu button, reload/save/reset buttons, and a layout button, loading every icon
 * from one images folder. FindInstance prefers the stored Instance and falls back to any open
 * form. Title, Description and the typed content accessors read and write state held by
 * ribbonControl or returned by ResolveContent.
 */
using beeChart;
using zalneBex;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
		internal void BuildChartSelections(List<SymbolSelection> p)
		{
			// The launcher is created before the try and is given this form as Host, so the launch
			// it performs later can reach the form.
			ChartSelectionLauncher launcher = new ChartSelectionLauncher
			{
				Host = this
			};

			try
			{
				// A null or empty list returns before any selection list is built, so nothing is
				// launched.
				if (p == null || p.Count < 1)
				{
					return;
				}

				launcher.Selection = new ChartSelectionList();
				// Guards against the ChartSelectionList constructor leaving Selections null, which
				// would make the Add below throw.
				if (launcher.Selection.Selections == null)
				{
					launcher.Selection.Selections = new List<ChartSelection>();
				}

				foreach (SymbolSelection symbolSelection in p)
				{
					// Null entries are skipped, so they produce no chart selection.
					if (symbolSelection == null)
					{
						continue;
					}

					// Every symbol gets the same defaults. For example, three symbols yield three
					// chart selections, each asking for 250 daily bars at interval 1.
					ChartSelection chartSelection = new ChartSelection
					{
						Periodicity = Periodicity.Daily,
						Interval = 1,
						BarsCount = 250,
						SymbolSelection = symbolSelection
					};
					launcher.Selection.Selections.Add(chartSelection);
				}

				// An input such as [null, null] reaches here with zero selections and returns
				// without launching.
				if (launcher.Selection.Selections.Count < 1)
				{
					return;
				}

				// LaunchChartSelection is not called here; it is wrapped in an Action and handed
				// to ႠႠ.
				brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.ႠႠ<Action>(200, new Action(launcher.LaunchChartSelection), 'Ȉ', 516);
			}
			catch (Exception exception)
			{
				// Any exception raised while building is logged and not rethrown, so the caller
				// sees a plain return.
				Logger.Main.Error(exception);
			}
		}

		private void BuildRibbon11()
		{
			// Every Image.FromFile call below resolves its file under this folder. This method has
			// no try, so a missing file throws and stops the rest of the ribbon build.
			string imagesFolder = (string)OrderConfirmationOptions.Ⴗ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(882, 'Ϳ'), 808, 818);

			RibbonTabItem tab = new RibbonTabItem();
			tab.Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႨႰ();
			tab.Style = eDotNetBarStyle.OfficeMobile2014;

			DataPanel.Ⴓ = tab;
			RibbonPanel panel = new RibbonPanel();
			panel.Dock = DockStyle.Fill;
			tab.Panel = panel;

			RibbonBar bar = new RibbonBar();
			brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(bar, ResourceLookup.Ⴐ(12, typeof(brameDor.frmConnectDataFeed.ႭႠႣႳ), 4, 1178898568), 561, 595);
			bar.Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႨႰ();
			bar.ItemSpacing = 4;

			ItemContainer menuContainer = new ItemContainer();
			menuContainer.ItemSpacing = 4;
			ButtonItem menuButton = new ButtonItem();
			menuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႨႥ();
			menuButton.ImagePosition = eImagePosition.Top;
			menuButton.AutoExpandOnClick = true;
			menuContainer.SubItems.Add(menuButton);
			bar.Items.Add(menuContainer);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႳ<BaseItem>(menuButton, false, 'ƀ', 429);

			ItemContainer buttonContainer = new ItemContainer();
			buttonContainer.ItemSpacing = 4;

			ButtonItem reloadButton = new ButtonItem();
			reloadButton.Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႷႭ();
			reloadButton.ImagePosition = eImagePosition.Top;

			ButtonItem saveButton = new ButtonItem();
			saveButton.Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႷႣ();
			saveButton.ImagePosition = eImagePosition.Top;

			ButtonItem resetButton = new ButtonItem();
			resetButton.Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႷႰ();
			resetButton.ImagePosition = eImagePosition.Top;

			// The reload, save and reset buttons call this form's own ReloadWatchlist,
			// SaveSettings and ResetLayout handlers.
			reloadButton.Click += new EventHandler(ReloadWatchlist);
			saveButton.Click += new EventHandler(SaveSettings);
			resetButton.Click += new EventHandler(ResetLayout);

			buttonContainer.SubItems.Add(reloadButton);
			buttonContainer.SubItems.Add(saveButton);
			buttonContainer.SubItems.Add(resetButton);
			bar.Items.Add(buttonContainer);

			// Each button gets a normal image and a hover image, each made by combining the images
			// folder with two name parts.
			reloadButton.Image = Image.FromFile(Path.Combine(imagesFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0005', 869900181, 5), brameDor.Resources.Forms.frmMain.Ⴍ('\u009E', 869897917, 0)), true);
			reloadButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, brameDor.Resources.Forms.frmMain.Ⴍ('?', 869900184, 8), brameDor.Resources.Forms.frmMainImages.ႰႰ(7, 1137878278, null)), true);

			saveButton.Image = Image.FromFile(Path.Combine(imagesFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u001B', 869900178, 2), ResourceLookup.Ⴐ(13, typeof(ColumnLayoutForm), 8, 1178900921)), true);
			saveButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, brameDor.Resources.Forms.frmMain.Ⴍ('ì', 869900180, 4), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844016592, null, 4, 7)), true);

			resetButton.Image = Image.FromFile(Path.Combine(imagesFolder, brameDor.Resources.Forms.frmMain.Ⴍ('¹', 869900177, 1), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563410, null, 6)), true);
			resetButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u001B', 869900184, 8), brameDor.Resources.Forms.frmMain.Ⴍ('\u0005', 869897900, 7)), true);

			ItemContainer layoutContainer = new ItemContainer
			{
				ItemSpacing = 4
			};
			ButtonItem layoutButton = new ButtonItem();
			layoutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႨႣ();
			layoutButton.ImagePosition = eImagePosition.Top;

			// The handler is cached in the static ClickHandlers.OnLayoutClick. The first build
			// creates it, bound to ClickHandlers.Instance, and later builds reuse that same
			// delegate.
			layoutButton.Click += ClickHandlers.OnLayoutClick ?? (ClickHandlers.OnLayoutClick = new EventHandler(ClickHandlers.Instance.OnShowGlobalLayoutClick));
			layoutContainer.SubItems.Add(layoutButton);
			bar.Items.Add(layoutContainer);

			layoutButton.Image = Image.FromFile(Path.Combine(imagesFolder, brameDor.Resources.Forms.frmMain.Ⴍ('Ò', 869900178, 2), brameDor.Resources.Forms.frmMain.Ⴍ('q', 869897870, 6)), true);
			layoutButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, brameDor.Resources.Forms.frmMain.Ⴍ('(', 869900176, 0), brameDor.Resources.Forms.frmMainImages.ႰႰ(3, 1137878295, null)), true);

			// The bar goes into the tab's panel, and the panel is added to RibbonControl2's
			// controls before the tab joins its items.
			tab.Panel.Controls.Add(bar);
			ribbonControl.RibbonControl2.Controls.Add(tab.Panel);
			ribbonControl.RibbonControl2.Items.Add(tab);
		}

		internal static MainRibbonForm FindInstance()
		{
			// The stored Instance is used only while it is still a key in OpenForms, so a stale
			// reference to a form no longer listed is passed over.
			if (Instance != null && OpenForms.ContainsKey(Instance))
			{
				return Instance;
			}

			// Otherwise the first non-null form yielded by the OpenForms keys is returned.
			foreach (MainRibbonForm form in OpenForms.Keys)
			{
				if (form != null)
				{
					return form;
				}
			}

			// When no form is found, a message is logged and null is returned, so callers must
			// handle null.
			WelcomeView.LogMessage<object, Logger>(ThemeSettingsControl.GetLogger(181, '§'), brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.ConfigSection), 2043845125, 3), 924, 954);
			return null;
		}

		internal string Title
		{
			get
			{
				return ribbonControl.Ⴐ;
			}
			set
			{
				ribbonControl.Ⴐ = value;
				// When this check on the new value holds, the window text is a fixed string.
				// Otherwise the value is formatted into a template.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.Ⴀ<string>(value, 'Ǡ', 'ƶ'))
				{
					this.Text = brameDor.Resources.Forms.frmMain.ႨႣ();
					return;
				}

				this.Text = string.Format(brameDor.Resources.Forms.frmMain.ႨႥ(), value);
			}
		}

		internal string Description
		{
			get
			{
				return ribbonControl.cs;
			}
			set
			{
				ribbonControl.cs = value;
			}
		}

		internal ctlChart2 ChartControl
		{
			get
			{
				// Both accessors cast ResolveContent's result with as. Each yields null when the
				// current content is of the other type or absent.
				return ResolveContent() as ctlChart2;
			}
		}

		internal ctlWatchlist WatchlistControl
		{
			get
			{
				return ResolveContent() as ctlWatchlist;
			}
		}
    }
}
