/*
 * Shows a fixed-border, topmost message dialog with resource text, an optional icon from the
 * application folder, a "don't show again" checkbox and two buttons, and exposes the checkbox
 * state through DontShowAgain. One button only closes the dialog. The other appears only when a
 * ctlStrategy was supplied; it asks that control for a volatility surface form, schedules showing
 * it and then closes.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using beeTheoreticalsUI.Forms;

using IxroLio.Strategy.Controls;

using galdaLio.Strategies;

using DevComponents.DotNetBar.Metro;

#endregion

namespace IxroLio.Strategy.Forms.Strategy;

public partial class frmEnterWhatIfVolatilityMessage : MetroForm
{
    #region Self-management properties

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool DontShowAgain => DontShowAgainCheckBox.Checked;

    #endregion

    private ctlStrategy _control;

    private IContainer components;
    private beeUI.beeTableLayoutPanel tlpMain;
    private PictureBox NacellesImage;
    private CheckBoxX DontShowAgainCheckBox;
    private ButtonX buttonX1;
    private LabelX label1;
    private ButtonX buttonX2;
    private PanelEx panelEx1;

    public frmEnterWhatIfVolatilityMessage(StrategyContext str, ctlStrategy ctl)
    {
        InitializeComponent();

        var f = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "future_option_warning.ico", "");

        // The icon file is optional; without it the form keeps the icon set by its resources.
        if (File.Exists(f))
        {
            Icon = new System.Drawing.Icon(f);
        }

        label1.Text = global::IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.Text;

        this._control = ctl;

        // The handler of this button dereferences _control, so the button is hidden when no
        // control was passed.
        buttonX2.Visible = this._control != null;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();

            components = null;

            _control = null;
        }

        base.Dispose(disposing);
    }

    private void frmFutureOptionWarning_Shown(object sender, EventArgs e)
    {
        // Enforces a minimum size of 400 by 130 without shrinking, e.g. 350 by 200 becomes 400 by
        // 200.
        Size ss = new(Math.Max(Size.Width, 400), Math.Max(Size.Height, 130));

        Size = ss;
    }

    private void buttonX3_Click(object sender, EventArgs e)
    {
        if (_control != null)
        {
            frmVolatilitySurface surface = _control.OpenVolatilityDesigner();

            if (surface != null)
            {
                // Queues Show on the surface's message loop, so it runs only after this handler,
                // including the Close below, has returned.
                surface.BeginInvoke(new MethodInvoker(() => surface.Show()));

                Close();
            }
        }
    }

    private void buttonX1_Click(object sender, EventArgs e)
    {
        Close();
    }

    #region Desginer

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(frmEnterWhatIfVolatilityMessage));
        tlpMain = new beeUI.beeTableLayoutPanel();
        NacellesImage = new PictureBox();
        DontShowAgainCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        buttonX1 = new ButtonX();
        label1 = new LabelX();
        buttonX2 = new ButtonX();
        panelEx1 = new DevComponents.DotNetBar.PanelEx();
        tlpMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)NacellesImage).BeginInit();
        panelEx1.SuspendLayout();
        SuspendLayout();
        // 
        // tlpMain
        // 
        resources.ApplyResources(tlpMain, "tlpMain");
        tlpMain.BackColor = Color.Transparent;
        tlpMain.Controls.Add(NacellesImage, 1, 1);
        tlpMain.Controls.Add(DontShowAgainCheckBox, 1, 3);
        tlpMain.Controls.Add(buttonX1, 4, 3);
        tlpMain.Controls.Add(label1, 2, 1);
        tlpMain.Controls.Add(buttonX2, 3, 3);
        tlpMain.Name = "tlpMain";
        // 
        // NacellesImage
        // 
        resources.ApplyResources(NacellesImage, "NacellesImage");
        NacellesImage.Name = "NacellesImage";
        tlpMain.SetRowSpan(NacellesImage, 2);
        NacellesImage.TabStop = false;
        // 
        // DontShowAgainCheckBox
        // 
        resources.ApplyResources(DontShowAgainCheckBox, "DontShowAgainCheckBox");
        // 
        // 
        // 
        DontShowAgainCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        tlpMain.SetColumnSpan(DontShowAgainCheckBox, 2);
        DontShowAgainCheckBox.Name = "DontShowAgainCheckBox";
        DontShowAgainCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        // 
        // buttonX1
        // 
        resources.ApplyResources(buttonX1, "buttonX1");
        buttonX1.AccessibleRole = AccessibleRole.PushButton;
        buttonX1.Name = "buttonX1";
        buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        buttonX1.Click += new EventHandler(buttonX1_Click);
        // 
        // label1
        // 
        resources.ApplyResources(label1, "label1");
        // 
        // 
        // 
        label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        tlpMain.SetColumnSpan(label1, 3);
        label1.Name = "label1";
        tlpMain.SetRowSpan(label1, 2);
        // 
        // buttonX2
        // 
        resources.ApplyResources(buttonX2, "buttonX2");
        buttonX2.AccessibleRole = AccessibleRole.PushButton;
        buttonX2.Name = "buttonX2";
        buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        buttonX2.Click += new EventHandler(buttonX3_Click);
        // 
        // panelEx1
        // 
        resources.ApplyResources(panelEx1, "panelEx1");
        panelEx1.CanvasColor = Color.Empty;
        panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        panelEx1.Controls.Add(tlpMain);
        panelEx1.DisabledBackColor = Color.Empty;
        panelEx1.Name = "panelEx1";
        panelEx1.Style.Alignment = StringAlignment.Center;
        panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        panelEx1.Style.GradientAngle = 90;
        // 
        // frmFutureOptionWarning
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.None;
        Controls.Add(panelEx1);
        DoubleBuffered = true;
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmFutureOptionWarning";
        TopMost = true;
        Shown += new EventHandler(frmFutureOptionWarning_Shown);
        tlpMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)NacellesImage).EndInit();
        panelEx1.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
}
