/*
 * Modal editor for one option and its strategy context. It shows three editor controls on three
 * tabs, and each control is built from the same option and strategy references. The submit button
 * first validates through the chain editor. It then hides the form, runs each editor's save or
 * commit step in a fixed order, raises OnSubmit and closes. Cancel just closes, and the Shown
 * handler enforces a minimum window size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using renlaVel;
using galdaLio;
using galdaLio.Underlyings;
using IxroLio.UI.Controls.Parts;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using IxroLio.UI.Forms.Securities;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using beeUI;
using System.Media;
using App.OptionStrategyEditors;

namespace IxroLio.UI.Forms.Security_Editors
{
    public partial class frmEditOption : MetroForm
    {
        private OptionEditorControl ctlEditOptionChain1;
        private StrategyEditorControl ctlEditOptionGeneral1;
        private OptionStrategyEditor ctlEditUnderlyingOtherSettings1;
        private galdaLio.Strategies.StrategyContext strategy;
        /// <summary>
        /// Backs the Option property and is cleared on dispose, which makes a later submit click
        /// return early.
        /// </summary>
        private galdaLio.Options.Option m_Option;

        public galdaLio.Options.Option Option
        {
            get
            {
                return m_Option;
            }
            private set { m_Option = value; }
        }

        /// <summary>
        /// Raised only after every editor has saved or committed and before the form closes, so
        /// handlers see the updated data.
        /// </summary>
        public event EventHandler<EventArgs> OnSubmit;

        /// <summary>
        /// Both arguments are passed by ref into each editor's constructor, so any of them may
        /// replace the objects. The fields are assigned last, so they keep whatever the third
        /// editor left in the variables.
        /// </summary>
        public frmEditOption(ref galdaLio.Options.Option option, ref galdaLio.Strategies.StrategyContext strategy)
        {
            InitializeComponent();
            // A missing icon file is not an error; the form keeps its designer icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Icon.ico");
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            ctlEditOptionChain1 = new OptionEditorControl(ref option, ref strategy);
            ctlEditOptionChain1.Dock = DockStyle.Fill;
            superTabControlPanel1.Controls.Add(ctlEditOptionChain1);

            ctlEditOptionGeneral1 = new StrategyEditorControl(ref option, ref strategy);
            ctlEditOptionGeneral1.Dock = DockStyle.Fill;
            superTabControlPanel2.Controls.Add(ctlEditOptionGeneral1);

            ctlEditUnderlyingOtherSettings1 = new OptionStrategyEditor(ref option, ref strategy);
            ctlEditUnderlyingOtherSettings1.Dock = DockStyle.Fill;
            superTabControlPanel3.Controls.Add(ctlEditUnderlyingOtherSettings1);

            superTabControl1.TabStripColor.Background.Colors = new System.Drawing.Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // A light canvas gets a black control-box glyph and a dark one gets white. For
            // example, a luminance of 200 is above 127, so the glyph is black.
            superTabControl1.TabStripColor.ControlBoxDefault.Image = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;

            superTabControl1.SelectedTabIndex = 0;
            this.strategy = strategy;
            this.Option = option;
        }

        /// <summary>
        /// The three editors are created in the constructor, outside the designer container, so
        /// they are disposed here explicitly. Nulling each field makes a repeated call skip them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                if (ctlEditOptionChain1 != null)
                {
                    ctlEditOptionChain1.Dispose();
                    ctlEditOptionChain1 = null;
                }
                if (ctlEditOptionGeneral1 != null)
                {
                    ctlEditOptionGeneral1.Dispose();
                    ctlEditOptionGeneral1 = null;
                }
                if (ctlEditUnderlyingOtherSettings1 != null)
                {
                    ctlEditUnderlyingOtherSettings1.Dispose();
                    ctlEditUnderlyingOtherSettings1 = null;
                }

                this.strategy = null;
                this.Option = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Closes without saving anything from the editors.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            if (this.Option == null)
            {
                return;
            }

            string s;
            // Only the chain editor validates. On failure its message s is shown and the form
            // stays open for correction.
            if (!ctlEditOptionChain1.ValidateInput(out s))
            {
                StrategyPanelHost.ShowErrorDialog<string, IWin32Window, string>(global::IxroLio.UI.Resources.frmEditOption.GetResourceString(), s, true, null, 'š', 'Ī');
            }
            else
            {
                this.Hide();
                ctlEditOptionChain1.SaveOptionData();
                // DiscardChanges runs before HasChanges is read, and that result is the flag
                // passed to CommitInputValues, so reordering these lines changes what is
                // committed.
                ctlEditOptionGeneral1.DiscardChanges();
                ctlEditUnderlyingOtherSettings1.CommitInputValues(ctlEditOptionGeneral1.HasChanges());

                // The delegate is copied to a local before the null check, so a handler removed in
                // between cannot cause a null call.
                EventHandler<EventArgs> onSubmit = this.OnSubmit;
                if (onSubmit != null)
                {
                    onSubmit(this, EventArgs.Empty);
                }
                this.Close();
            }
        }

        private void frmEditOption_Shown(object sender, EventArgs e)
        {
            // Only grows the window: 350×500 becomes 400×500, while 600×420 stays the same.
            int num = Math.Max(base.Width, 400);
            int num2 = Math.Max(base.Height, 380);
            base.Size = new Size(num, num2);
        }

        #region Designer
        /// <summary>
        /// The tab control spans all three columns of row 0, with the submit button in column 1 and
        /// cancel in column 2 of row 1. Texts and sizes come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEditOption));
            tableLayoutPanel1 = new beeTableLayoutPanel();
            superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            superTabItem3 = new DevComponents.DotNetBar.SuperTabItem();
            superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            tabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            tabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            buttonX2 = new DevComponents.DotNetBar.ButtonX();
            buttonX1 = new DevComponents.DotNetBar.ButtonX();
            panelContainer = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)superTabControl1).BeginInit();
            superTabControl1.SuspendLayout();
            panelContainer.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = DividendsEditor.ChooseColor('ŀ', 268);
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel");
            tableLayoutPanel1.Controls.Add(superTabControl1, 0, 0);
            tableLayoutPanel1.Controls.Add(buttonX2, 1, 1);
            tableLayoutPanel1.Controls.Add(buttonX1, 2, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel";
            // 
            // superTabControl1
            // 
            tableLayoutPanel1.SetColumnSpan(superTabControl1, 3);
            superTabControl1.ControlBox.CloseBox.Name = "";
            superTabControl1.ControlBox.MenuBox.Name = "";
            superTabControl1.ControlBox.Name = "";
            superTabControl1.ControlBox.SubItems.AddRange(new BaseItem[] { superTabControl1.ControlBox.MenuBox, superTabControl1.ControlBox.CloseBox });
            superTabControl1.Controls.Add(superTabControlPanel1);
            superTabControl1.Controls.Add(superTabControlPanel3);
            superTabControl1.Controls.Add(superTabControlPanel2);
            superTabControl1.Controls.Add(tabControlPanel1);
            superTabControl1.Controls.Add(tabControlPanel2);
            resources.ApplyResources(superTabControl1, "superTabControl1");
            DividendsEditor.ApplyTabOptions(superTabControl1, false, 1023, 992);
            superTabControl1.Name = "superTabControl1";
            superTabControl1.ReorderTabsEnabled = true;
            superTabControl1.SelectedTabIndex = 0;
            superTabControl1.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            superTabControl1.Tabs.AddRange(new BaseItem[] { superTabItem1, superTabItem2, superTabItem3 });
            superTabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // superTabControlPanel1
            // 
            resources.ApplyResources(superTabControlPanel1, "superTabControlPanel1");
            superTabControlPanel1.Name = "superTabControlPanel1";
            superTabControlPanel1.TabItem = superTabItem1;
            // 
            // superTabItem1
            // 
            superTabItem1.AttachedControl = superTabControlPanel1;
            superTabItem1.GlobalItem = false;
            superTabItem1.Name = "superTabItem1";
            superTabItem1.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(superTabItem1, "superTabItem1");
            // 
            // superTabControlPanel3
            // 
            resources.ApplyResources(superTabControlPanel3, "superTabControlPanel3");
            superTabControlPanel3.Name = "superTabControlPanel3";
            superTabControlPanel3.TabItem = superTabItem3;
            // 
            // superTabItem3
            // 
            superTabItem3.AttachedControl = superTabControlPanel3;
            superTabItem3.GlobalItem = false;
            superTabItem3.Name = "superTabItem3";
            superTabItem3.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(superTabItem3, "superTabItem3");
            // 
            // superTabControlPanel2
            // 
            resources.ApplyResources(superTabControlPanel2, "superTabControlPanel2");
            superTabControlPanel2.Name = "superTabControlPanel2";
            superTabControlPanel2.TabItem = superTabItem2;
            // 
            // superTabItem2
            // 
            superTabItem2.AttachedControl = superTabControlPanel2;
            superTabItem2.GlobalItem = false;
            superTabItem2.Name = "superTabItem2";
            superTabItem2.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(superTabItem2, "superTabItem2");
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(tabControlPanel1, "tabControlPanel1");
            tabControlPanel1.Name = "tabControlPanel1";
            // 
            // tabControlPanel2
            // 
            resources.ApplyResources(tabControlPanel2, "tabControlPanel2");
            tabControlPanel2.Name = "tabControlPanel2";
            // 
            // buttonX1
            // 
            buttonX1.AccessibleRole = AccessibleRole.PushButton;
            buttonX1.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(buttonX1, "buttonX1");
            buttonX1.Name = "buttonX1";
            buttonX1.Style = (global::DevComponents.DotNetBar.eDotNetBarStyle)9;
            buttonX1.Click += this.buttonX1_Click;
            // 
            // buttonX2
            // 
            buttonX2.AccessibleRole = AccessibleRole.PushButton;
            buttonX2.DialogResult = DialogResult.OK;
            resources.ApplyResources(buttonX2, "buttonX2");
            buttonX2.Name = "buttonX2";
            buttonX2.Style = (global::DevComponents.DotNetBar.eDotNetBarStyle)9;
            buttonX2.Click += new EventHandler(buttonX2_Click);
            // 
            // panelContainer
            // 
            panelContainer.CanvasColor = Color.Empty;
            panelContainer.ColorSchemeStyle = (global::DevComponents.DotNetBar.eDotNetBarStyle)9;
            panelContainer.Controls.Add(tableLayoutPanel1);
            panelContainer.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelContainer, "panelContainer");
            panelContainer.Name = "panelContainer";
            panelContainer.Style.Alignment = global::System.Drawing.StringAlignment.Center;
            panelContainer.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelContainer.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            panelContainer.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelContainer.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelContainer.Style.GradientAngle = 90;
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            DoubleBuffered = true;
            Name = "frmEditOption";
            Controls.Add(panelContainer);
            Shown += new EventHandler(frmEditOption_Shown);
            tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)superTabControl1).EndInit();
            superTabControl1.ResumeLayout(false);
            panelContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #region Variables
        private IContainer components;
        private beeTableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Submit button, wired to buttonX2_Click and carrying DialogResult.OK; buttonX1 is the
        /// cancel button.
        /// </summary>
        private ButtonX buttonX2;
        private ButtonX buttonX1;
        private SuperTabControl superTabControl1;
        private SuperTabControlPanel superTabControlPanel1;
        private SuperTabItem superTabItem1;
        private SuperTabControlPanel superTabControlPanel2;
        private SuperTabItem superTabItem2;
        private PanelEx panelContainer;
        private SuperTabControlPanel superTabControlPanel3;
        private SuperTabItem superTabItem3;
        private SuperTabControlPanel tabControlPanel1;
        private SuperTabControlPanel tabControlPanel2;
        #endregion
    }
}
