/*
 * Builds parts of the main ribbon form. It turns a list of symbol selections into default chart
 * selections and hands a show action to Program.Ⴀ. It also builds one ribbon tab holding a toggle
 * button, three settings buttons and a layout button, whose images are loaded from files under a
 * base path. FindOpenForm picks a registered form from Instance2 and InstanceCounts, Title keeps
 * SelectedSymbol in step with the window caption, and Label forwards to StatusText.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Each non-null symbol becomes one chart selection with daily periodicity, interval 1 and
        /// 250 bars. For example, three symbols with one null entry give two selections, and the
        /// show action is handed off. Exceptions inside the try are logged and not rethrown, so the
        /// caller never sees a failure from this part.
        /// </summary>
        internal void BuildChartSelections(System.Collections.Generic.List<DataFeed.SymbolSelection> symbols)
        {
            // The capture and its Parent are set up before the try, so they are created even when
            // the input turns out to be empty.
            var capture = new ChartSelectionCapture();
            capture.Parent = this;
            try
            {
                // A null or empty list returns at once. No selection list is created and nothing
                // is logged.
                if (symbols == null || symbols.Count < 1)
                {
                    return;
                }
                capture.SelectionList = new DataFeed.ChartSelectionList();
                // If the new list's Selections is null, it is filled with an empty list so the Add
                // calls below cannot fail on a null list.
                if (capture.SelectionList.Selections == null)
                {
                    capture.SelectionList.Selections = new System.Collections.Generic.List<DataFeed.ChartSelection>();
                }
                foreach (DataFeed.SymbolSelection symbol in symbols)
                {
                    // Null entries are skipped, so no selection is ever built with a null symbol.
                    if (symbol == null)
                    {
                        continue;
                    }
                    DataFeed.ChartSelection chartSelection = new DataFeed.ChartSelection
                    {
                        Periodicity = DataFeed.Periodicity.Daily,
                        Interval = 1,
                        BarsCount = 250,
                        SymbolSelection = symbol
                    };
                    capture.SelectionList.Selections.Add(chartSelection);
                }
                // If every entry was null, the count stays 0 and no action is handed off.
                if (capture.SelectionList.Selections.Count >= 1)
                {
                    // The delegate refers to capture, so capture and its filled SelectionList stay
                    // reachable through whatever holds the action.
                    Program.Ⴀ<System.Action>(200, new System.Action(capture.ShowChartSelection), 666, 684);
                }
            }
            catch (global::System.Exception ex)
            {
                // The error is logged and the method returns normally.
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// The tab, panel, bar and buttons are all built first, and the result is attached to
        /// RibbonHost.ႷႥ only in the last three steps. Any image file that fails to load throws out
        /// of this method, because there is no catch here. The host is then left without the tab,
        /// although ActiveTabHolder.Ⴐ has already been set.
        /// </summary>
        private void BuildRibbonTabs()
        {
            // The base path is kept as an object. Each Path.Combine below casts it with `as
            // string`, so a non-string result becomes null and Path.Combine throws
            // ArgumentNullException.
            object imagesPath = WatchlistSettingsPanel.ႰႼ<System.AppDomain>(TextBuilder.ႠႤ('Ƕ', 506), 'ɺ', 528);
            var tab = new DevComponents.DotNetBar.RibbonTabItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႼႠ(),
                Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014
            };
            // The tab is stored before it has a panel or is added to the host.
            ActiveTabHolder.Ⴐ = tab;
            var panel = new DevComponents.DotNetBar.RibbonPanel()
            {
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            tab.Panel = panel;
            var bar = new DevComponents.DotNetBar.RibbonBar();
            bar.LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(7, 8, 182111310, null);
            bar.Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႼႠ();
            brameDor.Resources.Forms.Common.ႨႤ<DevComponents.DotNetBar.RibbonBar>(bar, 4, 61, 61);
            var toggleContainer = new DevComponents.DotNetBar.ItemContainer()
            {
                ItemSpacing = 4
            };
            // AutoCheckOnClick flips the checked state on each click. No Click handler is attached
            // to this button here.
            var toggleButton = new DevComponents.DotNetBar.ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top,
                AutoCheckOnClick = true
            };
            toggleContainer.SubItems.Add(toggleButton);
            bar.Items.Add(toggleContainer);
            brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(toggleButton, false, 817, '̊');
            var settingsContainer = new DevComponents.DotNetBar.ItemContainer()
            {
                ItemSpacing = 4
            };
            var startupButton = new DevComponents.DotNetBar.ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႣႭ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };
            var closingButton = new DevComponents.DotNetBar.ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႣႼ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };
            var secondaryButton = new DevComponents.DotNetBar.ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႭ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };
            // Each settings button is wired to its own handler on this form.
            startupButton.Click += new System.EventHandler(OnSettingsStartupClick);
            closingButton.Click += new System.EventHandler(OnSettingsClosingClick);
            secondaryButton.Click += new System.EventHandler(OnSettingsSecondaryClick);
            settingsContainer.SubItems.Add(startupButton);
            settingsContainer.SubItems.Add(closingButton);
            settingsContainer.SubItems.Add(secondaryButton);
            bar.Items.Add(settingsContainer);
            // Each image path is the base path, then a subfolder segment, then a file name.
            // Image.FromFile keeps the file locked for as long as the Image is alive.
            startupButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesPath as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 10L), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(7, 1596271389, 2)), true);
            startupButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesPath as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 6L), OrderConfirmationPanel.DecodeString(1955393247, 7, 0L, 20)), true);
            closingButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesPath as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 14L), FeedConnection.DecodeString(307718947, null, 4)), true);
            closingButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesPath as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 3L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(9, 5, 182109384, null)), true);
            secondaryButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesPath as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 8L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45599705, null, 7)), true);
            secondaryButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesPath as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 4L), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(8, 1596271400, 6)), true);
            var layoutContainer = new DevComponents.DotNetBar.ItemContainer()
            {
                ItemSpacing = 4
            };
            var layoutButton = new DevComponents.DotNetBar.ButtonItem()
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႼ(),
                ImagePosition = DevComponents.DotNetBar.eImagePosition.Top
            };
            // The layout button's handler comes from the shared DelegateCache.Instance, not from
            // this form.
            layoutButton.Click += DelegateCache.Instance.OnGlobalLayoutClick;
            layoutContainer.SubItems.Add(layoutButton);
            bar.Items.Add(layoutContainer);
            layoutButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesPath as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 15L), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(5, 1596271434, 8)), true);
            layoutButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesPath as string, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 8L), OrderConfirmationPanel.DecodeString(1955393226, 1, 4L, 19)), true);
            // The bar goes into the panel, and the panel is added to the host's controls before
            // the tab is added to its items.
            tab.Panel.Controls.Add(bar);
            RibbonHost.ႷႥ.Controls.Add(tab.Panel);
            RibbonHost.ႷႥ.Items.Add(tab);
        }

        /// <summary>
        /// Prefers Instance2 while it is still a key in InstanceCounts. Otherwise it returns the
        /// first non-null key in enumeration order, and otherwise null, so callers must handle a
        /// null result. For example, if Instance2 is set but has been removed from InstanceCounts,
        /// the loop decides.
        /// </summary>
        internal static MainRibbonForm FindOpenForm
        {
            get
            {
                if (Instance2 != null && InstanceCounts.ContainsKey(Instance2))
                {
                    return Instance2;
                }
                foreach (MainRibbonForm form in InstanceCounts.Keys)
                {
                    if (form != null)
                    {
                        return form;
                    }
                }
                // Reached only when no registered form was found. Two resource values are passed
                // to ctlWelcome.ႣႭ before null is returned.
                brameDor.Resources.UserControls.ctlWelcome.ႣႭ<zalneBex.Logger, object>(brameDor.Resources.Forms.Ribbon.RibbonChart.ႷႭ(832, 822), brameDor.Resources.Forms.frmMain_it.DecodeString(1083110223, 12, 1), 692, 659);
                return null;
            }
        }

        /// <summary>
        /// The getter returns the stored SelectedSymbol, not the window caption built from it.
        /// </summary>
        internal string Title
        {
            get
            {
                return SelectedSymbol;
            }
            set
            {
                // The value is stored before the caption changes, so null and empty values are
                // kept as given.
                SelectedSymbol = value;
                if (!string.IsNullOrEmpty(value))
                {
                    // A non-empty value is formatted into the caption template, while null or
                    // empty values fall back to a fixed caption.
                    this.Text = string.Format(brameDor.Resources.Forms.frmMain.ႣႭ(), value);
                }
                else
                {
                    this.Text = brameDor.Resources.Forms.frmMain.ႠႼ();
                }
            }
        }

        /// <summary>
        /// Label is a plain pass-through to StatusText with no other effects.
        /// </summary>
        internal string Label
        {
            get
            {
                return StatusText;
            }
            set
            {
                StatusText = value;
            }
        }
    }
}
