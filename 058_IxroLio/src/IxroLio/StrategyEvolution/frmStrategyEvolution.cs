/*
 * A ribbon window that hosts a strategy workspace control and lets the user pick a display mode,
 * one of three periodicities and an interval, then pushes those settings to the workspace. The
 * constructor builds the ribbon, loads button images, sets default selections and posts a private
 * window message to itself. WndProc handles that message by giving the workspace its strategy and
 * running the refresh handler. The refresh handler is the only place periodicity and interval
 * reach the workspace, while the mode buttons set the workspace mode directly.
 */
using System;
using System.Drawing;
using DataFeed;
using System.Runtime.InteropServices;
using beeUI;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using galdaLio.Strategies;
using IxroLio.UI;
using IxroLio.StrategyEvolution.Resources;
using StrategyWorkspace;
using zalneBex;
using galdaLio;
using System.IO;
using System.Resources;
using System.Threading;

namespace IxroLio.StrategyEvolution
{
    public partial class frmStrategyEvolution : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Wraps this form and its window handle for PostMessage, and keeps the form referenced
        /// while the handle is in use.
        /// </summary>
        private readonly HandleRef handleRef;
        private StrategyContext strategy;
        private System.ComponentModel.IContainer components;
        private RibbonControl ribbonControl;
        private RibbonPanel ribbonPanel;
        private RibbonBar modeRibbonBar;
        private ItemContainer modeContainer;
        private ButtonItem firstModeButton;
        private ButtonItem secondModeButton;
        private RibbonBar settingsRibbonBar;
        private IntegerInput intervalInput;
        private ItemContainer settingsContainer;
        private ItemContainer spacerContainer;
        private ItemContainer intervalContainer;
        private ItemContainer intervalLabelContainer;
        private LabelItem intervalLabel;
        private ControlContainerItem intervalContainerItem;
        private ItemContainer periodicityContainer;
        private ButtonItem periodicity1Button;
        private ButtonItem periodicity2Button;
        private ButtonItem periodicity3Button;
        private ItemContainer refreshContainer;
        private ButtonItem refreshButton;
        private RibbonTabItem ribbonTabItem;
        private QatCustomizeItem qatCustomizeItem;
        private ApplicationButton applicationButton;
        private ButtonItem closeButton;
        private StrategyWorkspaceControl workspace;
        private System.Windows.Forms.Timer timer;

        public frmStrategyEvolution(StrategyContext strategy)
        {
            InitializeComponent();
            LoadImages();
            ctlStrategyEvolutionSegment.ChartPropertyHelper.RefreshControl<Control>(this, 55, 101);
            // PostMessage needs a real window handle, so one is forced here even before the form
            // is shown.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            handleRef = new HandleRef(this, Handle);
            // With a null strategy the title, default selections and ValueChanged hookup are
            // skipped and no message is posted, so the workspace never receives a strategy from
            // this form.
            if (strategy == null)
            {
                return;
            }
            string text = Text;
            Text = ctlStrategyEvolutionSegment.BuildPath<string, string, string>(ctlStrategyEvolutionSegment.ChartPropertyHelper.GetStrategyName<StrategyContext>(strategy, 599, 'Ȼ'), ResourceHelpers.DecodeString(0, 0, 883300839), text, 'Ȉ', 543);
            this.strategy = strategy;
            // Defaults are the third periodicity button, which the refresh handler maps to Daily,
            // with an interval of 1.
            periodicity3Button.Checked = true;
            periodicity2Button.Checked = false;
            periodicity1Button.Checked = false;
            intervalInput.Value = 1;
            // The mode buttons mirror the workspace's current Mode so that exactly one of them is
            // checked.
            firstModeButton.Checked = workspace.Mode == 0;
            secondModeButton.Checked = !firstModeButton.Checked;
            intervalInput.ValueChangedTrigger = (eTriggerType)2;
            // The handler is attached after the default Value is set, so setting that default does
            // not run it.
            intervalInput.ValueChanged += new EventHandler(intervalInput_ValueChanged);
            // Posting rather than calling directly defers the strategy assignment and first redraw
            // until the message loop dispatches the message, after construction has finished.
            UIExtensions.PostMessage(handleRef, 1025u, IntPtr.Zero, IntPtr.Zero);
        }

        protected override void WndProc(ref Message m)
        {
            // Any other message goes to the base handler, but the posted message is consumed here
            // and never reaches it.
            if (m.Msg != 1025)
            {
                base.WndProc(ref m);
                return;
            }
            workspace.Strategy = strategy;
            // A null sender is harmless because the handler ignores it. It applies whatever
            // periodicity and interval are selected at this point.
            refreshButton_Click(null, EventArgs.Empty);
        }

        private void LoadImages()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string iconPath = Path.Combine(baseDirectory, ResourceHelpers.DecodeString(8, 10, 883300841), ResourceHelpers.DecodeString(8, 12, 883300849));
            // The icon is optional, but the button images below are loaded without an existence
            // check, so Image.FromFile throws if one of those files is missing.
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }
            refreshButton.Image = Image.FromFile(Path.Combine(baseDirectory, ResourceHelpers.DecodeString(2, 5, 883300835), ResourceHelpers.DecodeString(4, 12, 883300813)), true);
            refreshButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, ResourceHelpers.DecodeString(1, 10, 883300832), ResourceHelpers.DecodeString(3, 14, 883300823)), true);
            firstModeButton.Image = Image.FromFile(Path.Combine(baseDirectory, ResourceHelpers.DecodeString(0, 12, 883300833), ResourceHelpers.DecodeString(8, 1, 883300778)), true);
            firstModeButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, ResourceHelpers.DecodeString(6, 7, 883300839), ResourceHelpers.DecodeString(4, 10, 883300751)), true);
            secondModeButton.Image = Image.FromFile(Path.Combine(baseDirectory, ResourceHelpers.DecodeString(8, 6, 883300841), ResourceHelpers.DecodeString(8, 15, 883300767)), true);
            secondModeButton.HoverImage = Image.FromFile(Path.Combine(baseDirectory, ResourceHelpers.DecodeString(2, 8, 883300835), ResourceHelpers.DecodeString(7, 14, 883300728)), true);
        }

        private void frmStrategyEvolution_FormClosed(object sender, FormClosedEventArgs e)
        {
            workspace.RefreshWorkspace();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            // The checks run in order, so if several buttons were checked the later one wins. For
            // example, if the second and third were both checked the result would be Hourly.
            DataFeed.PeriodicityPair periodicity = new DataFeed.PeriodicityPair();
            if (periodicity3Button.Checked)
            {
                periodicity.Periodicity = DataFeed.Periodicity.Daily;
            }
            if (periodicity2Button.Checked)
            {
                periodicity.Periodicity = DataFeed.Periodicity.Hourly;
            }
            if (periodicity1Button.Checked)
            {
                periodicity.Periodicity = DataFeed.Periodicity.Minutely;
            }
            // The input's MinValue is 1, so the interval is at least 1.
            periodicity.Interval = intervalInput.Value;
            if (workspace != null)
            {
                workspace.Periodicity = periodicity;
                workspace.FullRedraw();
            }
        }

        private void firstModeButton_Click(object sender, EventArgs e)
        {
            // Mode changes go straight to the workspace. Unlike periodicity, this handler does not
            // call FullRedraw.
            firstModeButton.Checked = true;
            secondModeButton.Checked = false;
            if (workspace != null)
            {
                workspace.Mode = 0;
            }
        }

        private void secondModeButton_Click(object sender, EventArgs e)
        {
            secondModeButton.Checked = true;
            firstModeButton.Checked = false;
            if (workspace != null)
            {
                workspace.Mode = (StrategyWorkspaceControl.WorkspaceMode)1;
            }
        }

        private void periodicity1Button_Click(object sender, EventArgs e)
        {
            // Periodicity clicks only change the selection and reset the interval to 1. The
            // workspace sees the change only when refresh runs.
            periodicity1Button.Checked = true;
            periodicity2Button.Checked = false;
            periodicity3Button.Checked = false;
            intervalInput.Value = 1;
        }

        private void periodicity2Button_Click(object sender, EventArgs e)
        {
            periodicity1Button.Checked = false;
            periodicity2Button.Checked = true;
            periodicity3Button.Checked = false;
            intervalInput.Value = 1;
        }

        private void periodicity3Button_Click(object sender, EventArgs e)
        {
            periodicity1Button.Checked = false;
            periodicity2Button.Checked = false;
            periodicity3Button.Checked = true;
            intervalInput.Value = 1;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: two ribbon bars in one panel, the interval input hosted through
        /// a container item, a close item under the application button, and a one-second timer that
        /// starts enabled. It also wires the click and FormClosed handlers. The SuspendLayout and
        /// BeginInit calls must be paired with the matching resume calls at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStrategyEvolution));
            ribbonControl = new RibbonControl();
            ribbonPanel = new RibbonPanel();
            modeRibbonBar = new RibbonBar();
            modeContainer = new ItemContainer();
            firstModeButton = new ButtonItem();
            secondModeButton = new ButtonItem();
            settingsRibbonBar = new RibbonBar();
            intervalInput = new IntegerInput();
            settingsContainer = new ItemContainer();
            spacerContainer = new ItemContainer();
            intervalContainer = new ItemContainer();
            intervalLabelContainer = new ItemContainer();
            intervalLabel = new LabelItem();
            intervalContainerItem = new ControlContainerItem();
            periodicityContainer = new ItemContainer();
            periodicity1Button = new ButtonItem();
            periodicity2Button = new ButtonItem();
            periodicity3Button = new ButtonItem();
            refreshContainer = new ItemContainer();
            refreshButton = new ButtonItem();
            ribbonTabItem = new RibbonTabItem();
            qatCustomizeItem = new QatCustomizeItem();
            applicationButton = new ApplicationButton();
            closeButton = new ButtonItem();
            workspace = new StrategyWorkspaceControl();
            timer = new System.Windows.Forms.Timer(components);
            ribbonControl.SuspendLayout();
            ribbonPanel.SuspendLayout();
            settingsRibbonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)intervalInput).BeginInit();
            SuspendLayout();
            // ribbonControl
            ribbonControl.BackgroundStyle.CornerType = eCornerType.Square;
            ribbonControl.CaptionVisible = true;
            ribbonControl.Controls.Add(ribbonPanel);
            resources.ApplyResources(ribbonControl, ResourceHelpers.DecodeString(3, 4, 883300681));
            ribbonControl.Items.AddRange(new BaseItem[] { ribbonTabItem });
            SetKeyTipsFont<Font, RibbonControl>(ribbonControl, new Font(ResourceHelpers.DecodeString(4, 3, 883300674), 7f), 483, 443);
            ribbonControl.Name = ResourceHelpers.DecodeString(8, 6, 883300674);
            ribbonControl.QuickToolbarItems.AddRange(new BaseItem[] { qatCustomizeItem, applicationButton });
            ribbonControl.Style = (eDotNetBarStyle)9;
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(5, 7, 883300696)), 22, 4);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(1, 6, 883300666)), 33, 50);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(5, 0, 883300636)), 329, 349);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(4, 1, 883300607)), 769, 788);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(5, 3, 883300563)), 573, 555);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(3, 3, 883300533)), 481, 502);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(5, 5, 883300497)), 505, 481);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(4, 15, 883300427)), 277, 268);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(8, 3, 883300391)), 704, 730);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(5, 5, 883300354)), 404, 399);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(0, 8, 883301350)), 303, 307);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(5, 15, 883301337)), 527, 530);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(5, 12, 883301298)), 377, 359);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(4, 8, 883301268)), 449, 478);
            ResourceHelpers.ApplyRibbonLocalization(ribbonControl.SystemText, resources.GetString(ResourceHelpers.DecodeString(3, 14, 883301194)), 791, 823);
            ribbonControl.TabGroupHeight = 14;
            // ribbonPanel
            ribbonPanel.ColorSchemeStyle = (eDotNetBarStyle)9;
            ribbonPanel.Controls.Add(modeRibbonBar);
            ribbonPanel.Controls.Add(settingsRibbonBar);
            resources.ApplyResources(ribbonPanel, ResourceHelpers.DecodeString(1, 2, 883301161));
            ribbonPanel.Name = ResourceHelpers.DecodeString(0, 10, 883301160);
            ribbonPanel.Style.CornerType = eCornerType.Square;
            ribbonPanel.StyleMouseDown.CornerType = eCornerType.Square;
            ribbonPanel.StyleMouseOver.CornerType = eCornerType.Square;
            // modeRibbonBar
            modeRibbonBar.AutoOverflowEnabled = true;
            modeRibbonBar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            modeRibbonBar.BackgroundStyle.CornerType = eCornerType.Square;
            modeRibbonBar.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(modeRibbonBar, ResourceHelpers.DecodeString(1, 7, 883301157));
            modeRibbonBar.DragDropSupport = true;
            modeRibbonBar.Items.AddRange(new BaseItem[] { modeContainer });
            modeRibbonBar.LicenseKey = ResourceHelpers.DecodeString(8, 4, 883301175);
            modeRibbonBar.Name = ResourceHelpers.DecodeString(7, 6, 883301155);
            modeRibbonBar.Style = (eDotNetBarStyle)9;
            modeRibbonBar.TitleStyle.CornerType = eCornerType.Square;
            modeRibbonBar.TitleStyleMouseOver.CornerType = eCornerType.Square;
            // modeContainer
            modeContainer.BackgroundStyle.CornerType = eCornerType.Square;
            modeContainer.ItemSpacing = 4;
            modeContainer.Name = ResourceHelpers.DecodeString(1, 13, 883301145);
            modeContainer.SubItems.AddRange(new BaseItem[] { firstModeButton, secondModeButton });
            modeContainer.TitleMouseOverStyle.CornerType = eCornerType.Square;
            modeContainer.TitleStyle.CornerType = eCornerType.Square;
            // firstModeButton
            firstModeButton.ImagePosition = eImagePosition.Top;
            firstModeButton.Name = ResourceHelpers.DecodeString(7, 12, 883301088);
            resources.ApplyResources(firstModeButton, ResourceHelpers.DecodeString(5, 0, 883301105));
            AddClickHandler<BaseItem, EventHandler>(firstModeButton, new EventHandler(firstModeButton_Click), 846, 823);
            // secondModeButton
            secondModeButton.ImagePosition = eImagePosition.Top;
            secondModeButton.Name = ResourceHelpers.DecodeString(7, 8, 883301064);
            resources.ApplyResources(secondModeButton, ResourceHelpers.DecodeString(3, 6, 883301080));
            AddClickHandler<BaseItem, EventHandler>(secondModeButton, new EventHandler(secondModeButton_Click), 971, 946);
            // settingsRibbonBar
            settingsRibbonBar.AutoOverflowEnabled = true;
            settingsRibbonBar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            settingsRibbonBar.BackgroundStyle.CornerType = eCornerType.Square;
            settingsRibbonBar.ContainerControlProcessDialogKey = true;
            settingsRibbonBar.Controls.Add(intervalInput);
            resources.ApplyResources(settingsRibbonBar, ResourceHelpers.DecodeString(3, 4, 883301077));
            settingsRibbonBar.DragDropSupport = true;
            settingsRibbonBar.Items.AddRange(new BaseItem[] { settingsContainer });
            settingsRibbonBar.ItemSpacing = 4;
            settingsRibbonBar.LicenseKey = ResourceHelpers.DecodeString(5, 8, 883301178);
            settingsRibbonBar.Name = ResourceHelpers.DecodeString(3, 1, 883301077);
            settingsRibbonBar.Style = (eDotNetBarStyle)9;
            settingsRibbonBar.TitleStyle.CornerType = eCornerType.Square;
            settingsRibbonBar.TitleStyleMouseOver.CornerType = eCornerType.Square;
            // intervalInput
            intervalInput.BackgroundStyle.Class = ResourceHelpers.DecodeString(7, 2, 883301077);
            intervalInput.BackgroundStyle.CornerType = eCornerType.Square;
            intervalInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(intervalInput, ResourceHelpers.DecodeString(7, 13, 883301055));
            intervalInput.MinValue = 1;
            intervalInput.Name = ResourceHelpers.DecodeString(4, 15, 883301052);
            intervalInput.ShowUpDown = true;
            intervalInput.Value = 1;
            // settingsContainer
            settingsContainer.BackgroundStyle.CornerType = eCornerType.Square;
            settingsContainer.ItemSpacing = 4;
            settingsContainer.Name = ResourceHelpers.DecodeString(6, 10, 883301045);
            settingsContainer.SubItems.AddRange(new BaseItem[] { spacerContainer, intervalContainer, periodicityContainer, refreshContainer });
            settingsContainer.TitleMouseOverStyle.CornerType = eCornerType.Square;
            settingsContainer.TitleStyle.BackColor = Color.Empty;
            settingsContainer.TitleStyle.CornerType = eCornerType.Square;
            settingsContainer.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            settingsContainer.TitleStyle.TextColor = Color.White;
            settingsContainer.TitleText = ResourceHelpers.DecodeString(0, 3, 883300994);
            // spacerContainer
            spacerContainer.BackgroundStyle.CornerType = eCornerType.Square;
            spacerContainer.Name = ResourceHelpers.DecodeString(1, 15, 883300974);
            spacerContainer.TitleMouseOverStyle.CornerType = eCornerType.Square;
            spacerContainer.TitleStyle.CornerType = eCornerType.Square;
            // intervalContainer
            intervalContainer.BackgroundStyle.CornerType = eCornerType.Square;
            intervalContainer.ItemSpacing = 4;
            intervalContainer.LayoutOrientation = eOrientation.Vertical;
            intervalContainer.Name = ResourceHelpers.DecodeString(1, 0, 883300988);
            intervalContainer.SubItems.AddRange(new BaseItem[] { intervalLabelContainer, intervalContainerItem });
            intervalContainer.TitleMouseOverStyle.CornerType = eCornerType.Square;
            intervalContainer.TitleStyle.CornerType = eCornerType.Square;
            // intervalLabelContainer
            intervalLabelContainer.BackgroundStyle.CornerType = eCornerType.Square;
            intervalLabelContainer.FixedSize = new Size(0, 22);
            intervalLabelContainer.Name = ResourceHelpers.DecodeString(0, 10, 883300940);
            intervalLabelContainer.SubItems.AddRange(new BaseItem[] { intervalLabel });
            intervalLabelContainer.TitleMouseOverStyle.CornerType = eCornerType.Square;
            intervalLabelContainer.TitleStyle.CornerType = eCornerType.Square;
            // intervalLabel
            intervalLabel.Name = ResourceHelpers.DecodeString(3, 3, 883300952);
            resources.ApplyResources(intervalLabel, ResourceHelpers.DecodeString(1, 3, 883300911));
            // intervalContainerItem
            intervalContainerItem.AllowItemResize = true;
            intervalContainerItem.Control = intervalInput;
            intervalContainerItem.MenuVisibility = eMenuVisibility.VisibleAlways;
            intervalContainerItem.Name = ResourceHelpers.DecodeString(6, 13, 883300911);
            resources.ApplyResources(intervalContainerItem, ResourceHelpers.DecodeString(3, 8, 883300914));
            // periodicityContainer
            periodicityContainer.BackgroundStyle.CornerType = eCornerType.Square;
            periodicityContainer.ItemSpacing = 4;
            periodicityContainer.LayoutOrientation = eOrientation.Vertical;
            periodicityContainer.Name = ResourceHelpers.DecodeString(8, 15, 883300868);
            periodicityContainer.SubItems.AddRange(new BaseItem[] { periodicity1Button, periodicity2Button, periodicity3Button });
            periodicityContainer.TitleMouseOverStyle.CornerType = eCornerType.Square;
            periodicityContainer.TitleStyle.CornerType = eCornerType.Square;
            // periodicity1Button
            periodicity1Button.ButtonStyle = eButtonStyle.ImageAndText;
            periodicity1Button.HoverImage = (Image)resources.GetObject(ResourceHelpers.DecodeString(1, 0, 883300890));
            periodicity1Button.Image = (Image)resources.GetObject(ResourceHelpers.DecodeString(5, 13, 883301870));
            periodicity1Button.Name = ResourceHelpers.DecodeString(5, 7, 883301861);
            resources.ApplyResources(periodicity1Button, ResourceHelpers.DecodeString(2, 0, 883301838));
            periodicity1Button.Click += new EventHandler(periodicity1Button_Click);
            // periodicity2Button
            periodicity2Button.ButtonStyle = eButtonStyle.ImageAndText;
            periodicity2Button.HoverImage = (Image)resources.GetObject(ResourceHelpers.DecodeString(6, 13, 883301825));
            periodicity2Button.Image = (Image)resources.GetObject(ResourceHelpers.DecodeString(3, 15, 883301844));
            periodicity2Button.Name = ResourceHelpers.DecodeString(8, 3, 883301796);
            resources.ApplyResources(periodicity2Button, ResourceHelpers.DecodeString(1, 2, 883301819));
            periodicity2Button.Click += new EventHandler(periodicity2Button_Click);
            // periodicity3Button
            periodicity3Button.ButtonStyle = eButtonStyle.ImageAndText;
            periodicity3Button.HoverImage = (Image)resources.GetObject(ResourceHelpers.DecodeString(6, 6, 883301811));
            periodicity3Button.Image = (Image)resources.GetObject(ResourceHelpers.DecodeString(7, 13, 883301762));
            periodicity3Button.Name = ResourceHelpers.DecodeString(3, 5, 883301785);
            resources.ApplyResources(periodicity3Button, ResourceHelpers.DecodeString(3, 10, 883301738));
            periodicity3Button.Click += new EventHandler(periodicity3Button_Click);
            // refreshContainer
            refreshContainer.BackgroundStyle.CornerType = eCornerType.Square;
            refreshContainer.ItemSpacing = 4;
            refreshContainer.Name = ResourceHelpers.DecodeString(8, 6, 883301740);
            refreshContainer.SubItems.AddRange(new BaseItem[] { refreshButton });
            refreshContainer.TitleMouseOverStyle.CornerType = eCornerType.Square;
            refreshContainer.TitleStyle.CornerType = eCornerType.Square;
            // refreshButton
            refreshButton.ImagePosition = eImagePosition.Top;
            refreshButton.Name = ResourceHelpers.DecodeString(3, 1, 883301744);
            resources.ApplyResources(refreshButton, ResourceHelpers.DecodeString(3, 15, 883301703));
            refreshButton.Click += new EventHandler(refreshButton_Click);
            // ribbonTabItem
            ribbonTabItem.Checked = true;
            ribbonTabItem.Name = ResourceHelpers.DecodeString(6, 4, 883301721);
            ribbonTabItem.Panel = ribbonPanel;
            resources.ApplyResources(ribbonTabItem, ResourceHelpers.DecodeString(8, 8, 883301670));
            // qatCustomizeItem
            qatCustomizeItem.Name = ResourceHelpers.DecodeString(7, 10, 883301678);
            // applicationButton
            applicationButton.AutoExpandOnClick = true;
            applicationButton.CanCustomize = false;
            applicationButton.HotTrackingStyle = eHotTrackingStyle.Image;
            applicationButton.Image = (Image)resources.GetObject(ResourceHelpers.DecodeString(0, 2, 883301685));
            applicationButton.ImagePaddingHorizontal = 2;
            applicationButton.ImagePaddingVertical = 2;
            applicationButton.Name = ResourceHelpers.DecodeString(5, 11, 883301646);
            applicationButton.ShowSubItems = false;
            applicationButton.SubItems.AddRange(new BaseItem[] { closeButton });
            resources.ApplyResources(applicationButton, ResourceHelpers.DecodeString(6, 2, 883301648));
            // closeButton
            closeButton.Name = ResourceHelpers.DecodeString(3, 2, 883301649);
            resources.ApplyResources(closeButton, ResourceHelpers.DecodeString(2, 5, 883301601));
            closeButton.Click += new EventHandler(closeButton_Click);
            // workspace
            resources.ApplyResources(workspace, ResourceHelpers.DecodeString(2, 0, 883301629));
            workspace.ForeColor = Color.White;
            workspace.Name = ResourceHelpers.DecodeString(0, 9, 883301631);
            // timer
            timer.Enabled = true;
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            // frmStrategyEvolution
            resources.ApplyResources(this, ResourceHelpers.DecodeString(0, 0, 883301627));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(workspace);
            Controls.Add(ribbonControl);
            EnableGlass = false;
            Name = ResourceHelpers.DecodeString(6, 0, 883301621);
            FormClosed += new FormClosedEventHandler(frmStrategyEvolution_FormClosed);
            ribbonControl.ResumeLayout(false);
            ribbonControl.PerformLayout();
            ribbonPanel.ResumeLayout(false);
            settingsRibbonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)intervalInput).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Hands the interval input to the helper each time its value changes. This runs only when
        /// a non-null strategy was passed to the constructor.
        /// </summary>
        private void intervalInput_ValueChanged(object sender, EventArgs e)
        {
            ResourceHelpers.ResetVisualControlInput(intervalInput, '$', 89);
        }
    }
}
