/*
 * A dialog that lets the user pick option chain elements for a strategy and collects them in
 * Results. The constructor builds the controls, hands the strategy and optional underlying to the
 * chain preview, subscribes to its add and remove events, and builds a filter ribbon whose buttons
 * set how many expiries and strikes the preview shows. The add and remove handlers keep Results in
 * step with the user's picks and update the selection label. A one-second timer redraws the
 * preview, fully or fast depending on the strategy's redraw mode. Dispose clears Results and sets
 * it to null, so Results must be read before the form is disposed.
 */
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using beeUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.UI.Controls;
using galdaLio.Options;
using IxroLio.UI.Controls.Parts;
using galdaLio.Underlyings;
using System.IO;
using App.OptionStrategyEditors;
using App.MarketSessions;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmSelectOptions : MetroAppForm
    {
        /// <summary>
        /// Strategy shared with the chain preview. Dispose sets it to null, after which the add
        /// handler and the timer tick return without doing anything.
        /// </summary>
        private StrategyContext m_strategy;
        /// <summary>
        /// Elements picked so far, in the order they were added, exposed through Results. The
        /// Contains check in the add handler keeps each element in the list at most once.
        /// </summary>
        private List<OptionChainElement> m_results;
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        /// <summary>
        /// Set in InitializeComponent to tick every 1000 ms. It is owned by
        /// designerControls.Components, so disposing that container also disposes the timer.
        /// </summary>
        private Timer redrawChart;
        /// <summary>
        /// Shows the element most recently added or removed, prefixed with "Selected Options: ".
        /// </summary>
        private Label lblSelected;
        private PanelEx panelEx1;
        private RibbonTabItem ribbonTabItem1;
        private QatCustomizeItem qatCustomizeItem1;
        /// <summary>
        /// Created at field initialisation so InitializeComponent can fill in the chain preview,
        /// table layout, ribbon and components container before the constructor body uses them.
        /// </summary>
        private readonly IxroLio.UI.Resources.ctlEditUnderlyingGeneral.DesignerControls designerControls = new IxroLio.UI.Resources.ctlEditUnderlyingGeneral.DesignerControls();

        #region [ Public ctors ]
        /// <summary>
        /// selectedUnderlying may be omitted, in which case the preview receives null.
        /// </summary>
        public frmSelectOptions(StrategyContext strategy, Underlying selectedUnderlying = null)
        {
            // Must run first, because every later step reads controls that InitializeComponent
            // creates: the chain preview, ribbonTabItem1 and lblSelected.
            InitializeComponent();

            m_results = new List<OptionChainElement>();

            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var iconPath = SecurityDetailsControl.ResolveFilePath(baseDirectory, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685225, 7), IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247018, 3L, 0, 0), '\u0081', 147);

            // The icon is set only when the resolved file exists, so a missing file leaves the
            // default icon instead of making the Icon constructor throw.
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);

            m_strategy = strategy;

            // Strategy and underlying are assigned before the event handlers are attached.
            designerControls.ChainPreview.Strategy = strategy;
            designerControls.ChainPreview.SelectedUnderlying = selectedUnderlying;
            designerControls.ChainPreview.OnAddOption += ctlChainPreview1_OnAddOption;
            designerControls.ChainPreview.OnRemoveOption += ctlChainPreview1_OnRemoveOption;

            // The returned bar is not stored. It stays reachable through the tab panel's Controls
            // collection.
            CreateFilterRibbonBar(this, ribbonTabItem1, baseDirectory);
        }


        #endregion

        #region [ Public Properties ]
        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        /// <value>
        /// The results.
        /// </value>
        public List<OptionChainElement> Results
        {
            get { return m_results; }
            // The setter is private, so only this class can replace the list. The getter hands out
            // the live list, so callers can still change its contents.
            private set { m_results = value; }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup happens only on an explicit Dispose, not from the finalizer path.
            if (disposing)
            {
                if (designerControls.Components != null)
                {
                    // Disposing the container also disposes the redraw timer, so no further ticks
                    // arrive.
                    designerControls.Components.Dispose();
                    // Setting the field to null makes a second Dispose call skip this block.
                    designerControls.Components = null;
                }

                // This null check keeps a repeated Dispose from calling Clear on a null list.
                if (Results != null)
                {
                    Results.Clear();
                    Results = null;
                }

                m_strategy = null;
            }

            base.Dispose(disposing);
        }


        #endregion

        #region [ Private Event Handlers ]


        /// <summary>
        /// Handles the OnRemoveOption event of the ctlChainPreview1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ctlChainPreview1_OnRemoveOption(object sender, EventArgs e)
        {
            // The preview passes the element itself as sender, not the control. Any other sender
            // is ignored.
            var element = sender as OptionChainElement;

            if (element == null)
                return;

            // When the element was never added, the list stays unchanged, but the label below is
            // still updated.
            if (Results.Contains(element))
                Results.Remove(element);

            lblSelected.Text = "Selected Options: " + IxroLio.UI.Resources.frmCustomFilterStrikes.GetChainElementLabel(element, 266, 367);
        }

        /// <summary>
        /// Handles the OnAddOption event of the ctlChainPreview1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ctlChainPreview1_OnAddOption(object sender, EventArgs e)
        {
            // Same sender convention as the remove handler: only an OptionChainElement sender is
            // handled.
            var element = sender as OptionChainElement;

            if (element == null)
                return;

            // After Dispose has cleared the strategy, late events from the preview are dropped
            // here.
            if (m_strategy == null)
                return;

            var mainUnderlying = m_strategy.MainUnderlying;

            // Without a main underlying, the lookup and the label update are skipped and the
            // element goes straight to the duplicate check.
            if (mainUnderlying != null)
            {
                // Looks up an option under the main underlying that matches the element's label,
                // series, strike and expiry.
                var option = SettlementGridControl.FindOptionForUnderlying<Underlying, StrategyContext, string>(m_strategy, mainUnderlying, IxroLio.UI.Resources.frmCustomFilterStrikes.GetChainElementLabel(element, 383, 283), element.Series, element.Strike, element.Expiry, 749, 697) as Option;

                // The element is rejected when a matching option exists and IsHidden returns false
                // for it. It goes on when no option is found or when IsHidden returns true.
                if ((option != null) && (!CtlStrategyMixedLegsSnapshot.IsHidden(option, 869, 829)))
                    return;

                // The label changes only on this accepted path. Elements added without a main
                // underlying leave the label as it was.
                lblSelected.Text = "Selected Options: " + element.Name;
            }

            // Adding the same element twice keeps a single entry.
            if (Results.Contains(element))
                return;

            Results.Add(element);
        }

        /// <summary>
        /// Handles the Tick event of the redrawChart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void redrawChart_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is turned off during the redraw and turned back on in finally. Setting
                // Enabled to true restarts the interval, so the next tick comes 1000 ms after this
                // redraw finishes.
                redrawChart.Enabled = false;

                // A local copy means the null check and the redraw-mode lookup both read the same
                // reference.
                var strategy = m_strategy;

                if (strategy != null)
                {
                    // StrategyRedrawMode.FULL selects the full redraw. Every other mode takes the
                    // fast path.
                    if (IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartStatus.GetRedrawMode(strategy, 151, 213) == StrategyRedrawMode.FULL)
                    {
                        designerControls.ChainPreview.FullRedraw();
                    }
                    else
                    {
                        designerControls.ChainPreview.FastRedraw();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so one failed redraw does not stop
                // later ticks.
                CtlPortfolioHistoryDataInfoPanel.GetLogger(5, 40).Error(ex);
            }
            finally
            {
                redrawChart.Enabled = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the OK button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            // This is the only place that sets OK. buttonX2 carries DialogResult.Cancel from
            // InitializeComponent, so closing through it yields Cancel.
            DialogResult = DialogResult.OK;
            this.Close();
        }


        #endregion
        #region [ Private Methods ]
        /// <summary>
        /// Builds the ribbon bar with the expiry and strike filters and places it on the given tab.
        /// </summary>
        /// <param name="form">The dialog whose chain preview is filtered.</param>
        /// <param name="tab">The ribbon tab that receives the bar.</param>
        /// <param name="baseDirectory">The application directory used to find the button images.</param>
        /// <returns>The created ribbon bar, or <c>null</c> when nothing could be built.</returns>
        private static RibbonBar CreateFilterRibbonBar(frmSelectOptions form, RibbonTabItem tab, string baseDirectory)
        {
            // Each guard returns null before anything is created, and the tab is left untouched.
            if (form == null)
                return null;

            if (tab == null)
                return null;

            if (form.designerControls.ChainPreview == null)
                return null;

            var ribbonBar = new RibbonBar();
            ribbonBar.LicenseKey = UnderlyingEditor.LookupText(null, 351886376, 1, baseDirectory);
            ribbonBar.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString15();
            ribbonBar.ItemSpacing = 4;

            // Holds the three large buttons side by side: expiries, strikes and compact.
            var container = new ItemContainer();
            container.ItemSpacing = 4;

            var expiriesButton = new ButtonItem();
            expiriesButton.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString11();
            expiriesButton.ImagePosition = eImagePosition.Top;
            // AutoExpandOnClick makes a click open the sub-menu filled in below, rather than fire
            // an action of its own.
            expiriesButton.AutoExpandOnClick = true;

            var strikesButton = new ButtonItem();
            strikesButton.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString12();
            strikesButton.ImagePosition = eImagePosition.Top;
            strikesButton.AutoExpandOnClick = true;

            var compactButton = new ButtonItem();
            compactButton.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString16();
            // Unlike the other two, this button has no sub-menu. Its click handler sets both
            // filters at once.
            compactButton.ImagePosition = eImagePosition.Top;

            container.SubItems.Add(expiriesButton);
            container.SubItems.Add(strikesButton);
            container.SubItems.Add(compactButton);

            // Each button gets a normal image and a hover image loaded from files resolved under
            // baseDirectory. The second argument, true, asks Image.FromFile to use the image's
            // embedded colour management.
            expiriesButton.Image = Image.FromFile(SecurityDetailsControl.ResolveFilePath(baseDirectory, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685228, 2), UnderlyingEditor.LookupText(null, 351885453, 1, null), '+', 57), true);
            expiriesButton.HoverImage = Image.FromFile(SecurityDetailsControl.ResolveFilePath(baseDirectory, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685227, 5), CtlDailyRealizedGeneric.DecodeString(6, null, baseDirectory, 823596551), '\u001B', 9), true);
            strikesButton.Image = Image.FromFile(SecurityDetailsControl.ResolveFilePath(baseDirectory, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685230, 0), IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247210, 4L, 15, 0), '\u0366', 884), true);
            strikesButton.HoverImage = Image.FromFile(SecurityDetailsControl.ResolveFilePath(baseDirectory, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685227, 5), UnderlyingEditor.LookupText(null, 351885524, 5, null), '^', 76), true);
            compactButton.Image = Image.FromFile(SecurityDetailsControl.ResolveFilePath(baseDirectory, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685222, 8), CtlDailyRealizedGeneric.DecodeString(4, null, baseDirectory, 823596579), '\u03FF', 1005), true);
            compactButton.HoverImage = Image.FromFile(SecurityDetailsControl.ResolveFilePath(baseDirectory, IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685231, 1), IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247169, 14L, 11, 7), 'h', 122), true);

            ribbonBar.Items.Add(container);

            var twoExpiriesButton = new ButtonItem();
            twoExpiriesButton.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString13();
            // Tag holds the same value that the matching click handler assigns. The handlers below
            // use literal values and do not read Tag.
            twoExpiriesButton.Tag = 2;

            var fourExpiriesButton = new ButtonItem();
            fourExpiriesButton.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString14();
            fourExpiriesButton.Tag = 4;

            var allExpiriesButton = new ButtonItem();
            allExpiriesButton.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString01();
            // The click handler passes 10000 as the expiry count for this entry.
            allExpiriesButton.Tag = 10000;

            var customExpiriesButton = new ButtonItem();
            customExpiriesButton.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString10();
            // BeginGroup draws a separator above the custom entry, splitting it from the fixed
            // counts.
            customExpiriesButton.BeginGroup = true;

            expiriesButton.SubItems.Add(twoExpiriesButton);
            expiriesButton.SubItems.Add(fourExpiriesButton);
            expiriesButton.SubItems.Add(allExpiriesButton);
            expiriesButton.SubItems.Add(customExpiriesButton);

            // The fixed strike counts appear in ascending order: 5, 9, 17, 25, 33, 49, 65, then
            // 100000, followed by the custom entry.
            var strikes5Button = new ButtonItem();
            strikes5Button.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString06();
            strikes5Button.Tag = 5;

            var strikes9Button = new ButtonItem();
            strikes9Button.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString09();
            strikes9Button.Tag = 9;

            var strikes17Button = new ButtonItem();
            strikes17Button.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString03();
            strikes17Button.Tag = 17;

            var strikes25Button = new ButtonItem();
            strikes25Button.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString04();
            strikes25Button.Tag = 25;

            var strikes33Button = new ButtonItem();
            strikes33Button.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString05();
            strikes33Button.Tag = 33;

            var strikes49Button = new ButtonItem();
            strikes49Button.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString07();
            strikes49Button.Tag = 49;

            var strikes65Button = new ButtonItem();
            strikes65Button.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString08();
            strikes65Button.Tag = 65;

            var allStrikesButton = new ButtonItem();
            allStrikesButton.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString02();
            allStrikesButton.Tag = 100000;

            var customStrikesButton = new ButtonItem();
            customStrikesButton.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString10();
            customStrikesButton.BeginGroup = true;

            strikesButton.SubItems.Add(strikes5Button);
            strikesButton.SubItems.Add(strikes9Button);
            strikesButton.SubItems.Add(strikes17Button);
            strikesButton.SubItems.Add(strikes25Button);
            strikesButton.SubItems.Add(strikes33Button);
            strikesButton.SubItems.Add(strikes49Button);
            strikesButton.SubItems.Add(strikes65Button);
            strikesButton.SubItems.Add(allStrikesButton);
            strikesButton.SubItems.Add(customStrikesButton);

            // Compact sets 4 expiries and 9 strikes, the same result as clicking the 4-expiries
            // entry and then the 9-strikes entry.
            compactButton.Click += (sender, e) =>
            {
                form.designerControls.ChainPreview.NumExpiries = 4;
                form.designerControls.ChainPreview.NumStrikesFromATM = 9;
            };
            // Each lambda captures form and writes straight to its chain preview. The preview
            // applies the new count through its own property setter.
            twoExpiriesButton.Click += (sender, e) => form.designerControls.ChainPreview.NumExpiries = 2;
            fourExpiriesButton.Click += (sender, e) => form.designerControls.ChainPreview.NumExpiries = 4;
            allExpiriesButton.Click += (sender, e) => form.designerControls.ChainPreview.NumExpiries = 10000;
            // The custom entries call the preview's CustomFilterExpiries and CustomFilterStrikes
            // methods instead of setting a count.
            customExpiriesButton.Click += (sender, e) => form.designerControls.ChainPreview.CustomFilterExpiries();
            strikes5Button.Click += (sender, e) => form.designerControls.ChainPreview.NumStrikesFromATM = 5;
            strikes9Button.Click += (sender, e) => form.designerControls.ChainPreview.NumStrikesFromATM = 9;
            strikes17Button.Click += (sender, e) => form.designerControls.ChainPreview.NumStrikesFromATM = 17;
            strikes25Button.Click += (sender, e) => form.designerControls.ChainPreview.NumStrikesFromATM = 25;
            strikes33Button.Click += (sender, e) => form.designerControls.ChainPreview.NumStrikesFromATM = 33;
            strikes49Button.Click += (sender, e) => form.designerControls.ChainPreview.NumStrikesFromATM = 49;
            strikes65Button.Click += (sender, e) => form.designerControls.ChainPreview.NumStrikesFromATM = 65;
            allStrikesButton.Click += (sender, e) => form.designerControls.ChainPreview.NumStrikesFromATM = 100000;
            customStrikesButton.Click += (sender, e) => form.designerControls.ChainPreview.CustomFilterStrikes();

            // The bar only becomes visible once it is added to the tab's panel. The tab caption
            // reuses the same localized string as the bar's Text.
            tab.Panel.Controls.Add(ribbonBar);
            tab.Text = IxroLio.UI.Resources.frmSelectOptions.LocalizedString15();

            // Callers receive the bar. The constructor ignores it.
            return ribbonBar;
        }

        /// <summary>
        /// Creates and lays out the controls of the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            designerControls.Components = new Container();
            var resources = new ComponentResourceManager(typeof(frmSelectOptions));
            designerControls.TableLayout = new beeTableLayoutPanel();
            buttonX1 = new ButtonX();
            buttonX2 = new ButtonX();
            designerControls.ChainPreview = new CtlChainPreview();
            lblSelected = new Label();
            redrawChart = new Timer(designerControls.Components);
            panelEx1 = new PanelEx();
            designerControls.Ribbon = new RibbonControl();
            designerControls.RibbonPanel = new RibbonPanel();
            ribbonTabItem1 = new RibbonTabItem();
            qatCustomizeItem1 = new QatCustomizeItem();
            designerControls.TableLayout.SuspendLayout();
            panelEx1.SuspendLayout();
            designerControls.Ribbon.SuspendLayout();
            SuspendLayout();
            //
            // table layout
            //
            designerControls.TableLayout.BackColor = DividendsEditor.ChooseColor('\u035E', 786);
            resources.ApplyResources(designerControls.TableLayout, CtlDailyRealizedGeneric.DecodeString(4, null, null, 823595649));
            designerControls.TableLayout.Controls.Add(buttonX1, 2, 3);
            designerControls.TableLayout.Controls.Add(buttonX2, 3, 3);
            designerControls.TableLayout.Controls.Add(designerControls.ChainPreview, 1, 1);
            designerControls.TableLayout.Controls.Add(lblSelected, 1, 3);
            designerControls.TableLayout.ForeColor = CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(377, '\u013E');
            designerControls.TableLayout.Name = CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595651);
            //
            // buttonX1
            //
            buttonX1.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(buttonX1, CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595663));
            buttonX1.Name = CtlDailyRealizedGeneric.DecodeString(0, null, null, 823595657);
            buttonX1.Style = (eDotNetBarStyle)9;
            buttonX1.Click += buttonX1_Click;
            //
            // buttonX2
            //
            buttonX2.AccessibleRole = AccessibleRole.PushButton;
            buttonX2.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(buttonX2, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246542, 14L, 1, 1));
            buttonX2.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246537, 5L, 4, 6);
            buttonX2.Style = (eDotNetBarStyle)9;
            //
            // chain preview
            //
            designerControls.TableLayout.SetColumnSpan(designerControls.ChainPreview, 3);
            resources.ApplyResources(designerControls.ChainPreview, frmUnderlyingInfo.DecryptString(1690285985, typeof(IxroLio.UI.Resources.frmCustomFilterExpiries), null, 6));
            designerControls.ChainPreview.ForeColor = CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(459, '\u018C');
            designerControls.ChainPreview.Name = frmUnderlyingInfo.DecryptString(1690285990, typeof(BrokerAccountsPanel), null, 1);
            //
            // lblSelected
            //
            resources.ApplyResources(lblSelected, UnderlyingEditor.LookupText(null, 351886686, 0, null));
            lblSelected.ForeColor = CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(420, '\u01E3');
            lblSelected.Name = UnderlyingEditor.LookupText(null, 351886687, 1, null);
            //
            // redrawChart
            //
            redrawChart.Enabled = true;
            redrawChart.Interval = 1000;
            redrawChart.Tick += redrawChart_Tick;
            //
            // panelEx1
            //
            panelEx1.CanvasColor = Color.Empty;
            panelEx1.ColorSchemeStyle = (eDotNetBarStyle)9;
            panelEx1.Controls.Add(designerControls.TableLayout);
            panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx1, frmUnderlyingInfo.DecryptString(1690285893, typeof(GlobalEvents), null, 2));
            panelEx1.Name = frmUnderlyingInfo.DecryptString(1690285889, typeof(BrokerAccountsPanel), null, 6);
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            //
            // ribbon
            //
            designerControls.Ribbon.BackColor = AbstractPartControl.GetDefaultColor(196, 191);
            designerControls.Ribbon.BackgroundStyle.CornerType = eCornerType.Square;
            designerControls.Ribbon.CaptionVisible = true;
            designerControls.Ribbon.Controls.Add(designerControls.RibbonPanel);
            resources.ApplyResources(designerControls.Ribbon, CtlDailyRealizedGeneric.DecodeString(0, null, null, 823595156));
            designerControls.Ribbon.ForeColor = CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(408, '\u01DF');
            designerControls.Ribbon.Items.AddRange(new BaseItem[] { ribbonTabItem1 });
            designerControls.Ribbon.KeyTipsFont = new Font(IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(31, 27, 1119915466, 4), 7f);
            designerControls.Ribbon.Name = CtlDailyRealizedGeneric.DecodeString(1, null, null, 823595157);
            designerControls.Ribbon.QuickToolbarItems.AddRange(new BaseItem[] { qatCustomizeItem1 });
            designerControls.Ribbon.Style = (eDotNetBarStyle)9;
            designerControls.Ribbon.SystemText.MaximizeRibbonText = resources.GetString(IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685387, 0));
            designerControls.Ribbon.SystemText.MinimizeRibbonText = resources.GetString(CtlDailyRealizedGeneric.DecodeString(4, null, null, 823597051));
            designerControls.Ribbon.SystemText.QatAddItemText = resources.GetString(IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685350, 8));
            designerControls.Ribbon.SystemText.QatCustomizeMenuLabel = resources.GetString(CtlDailyRealizedGeneric.DecodeString(3, null, null, 823596959));
            designerControls.Ribbon.SystemText.QatCustomizeText = resources.GetString(IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685320, 1));
            designerControls.Ribbon.SystemText.QatDialogAddButton = resources.GetString(CtlDailyRealizedGeneric.DecodeString(3, null, null, 823596965));
            designerControls.Ribbon.SystemText.QatDialogCancelButton = resources.GetString(IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685294, 0));
            designerControls.Ribbon.SystemText.QatDialogCaption = resources.GetString(CtlDailyRealizedGeneric.DecodeString(0, null, null, 823596875));
            designerControls.Ribbon.SystemText.QatDialogCategoriesLabel = resources.GetString(IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685749, 5));
            designerControls.Ribbon.SystemText.QatDialogOkButton = resources.GetString(CtlDailyRealizedGeneric.DecodeString(3, null, null, 823596905));
            designerControls.Ribbon.SystemText.QatDialogPlacementCheckbox = resources.GetString(IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685713, 8));
            designerControls.Ribbon.SystemText.QatDialogRemoveButton = resources.GetString(CtlDailyRealizedGeneric.DecodeString(8, null, null, 823596800));
            designerControls.Ribbon.SystemText.QatPlaceAboveRibbonText = resources.GetString(IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685670, 2));
            designerControls.Ribbon.SystemText.QatPlaceBelowRibbonText = resources.GetString(CtlDailyRealizedGeneric.DecodeString(8, null, null, 823596250));
            designerControls.Ribbon.SystemText.QatRemoveItemText = resources.GetString(IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685645, 1));
            designerControls.Ribbon.TabGroupHeight = 14;
            //
            // ribbon panel
            //
            designerControls.RibbonPanel.ColorSchemeStyle = (eDotNetBarStyle)9;
            resources.ApplyResources(designerControls.RibbonPanel, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246940, 4L, 5, 1));
            designerControls.RibbonPanel.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246942, 1L, 11, 3);
            designerControls.RibbonPanel.Style.CornerType = eCornerType.Square;
            designerControls.RibbonPanel.StyleMouseDown.CornerType = eCornerType.Square;
            designerControls.RibbonPanel.StyleMouseOver.CornerType = eCornerType.Square;
            //
            // ribbonTabItem1
            //
            ribbonTabItem1.Checked = true;
            ribbonTabItem1.Name = CtlDailyRealizedGeneric.DecodeString(2, null, null, 823596280);
            ribbonTabItem1.Panel = designerControls.RibbonPanel;
            resources.ApplyResources(ribbonTabItem1, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(2, 21, 1119916005, 7));
            //
            // qatCustomizeItem1
            //
            qatCustomizeItem1.Name = IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(21, 5, 1119914000, 5);
            //
            // frmSelectOptions
            //
            resources.ApplyResources(this, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.DecodeString(19, 31, 1119915156, 6));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx1);
            Controls.Add(designerControls.Ribbon);
            DoubleBuffered = true;
            Name = IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685588, 6);
            designerControls.TableLayout.ResumeLayout(false);
            designerControls.TableLayout.PerformLayout();
            panelEx1.ResumeLayout(false);
            designerControls.Ribbon.ResumeLayout(false);
            designerControls.Ribbon.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }

}
