/*
 * Part of the main ribbon window that turns symbol selections into chart loads, builds the
 * examples ribbon tab and exposes a few window-level properties. LoadChartSelections wraps each
 * symbol in an hourly chart selection and passes the whole batch to _LoadCharts through SafeCall.
 * BuildRibbonTabs13 creates the tab, its panel, one ribbon bar and its buttons, wires their click
 * handlers and images, and then registers the panel and tab with ribbonControl.
 * FindExistingInstance picks a live form from InstanceCounts, preferring Instance2, and SourceName
 * keeps the window caption in step with statusText.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using System.Drawing;

using DevComponents.DotNetBar;
using IxroLio.Tools;
using DataFeed;
using beeChart;
using beeUI;
using zalneBex;
using brameDor;
using Win = brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    /// <summary>
    /// Define application main window.
    /// </summary>
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Builds one chart selection per non-null symbol and hands the whole list to _LoadCharts
        /// in a single call. Nothing is loaded when the input is null or empty, or when every entry
        /// is null.
        /// </summary>
        internal void LoadChartSelections(List<SymbolSelection> symbols)
        {
            try
            {
                // Exits early so that no empty chart load is scheduled.
                if (symbols == null || symbols.Count < 1)
                    return;

                ChartSelectionList user = new ChartSelectionList();
                // Guards against a new list whose Selections starts out null; without it the Add
                // below would throw.
                if (user.Selections == null)
                    user.Selections = new List<ChartSelection>();

                foreach (var symbol in symbols)
                {
                    // Null entries are skipped, so three symbols with one null yield two chart
                    // selections.
                    if (symbol == null)
                        continue;

                    // Every chart gets the same settings, hourly bars at interval 1 with 250 bars;
                    // only the symbol differs from one selection to the next.
                    ChartSelection selection = new ChartSelection()
                    {
                        Periodicity = Periodicity.Hourly,
                        Interval = 1,
                        BarsCount = 250,
                        SymbolSelection = symbol
                    };

                    user.Selections.Add(selection);
                }

                // Catches the case where the input had entries but all of them were null.
                if (user.Selections.Count < 1)
                    return;

                // Chart loading runs through MainRibbonForm.SafeCall, so this method can be called from a
                // thread other than the UI thread.
                MainRibbonForm.SafeCall(delegate
                 {
                     // The delegate captures user, and the list is not changed after this point.
                     _LoadCharts(user);
                 });
            }
            catch (Exception ex)
            {
                // Exceptions from building the list or from the SafeCall call itself are logged
                // and swallowed, so the caller never sees them.
                Logger.Main.Error(ex);
            }
        }
        /// <summary>
        /// Creates the examples tab with one ribbon bar holding three item containers. The first
        /// holds a hidden load button, the second three study buttons, and the third the log-return
        /// button. The tab is published through RibbonTabHolder.ExamplesTab before its content is
        /// built.
        /// </summary>
        private void BuildRibbonTabs13()
        {
            // The base directory is held as an object and cast back with "as string" for each
            // Path.Combine, so every image path starts at the application folder.
            object menuPath = AppDomain.CurrentDomain.BaseDirectory;
            RibbonTabItem tabStart = new RibbonTabItem()
            {
                Text = Win.RibbonWindow.GetSenaryText(),
                Style = eDotNetBarStyle.StyleManagerControlled,
            };

            // Publishes the tab so that other code can reach it through RibbonTabHolder.
            RibbonTabHolder.ExamplesTab = tabStart;

            var panelQuickCalc = new RibbonPanel();
            panelQuickCalc.Dock = System.Windows.Forms.DockStyle.Fill;

            // The panel must be assigned here because the bar is later added through
            // tabStart.Panel.Controls.
            tabStart.Panel = panelQuickCalc;

            RibbonBar RibbonBarCaricaGrafico = new RibbonBar();
            RibbonBarCaricaGrafico.Text = Win.RibbonWindow.GetSenaryText();
            RibbonBarCaricaGrafico.ItemSpacing = 4;

            ItemContainer ItemContainerLoadExample = new ItemContainer();
            ItemContainerLoadExample.ItemSpacing = 4;

            ButtonItem btItemLoadChart = new ButtonItem();

            btItemLoadChart.Text = Win.RibbonWindow.GetQuaternaryText();
            btItemLoadChart.ImagePosition = eImagePosition.Top;

            // This button stays hidden and gets no Click handler or image, but it still occupies
            // the first container.
            btItemLoadChart.Visible = false;
            ItemContainerLoadExample.SubItems.Add(btItemLoadChart);
            RibbonBarCaricaGrafico.Items.Add(ItemContainerLoadExample);

            ItemContainer ItemContainerLoadStudyExample = new ItemContainer();
            ItemContainerLoadStudyExample.ItemSpacing = 4;

            ButtonItem btItemLoadStudyChart = new ButtonItem();
            btItemLoadStudyChart.Text = Win.RibbonWindow.GetPrimaryText();
            btItemLoadStudyChart.ImagePosition = eImagePosition.Top;

            ButtonItem btItemPerformanceChart = new ButtonItem();
            btItemPerformanceChart.Text = Win.RibbonWindow.GetSecondaryText();
            btItemPerformanceChart.ImagePosition = eImagePosition.Top;

            ButtonItem btItemTotalsReturnMatrix = new ButtonItem();
            btItemTotalsReturnMatrix.Text = Win.RibbonWindow.GetTertiaryText();
            btItemTotalsReturnMatrix.ImagePosition = eImagePosition.Top;

            ButtonItem btItemTotalsLogReturnMatrix = new ButtonItem();
            btItemTotalsLogReturnMatrix.Text = Win.RibbonWindow.GetQuinaryText();
            btItemTotalsLogReturnMatrix.ImagePosition = eImagePosition.Top;

            //Page "Load"
            btItemLoadStudyChart.Click += OnRibbonActionOne;
            btItemPerformanceChart.Click += OnRibbonActionTwo;
            btItemTotalsReturnMatrix.Click += OnRibbonActionThree;

            // The log-return button uses the shared close-layout handler instead of one of this
            // form's ribbon actions.
            btItemTotalsLogReturnMatrix.Click += EventHandlers.Shared.OnCloseLayoutClick;

            ItemContainerLoadStudyExample.SubItems.Add(btItemLoadStudyChart);
            ItemContainerLoadStudyExample.SubItems.Add(btItemPerformanceChart);
            ItemContainerLoadStudyExample.SubItems.Add(btItemTotalsReturnMatrix);

            RibbonBarCaricaGrafico.Items.Add(ItemContainerLoadStudyExample);

            // Giving the log-return button its own container places it after the three study
            // buttons as a separate group.
            ItemContainer ItemContainerTotalsLogReturn = new ItemContainer() { ItemSpacing = 4 };
            ItemContainerTotalsLogReturn.SubItems.Add(btItemTotalsLogReturnMatrix);
            RibbonBarCaricaGrafico.Items.Add(ItemContainerTotalsLogReturn);

            // Each image path joins the base directory, a subfolder and a file name, the last two
            // returned by helper calls. Image and HoverImage are loaded separately for each of the
            // four visible buttons, using the same trailing arguments each time.
            btItemLoadStudyChart.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(menuPath as string, Win.RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), ThemeSelectorControl.ResolveText('\u0098', 23, 387663599, 4)), true, 'g', 0);

            btItemLoadStudyChart.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(menuPath as string, Win.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), Win.RibbonIcebergStrategyGeneral.DecodeResourceKey(20, 16, 1925662746, 3)), true, 'g', 0);

            btItemPerformanceChart.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(menuPath as string, Win.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), Win.RibbonOverSpreadWatchlist.DecodeString(96011161, 6, null)), true, 'g', 0);

            btItemPerformanceChart.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(menuPath as string, Win.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), DataFeedGridForm.DecryptString(22, 470644723, 6, 'ß')), true, 'g', 0);

            btItemTotalsReturnMatrix.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(menuPath as string, Win.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), frmCalcoliRapidi.DecodeText(8, 1569608475, 1)), true, 'g', 0);

            btItemTotalsReturnMatrix.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(menuPath as string, Win.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), ThemeSelectorControl.ResolveText('\u009E', 9, 387663606, 3)), true, 'g', 0);

            btItemTotalsLogReturnMatrix.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(menuPath as string, Win.RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), ThemeSelectorControl.ResolveText('\u009A', 18, 387663582, 8)), true, 'g', 0);

            btItemTotalsLogReturnMatrix.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(menuPath as string, Win.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), Win.RibbonIcebergStrategyGeneral.DecodeResourceKey(21, 18, 1925662733, 1)), true, 'g', 0);

            tabStart.Panel.Controls.Add(RibbonBarCaricaGrafico as RibbonBar);

            // The panel goes into ribbonControl.Controls and the tab into ribbonControl.Items; the
            // tab needs both to show its content.
            this.ribbonControl.Controls.Add(tabStart.Panel as RibbonPanel);
            this.ribbonControl.Items.Add(tabStart as RibbonTabItem);
        }
        /// <summary>
        /// Returns Instance2 while it is still a key of InstanceCounts. Otherwise it returns the
        /// first non-null key in the order Keys enumerates them, and if there is none it logs an
        /// error and returns null.
        /// </summary>
        internal static MainRibbonForm FindExistingInstance()
        {
            if (Instance2 != null && InstanceCounts.ContainsKey(Instance2))
                return Instance2;

            foreach (MainRibbonForm res in InstanceCounts.Keys)
            {
                if (res != null)
                    return res;
            }

            Logger.Main.Error(brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961840, null, 'b', 2));
            return null;
        }

        /// <summary>
        /// The getter returns statusText, and the setter also rewrites the window caption.
        /// </summary>
        internal string SourceName
        {
            get
            {
                return this.statusText;
            }
            set
            {
                this.statusText = value;

                // A null or empty value restores the default localized title instead of formatting
                // an empty name into the template.
                if (string.IsNullOrEmpty(value))
                {
                    this.Text = brameDor.Resources.Forms.frmMain.LocalizedText07();
                    return;
                }

                // The value fills the placeholder of the localized caption template.
                this.Text = string.Format(brameDor.Resources.Forms.frmMain.LocalizedText08(), value);
            }
        }

        /// <summary>
        /// A plain wrapper over currentPath; unlike SourceName, setting it has no side effect on
        /// the caption.
        /// </summary>
        internal string Label
        {
            get
            {
                return this.currentPath;
            }
            set
            {
                this.currentPath = value;
            }
        }

        /// <summary>
        /// Yields null when ResolveActiveControl returns null or a control that is not a ctlChart2,
        /// since the "as" cast does not throw.
        /// </summary>
        internal ctlChart2 ActiveChart
        {
            get
            {
                return ResolveActiveControl() as ctlChart2;
            }
        }
    }
}
