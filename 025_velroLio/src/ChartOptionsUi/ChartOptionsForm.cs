/*
 * Provides a dialog that edits one TPOOptions object across four tab pages and then tells
 * subscribers it has finished. The two-argument constructor styles the tab strip and builds the
 * pages (TpoOptionsControl, TpoOptionsPanel, TpoOptionsPanel2, ReferenceLinesControl), each given
 * the same options instance. OK asks every page that exists to write its state into that instance,
 * passes the finished handlers to TPOMouseLocationInfo.ႥႤ and closes. Reset applies a new
 * TPOOptions(false) to the instance instead, then does the same notify-and-close step. Handlers
 * are added and removed through lock-free compare-and-swap loops.
 */
namespace App.Formatting
{
    using velroLio;
    using SerializationSupport = velroLio.SerializationSupport;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.Rendering;
    using Nevron.Chart.WinForm;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    internal sealed partial class ChartOptionsForm : MetroForm
    {
        private IContainer components = null;
        /// <summary>
        /// Holds the multicast list of handlers run after OK or Reset. It is null until the first
        /// AddFinished, and it changes only through the compare-and-swap loops below.
        /// </summary>
        private EventHandler finished;
        private NChartControl chart;
        /// <summary>
        /// Shared by all four pages. OK and Reset change this object in place rather than replacing
        /// it, so callers holding the same reference see the result.
        /// </summary>
        private TPOOptions options;
        /// <summary>
        /// This and the next three page fields are set only by the two-argument constructor. After
        /// the parameterless constructor they stay null, which is why OkButtonClick checks each
        /// one.
        /// </summary>
        private TpoOptionsControl tpoOptionsControl;
        private TpoOptionsPanel tpoOptionsPanel;
        private TpoOptionsPanel2 tpoOptionsPanel2;
        private ReferenceLinesControl referenceLinesControl;
        private beeTableLayoutPanel layoutPanel;
        private SuperTabControl superTabControl;
        private SuperTabControlPanel tpoControlTabPanel;
        private SuperTabItem tpoControlTabItem;
        private SuperTabControlPanel referenceLinesTabPanel;
        private SuperTabItem referenceLinesTabItem;
        private SuperTabControlPanel options2TabPanel;
        private SuperTabItem options2TabItem;
        private SuperTabControlPanel optionsTabPanel;
        private SuperTabItem optionsTabItem;
        private ButtonX okButton;
        private ButtonX cancelButton;
        private ButtonX resetButton;
        private PanelEx mainPanel;

        /// <summary>
        /// Adds a handler without a lock. It combines the handler with a snapshot of the list and
        /// publishes the result only if the field still holds that snapshot. For example, if
        /// another thread adds B between the read and the swap, CompareExchange returns the list
        /// containing B, and the loop combines again from that list.
        /// </summary>
        public void AddFinished(EventHandler handler)
        {
            EventHandler current = finished;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                // CompareExchange returns the field's value from before the call, so equality with
                // previous means this thread's write took effect.
                current = Interlocked.CompareExchange(ref finished, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Uses the same retry pattern as AddFinished. Removing a handler that is not in the list
        /// leaves the list as it is, and removing the last one sets the field to null.
        /// </summary>
        public void RemoveFinished(EventHandler handler)
        {
            EventHandler current = finished;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref finished, remaining, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Applies only the form chrome: icon, tab strip colours and the first tab. It creates no
        /// pages and assigns neither chart nor options.
        /// </summary>
        public ChartOptionsForm()
        {
            InitializeComponent();
            string iconPath = Path.Combine(TPOMouseLocationInfo.GetBaseDirectory<AppDomain>(TpoOptionsControl.GetCurrentDomain('Ž', 262), 428, 505), TPOViewPoint.Ⴃ(952138744, '&', 22, 6), TPOMouseLocationInfo.Ⴄ(9, null, 1659250987, 6));
            // The icon is assigned only inside this guard; otherwise the form keeps its default
            // icon.
            if (i.Exists<string>(iconPath, 83, 7))
            {
                TPO.SetIcon<Icon, OfficeForm>(this, new Icon(iconPath), 380, 'ă');
            }
            SuperTabLinearGradientColorTable background = ReferenceLinesControl.GetBackgroundGradient<SuperTabColorTable>(TPOBar.GetTabStripColor<SuperTabControl>(superTabControl, 963, 987), 929, 1000);
            MetroColorGeneratorParameters parameters = TPOPriceLevelGroupInfo.GetMetroColorGeneratorParameters(403, 'ƭ');
            background.Colors = new Color[] { TpoOptionsPanel.GenerateCanvasColor(ref parameters, 255, 142) };
            SuperTabControlBoxStateColorTable controlBox = superTabControl.TabStripColor.ControlBoxDefault;
            parameters = StyleManager.MetroColorGeneratorParameters;
            // Chooses the control-box glyph colour for contrast. A canvas luminance above 127
            // gives black (for example 200), and 127 or below gives white (for example 40).
            controlBox.Image = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127 ? Color.Black : Color.White;
            superTabControl.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Builds the same chrome as the parameterless constructor, then stores the chart and
        /// options and docks one page into each of the four tab panels.
        /// </summary>
        public ChartOptionsForm(NChartControl chartControl, TPOOptions tpoOptions)
        {
            InitializeComponent();
            string iconPath = Path.Combine(TPOMouseLocationInfo.GetBaseDirectory<AppDomain>(TpoOptionsControl.GetCurrentDomain('Ā', 379), 882, 807), TPOViewPoint.Ⴃ(952138748, '}', 23, 2), TPOMouseLocationInfo.Ⴄ(15, null, 1659250988, 1));
            if (i.Exists<string>(iconPath, 487, 435))
            {
                TPO.SetIcon<Icon, OfficeForm>(this, new Icon(iconPath), 476, 'ƣ');
            }
            SuperTabLinearGradientColorTable background = ReferenceLinesControl.GetBackgroundGradient<SuperTabColorTable>(TPOBar.GetTabStripColor<SuperTabControl>(superTabControl, 77, 85), 127, 54);
            MetroColorGeneratorParameters parameters = TPOPriceLevelGroupInfo.GetMetroColorGeneratorParameters(783, '\u0331');
            ReferenceLinesControl.SetGradientColors<SuperTabLinearGradientColorTable>(background, new Color[] { TpoOptionsPanel.GenerateCanvasColor(ref parameters, 262, 375) }, '\u0310', '\u0347');
            SuperTabControlBoxStateColorTable controlBox = RNG.GetControlBoxDefault<SuperTabColorTable>(TPOBar.GetTabStripColor<SuperTabControl>(superTabControl, 51, 43), 136, 189);
            parameters = TPOPriceLevelGroupInfo.GetMetroColorGeneratorParameters(931, 'Ν');
            // Uses the same 127 luminance threshold to pick between the two glyph colours.
            TpoOptionsPanel2.SetStateImageColor<SuperTabControlBoxStateColorTable>(controlBox, TPOPriceLevelGroupInfo.ႰႤ(TpoOptionsPanel.GenerateCanvasColor(ref parameters, 966, 951), 296, 339) > 127 ? TPOChart.ႳႷ('ȭ', 552) : TPO.ႨႭ('\u0382', 914), 151, '¿');
            TPO.SetSelectedTabIndex<SuperTabControl>(superTabControl, 0, 256, 264);
            chart = chartControl;
            options = tpoOptions;
            // Every page is built from the same tpoOptions instance that OK later writes into.
            tpoOptionsControl = new TpoOptionsControl(tpoOptions);
            TpoOptionsPanel2.SetControlDock<Control>(tpoOptionsControl, DockStyle.Fill, '\u0353', 803);
            tpoControlTabPanel.Controls.Add(tpoOptionsControl);
            tpoOptionsPanel = new TpoOptionsPanel(tpoOptions)
            {
                Dock = DockStyle.Fill
            };
            optionsTabPanel.Controls.Add(tpoOptionsPanel);
            tpoOptionsPanel2 = new TpoOptionsPanel2(tpoOptions)
            {
                Dock = DockStyle.Fill
            };
            options2TabPanel.Controls.Add(tpoOptionsPanel2);
            referenceLinesControl = new ReferenceLinesControl(tpoOptions)
            {
                Dock = DockStyle.Fill
            };
            referenceLinesTabPanel.Controls.Add(referenceLinesControl);
        }

        /// <summary>
        /// Pages save in a fixed order: control, options, options 2, then reference lines.
        /// Subscribers are notified only after all saves and before the form closes.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            if (tpoOptionsControl != null)
            {
                tpoOptionsControl.GetUpdatedTpoOptions(options);
            }
            if (tpoOptionsPanel != null)
            {
                tpoOptionsPanel.SaveOptions(options);
            }
            if (tpoOptionsPanel2 != null)
            {
                tpoOptionsPanel2.SaveToOptions(options);
            }
            if (referenceLinesControl != null)
            {
                referenceLinesControl.SaveOptions(options);
            }
            // Copies the handler list into a local, so a concurrent RemoveFinished cannot turn it
            // null between the check and the call.
            EventHandler handler = finished;
            if (handler != null)
            {
                TPOMouseLocationInfo.ႥႤ<EventHandler, EventArgs, object>(handler, this, EventArgs.Empty, 409, 508);
            }
            Close();
        }

        /// <summary>
        /// Cancel writes nothing into options and notifies no subscribers.
        /// </summary>
        private void CancelButtonClick(object sender, EventArgs e)
        {
            TpoOptionsPanel.CloseForm<Form>(this, 'Ţ', 344);
        }

        /// <summary>
        /// Reset ignores the pages entirely, so any unsaved edits in them are discarded.
        /// Subscribers are notified exactly as after OK.
        /// </summary>
        private void ResetButtonClick(object sender, EventArgs e)
        {
            // The using block disposes the temporary defaults object once CloneTo has run.
            using (TPOOptions defaults = new TPOOptions(false))
            {
                defaults.CloneTo(options);
            }
            EventHandler handler = finished;
            if (handler != null)
            {
                TPOMouseLocationInfo.ႥႤ<EventHandler, EventArgs, object>(handler, this, EventArgs.Empty, 755, 662);
            }
            Close();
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
        /// Builds the control tree between suspended and resumed layout. A table layout holds the
        /// tab control, spanning six columns, and the Reset, OK and Cancel buttons. The tab items
        /// are ordered control, options, options 2, reference lines, and each item is linked both
        /// ways with its panel. The buttons are wired to the three click handlers, and Cancel also
        /// carries DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartOptionsForm));
            layoutPanel = new beeTableLayoutPanel();
            superTabControl = new SuperTabControl();
            tpoControlTabPanel = new SuperTabControlPanel();
            tpoControlTabItem = new SuperTabItem();
            referenceLinesTabPanel = new SuperTabControlPanel();
            referenceLinesTabItem = new SuperTabItem();
            options2TabPanel = new SuperTabControlPanel();
            options2TabItem = new SuperTabItem();
            optionsTabPanel = new SuperTabControlPanel();
            optionsTabItem = new SuperTabItem();
            okButton = new ButtonX();
            cancelButton = new ButtonX();
            resetButton = new ButtonX();
            mainPanel = new PanelEx();
            i.SuspendLayout<Control>(layoutPanel, 820, 824);
            ((ISupportInitialize)superTabControl).BeginInit();
            i.SuspendLayout<Control>(superTabControl, 649, 645);
            i.SuspendLayout<Control>(mainPanel, 296, 292);
            TPOMouseLocationInfo.ResumeLayout<Control>(this, 4, 33);
            ReferenceLinesControl.ApplyResourceText<object, string, ComponentResourceManager>(resources, layoutPanel, TPOProfitGroupInfo.Ⴍ(3, 2, 898647428), 'ϣ', 926);
            i.SetBackColor<Control>(layoutPanel, TPOViewPoint.Ⴄ('«', 166), 'ϧ', 912);
            TPOMouseLocationInfo.Add<Control, TableLayoutControlCollection>(TPO.GetControls<TableLayoutPanel>(layoutPanel, 114, 'S'), superTabControl, 0, 0, 705, 'ʎ');
            TPOMouseLocationInfo.Add<Control, TableLayoutControlCollection>(TPO.GetControls<TableLayoutPanel>(layoutPanel, 106, 'K'), okButton, 3, 1, 819, 'ͼ');
            TPOMouseLocationInfo.Add<Control, TableLayoutControlCollection>(TPO.GetControls<TableLayoutPanel>(layoutPanel, 425, 'ƈ'), cancelButton, 4, 1, 151, 'Ø');
            TPOMouseLocationInfo.Add<Control, TableLayoutControlCollection>(TPO.GetControls<TableLayoutPanel>(layoutPanel, 614, 'ɇ'), resetButton, 1, 1, 518, 'ɉ');
            RNG.SetName<Control, string>(layoutPanel, TPOProfitGroupInfo.Ⴍ(4, 1, 898647431), 801, '\u0362');
            ReferenceLinesControl.ApplyResourceText<object, string, ComponentResourceManager>(resources, superTabControl, TPOMouseLocationInfo.Ⴄ(9, null, 1659251102, 2), '\u0341', 828);
            i.SetBackColor<Control>(superTabControl, TPO.ႨႭ('Ĕ', 260), 'ə', 558);
            velroLio.Resources.ColorConverter.SetColumnSpan<TableLayoutPanel, Control>(layoutPanel, superTabControl, 6, 589, 632);
            TpoOptionsPanel.AssignItemText<BaseItem, string>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 1019, 'φ'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOViewPoint.Ⴃ(952138743, '÷', 12, 1), 1003, 904), 185, 'ì');
            TpoOptionsPanel.AssignItemText<BaseItem, string>(velroLio.Resources.ColorConverter.ႳႭ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 81, 'l'), 565, 'Ț'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOMouseLocationInfo.Ⴄ(6, null, 1659251006, 3), 187, 216), 118, '#');
            TpoOptionsPanel.AssignItemTag<object, BaseItem>(velroLio.Resources.ColorConverter.ႳႭ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 805, '\u0318'), 805, '\u030A'), TPO.GetObject<ResourceManager, string>(resources, TPOProfitGroupInfo.Ⴍ(12, 8, 898647192), 96, 56), 882, 831);
            TpoOptionsPanel.AssignItemText<BaseItem, string>(velroLio.Resources.ColorConverter.ႳႭ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 614, 'ɛ'), 295, 'Ĉ'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOViewPoint.Ⴃ(952138714, '½', 0, 4), 815, 844), 275, 'Ņ');
            TPOViewPoint.SetTooltip<BaseItem, string>(velroLio.Resources.ColorConverter.ႳႭ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 767, '˂'), 688, 'ʟ'), TPOProfitGroupInfo.Ⴍ(18, 5, 898647294), '\u034C', '\u0317');
            TpoOptionsPanel.AssignItemTag<object, BaseItem>(velroLio.Resources.ColorConverter.ႳႭ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 815, '\u0312'), 630, 'ə'), TPO.GetObject<ResourceManager, string>(resources, TPOProfitGroupInfo.Ⴍ(16, 4, 898647288), 997, 957), 894, 816);
            TpoOptionsPanel.AssignItemText<BaseItem, string>(velroLio.Resources.ColorConverter.ႳႭ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 61, '\0'), 217, 'ö'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOViewPoint.Ⴃ(952138544, 'i', 7, 2), 339, 304), 870, '\u0331');
            TPOViewPoint.SetTooltip<BaseItem, string>(velroLio.Resources.ColorConverter.ႳႭ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 1004, 'ϑ'), 854, '\u0379'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOMouseLocationInfo.Ⴄ(3, null, 1659251032, 4), 215, 180), '˷', 'ʫ');
            TpoOptionsPanel.AssignItemTag<object, BaseItem>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 395, 'ƶ'), TPO.GetObject<ResourceManager, string>(resources, TPOMouseLocationInfo.Ⴄ(1, null, 1659251070, 2), 346, 258), 134, 203);
            TpoOptionsPanel.AssignItemText<BaseItem, string>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 396, 'Ʊ'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOMouseLocationInfo.Ⴄ(13, null, 1659250845, 1), 382, 285), 902, 'ϐ');
            TpoOptionsPanel.AssignItemText<BaseItem, string>(TPOChart.ႥႷ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 936, 'Ε'), 416, 'Ǧ'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOProfitGroupInfo.Ⴍ(22, 8, 898647248), 394, 489), 861, '\u0308');
            TpoOptionsPanel.AssignItemTag<object, BaseItem>(TPOChart.ႥႷ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 16, '-'), 362, 'Ĭ'), TPO.GetObject<ResourceManager, string>(resources, TPOViewPoint.Ⴃ(952138524, '\u0085', 28, 3), 950, 1006), 888, 821);
            TpoOptionsPanel.AssignItemText<BaseItem, string>(TPOChart.ႥႷ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 234, '×'), 598, 'Ȑ'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOMouseLocationInfo.Ⴄ(9, null, 1659250865, 0), 347, 312), 464, 'Ɔ');
            TPOViewPoint.SetTooltip<BaseItem, string>(TPOChart.ႥႷ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 920, 'Υ'), 707, 'ʅ'), TPOProfitGroupInfo.Ⴍ(10, 0, 898647291), 'Ɲ', 'ǆ');
            TpoOptionsPanel.AssignItemTag<object, BaseItem>(TPOChart.ႥႷ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 149, '¨'), 652, 'ˊ'), TPO.GetObject<ResourceManager, string>(resources, TPOViewPoint.Ⴃ(952138608, 'ä', 31, 7), 379, 291), 991, 913);
            TpoOptionsPanel.AssignItemText<BaseItem, string>(TPOChart.ႥႷ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 382, 'Ń'), 462, 'ƈ'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOMouseLocationInfo.Ⴄ(3, null, 1659250902, 4), 559, 588), 475, 'ƌ');
            TPOViewPoint.SetTooltip<BaseItem, string>(TPOChart.ႥႷ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 966, 'ϻ'), 903, 'ρ'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOProfitGroupInfo.Ⴍ(4, 4, 898647100), 255, 156), 'Ͱ', '\u032C');
            TPOViewPoint.SetTooltip<BaseItem, string>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 343, 'Ū'), TPOProfitGroupInfo.Ⴍ(24, 6, 898647293), '<', 'g');
            RNG.AddRange<SubItemsCollection>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 818, '\u030F').SubItems, new BaseItem[] { TPOChart.ႥႷ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 33, '\u001C'), 420, 'Ǣ'), velroLio.Resources.ColorConverter.ႳႭ<SuperTabControlBox>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 405, 'ƨ'), 162, '\u008D') }, 195, 248);
            TpoOptionsPanel.AssignItemTag<object, BaseItem>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 447, 'Ƃ'), TPO.GetObject<ResourceManager, string>(resources, TPOViewPoint.Ⴃ(952138576, '\u0007', 17, 2), 637, 549), 355, 301);
            TpoOptionsPanel.AssignItemText<BaseItem, string>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 737, '˜'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOViewPoint.Ⴃ(952138560, 'ë', 7, 5), 965, 934), 452, 'Ɠ');
            TPOViewPoint.SetTooltip<BaseItem, string>(SerializationSupport.GetControlBox<SuperTabControl>(superTabControl, 981, 'Ϩ'), TPOBar.Ⴍ<ResourceManager, string>(resources, TPOViewPoint.Ⴃ(952137903, '©', 28, 6), 785, 882), 'Ǻ', 'Ʀ');
            TpoOptionsPanel2.GetControlCollection<Control>(superTabControl, 'ɞ', 'ɔ').Add(tpoControlTabPanel);
            TpoOptionsPanel2.GetControlCollection<Control>(superTabControl, '˹', '˳').Add(referenceLinesTabPanel);
            TpoOptionsPanel2.GetControlCollection<Control>(superTabControl, 'Ʒ', 'ƽ').Add(options2TabPanel);
            TpoOptionsPanel2.GetControlCollection<Control>(superTabControl, 'ϱ', 'ϻ').Add(optionsTabPanel);
            TpoOptionsPanel2.SetForeColor<Control>(superTabControl, TPOChart.ႳႷ('ř', 348), 932, 'ϙ');
            RNG.SetName<Control, string>(superTabControl, TPOMouseLocationInfo.Ⴄ(11, null, 1659251099, 7), 123, '8');
            velroLio.Resources.ColorConverter.SetReorderTabsEnabled<SuperTabControl>(superTabControl, true, 626, 577);
            TPO.SetSelectedTabIndex<SuperTabControl>(superTabControl, 0, 194, 202);
            RNG.AddRange<SubItemsCollection>(i.GetTabs<SuperTabControl>(superTabControl, 668, 'ʢ'), new BaseItem[] { tpoControlTabItem, optionsTabItem, options2TabItem, referenceLinesTabItem }, 721, 746);
            WatermarkPainter.SetTabStyle<SuperTabControl>(superTabControl, eSuperTabStyle.VisualStudio2008Dock, 714, 675);
            ReferenceLinesControl.ApplyResourceText<object, string, ComponentResourceManager>(resources, tpoControlTabPanel, TPOProfitGroupInfo.Ⴍ(31, 8, 898647517), '\u0089', 244);
            RNG.SetName<Control, string>(tpoControlTabPanel, TPOProfitGroupInfo.Ⴍ(0, 4, 898647505), 279, 'Ŕ');
            tpoControlTabPanel.TabItem = tpoControlTabItem;
            Quadrant.SetAttachedControl<Control, SuperTabItem>(tpoControlTabItem, tpoControlTabPanel, 'ȧ', 607);
            ReferenceLinesControl.ApplyResourceText<object, string, ComponentResourceManager>(resources, tpoControlTabItem, TPOProfitGroupInfo.Ⴍ(14, 1, 898647520), '\u000F', 114);
            tpoControlTabItem.GlobalItem = false;
            TPOViewPoint.SetTooltip<BaseItem, string>(tpoControlTabItem, TPOProfitGroupInfo.Ⴍ(0, 6, 898647071), 'Þ', '\u0085');
            TpoOptionsPanel.SetTabColor<SuperTabItem>(tpoControlTabItem, (eTabItemColor)16, 704, 700);
            ReferenceLinesControl.ApplyResourceText<object, string, ComponentResourceManager>(resources, referenceLinesTabPanel, TPOProfitGroupInfo.Ⴍ(15, 3, 898647516), 'ƥ', 472);
            RNG.SetName<Control, string>(referenceLinesTabPanel, TPOProfitGroupInfo.Ⴍ(4, 3, 898647516), 758, 'ʵ');
            referenceLinesTabPanel.TabItem = referenceLinesTabItem;
            Quadrant.SetAttachedControl<Control, SuperTabItem>(referenceLinesTabItem, referenceLinesTabPanel, '\n', 114);
            ReferenceLinesControl.ApplyResourceText<object, string, ComponentResourceManager>(resources, referenceLinesTabItem, TPOProfitGroupInfo.Ⴍ(8, 8, 898647532), 'Ϟ', 931);
            referenceLinesTabItem.GlobalItem = false;
            TPOViewPoint.SetTooltip<BaseItem, string>(referenceLinesTabItem, TPOProfitGroupInfo.Ⴍ(19, 6, 898647043), 'ȏ', 'ɔ');
            TpoOptionsPanel.SetTabColor<SuperTabItem>(referenceLinesTabItem, (eTabItemColor)19, 804, 856);
            resources.ApplyResources(options2TabPanel, TPOProfitGroupInfo.Ⴍ(24, 4, 898647530));
            options2TabPanel.Name = TPOProfitGroupInfo.Ⴍ(21, 1, 898647535);
            options2TabPanel.TabItem = options2TabItem;
            options2TabItem.AttachedControl = options2TabPanel;
            resources.ApplyResources(options2TabItem, TPOProfitGroupInfo.Ⴍ(14, 3, 898647489));
            options2TabItem.GlobalItem = false;
            options2TabItem.Name = TPOProfitGroupInfo.Ⴍ(27, 4, 898647050);
            options2TabItem.PredefinedColor = (eTabItemColor)18;
            resources.ApplyResources(optionsTabPanel, TPOProfitGroupInfo.Ⴍ(8, 0, 898647546));
            optionsTabPanel.Name = TPOProfitGroupInfo.Ⴍ(25, 2, 898647544);
            optionsTabPanel.TabItem = optionsTabItem;
            optionsTabItem.AttachedControl = optionsTabPanel;
            resources.ApplyResources(optionsTabItem, TPOProfitGroupInfo.Ⴍ(26, 1, 898647530));
            optionsTabItem.GlobalItem = false;
            optionsTabItem.Name = TPOProfitGroupInfo.Ⴍ(5, 1, 898647137);
            optionsTabItem.PredefinedColor = (eTabItemColor)17;
            resources.ApplyResources(okButton, TPOProfitGroupInfo.Ⴍ(11, 6, 898647518));
            okButton.AccessibleRole = AccessibleRole.PushButton;
            okButton.Name = TPOProfitGroupInfo.Ⴍ(25, 3, 898647515);
            okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            okButton.Click += new EventHandler(OkButtonClick);
            resources.ApplyResources(cancelButton, TPOMouseLocationInfo.Ⴄ(15, null, 1659251170, 3));
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = TPOMouseLocationInfo.Ⴄ(12, null, 1659251170, 3);
            cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            cancelButton.Click += new EventHandler(CancelButtonClick);
            resources.ApplyResources(resetButton, TPOProfitGroupInfo.Ⴍ(4, 7, 898647127));
            resetButton.AccessibleRole = AccessibleRole.PushButton;
            resetButton.Name = TPOProfitGroupInfo.Ⴍ(8, 3, 898647123);
            resetButton.Style = eDotNetBarStyle.StyleManagerControlled;
            resetButton.Click += new EventHandler(ResetButtonClick);
            resources.ApplyResources(mainPanel, TPOMouseLocationInfo.Ⴄ(14, null, 1659250929, 7));
            mainPanel.CanvasColor = SystemColors.Control;
            mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(layoutPanel);
            mainPanel.DisabledBackColor = Color.Empty;
            mainPanel.Name = TPOMouseLocationInfo.Ⴄ(5, null, 1659250931, 5);
            mainPanel.Style.Alignment = StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            mainPanel.Style.Border = eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, TPOProfitGroupInfo.Ⴍ(20, 1, 898647439));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            DoubleBuffered = true;
            Name = TPOViewPoint.Ⴃ(952137873, 'é', 21, 1);
            layoutPanel.ResumeLayout(false);
            ((ISupportInitialize)superTabControl).EndInit();
            superTabControl.ResumeLayout(false);
            mainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder these fields, so this struct must not be handed
        /// to unmanaged code that expects a fixed field order.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct FormControls
        {
            internal Font ChartFont;
            internal Label TitleLabel;
            internal Label SubtitleLabel;
            internal PanelEx PanelHost;
            internal ColorPickerButton PrimaryColorButton;
            internal ColorPickerButton SecondaryColorButton;
            internal ctlFontSelection FontSelector;
        }
    }
}
