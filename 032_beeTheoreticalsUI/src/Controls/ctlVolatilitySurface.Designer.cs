namespace beeTheoreticalsUI.Controls
{
  partial class ctlVolatilitySurface
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlVolatilitySurface));
      this._nevronControl = new Nevron.Chart.WinForm.NChartControl();
      this._textBoxPoints = new System.Windows.Forms.Label();
      this._labelTitle = new System.Windows.Forms.Label();
      this._timer = new System.Windows.Forms.Timer(this.components);
      this._panel = new DevComponents.DotNetBar.PanelEx();
      this._panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // _nevronControl
      // 
      this._nevronControl.AutoRefresh = false;
      this._nevronControl.BackColor = System.Drawing.Color.Black;
      this._nevronControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this._nevronControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this._nevronControl.InputKeys = new System.Windows.Forms.Keys[0];
      this._nevronControl.Location = new System.Drawing.Point(0, 48);
      this._nevronControl.Name = "_nevronControl";
      this._nevronControl.Size = new System.Drawing.Size(788, 517);
      this._nevronControl.State = ((Nevron.Chart.WinForm.NState)(resources.GetObject("_nevronControl.State")));
      this._nevronControl.TabIndex = 0;
      this._nevronControl.Text = "nChartControl1";
      this._nevronControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
      this._nevronControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
      this._nevronControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
      // 
      // _textBoxPoints
      // 
      this._textBoxPoints.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
      this._textBoxPoints.Dock = System.Windows.Forms.DockStyle.Top;
      this._textBoxPoints.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._textBoxPoints.ForeColor = System.Drawing.Color.FromArgb(247, 50, 70);
      this._textBoxPoints.Location = new System.Drawing.Point(0, 28);
      this._textBoxPoints.Name = "_textBoxPoints";
      this._textBoxPoints.Size = new System.Drawing.Size(788, 20);
      this._textBoxPoints.TabIndex = 2;
      this._textBoxPoints.Text = "";
      this._textBoxPoints.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // _labelTitle
      // 
      this._labelTitle.BackColor = System.Drawing.Color.FromArgb(31, 50, 56);
      this._labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this._labelTitle.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._labelTitle.ForeColor = System.Drawing.Color.FromArgb(253, 158, 38);
      this._labelTitle.Location = new System.Drawing.Point(0, 0);
      this._labelTitle.Name = "_labelTitle";
      this._labelTitle.Size = new System.Drawing.Size(788, 28);
      this._labelTitle.TabIndex = 1;
      this._labelTitle.Text = "";
      this._labelTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // _timer
      // 
      this._timer.Enabled = true;
      this._timer.Tick += new System.EventHandler(this.OnTimer);
      // 
      // _panel
      // 
      this._panel.CanvasColor = System.Drawing.Color.Empty;
      this._panel.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)(9));
      this._panel.Controls.Add(this._nevronControl);
      this._panel.Controls.Add(this._textBoxPoints);
      this._panel.Controls.Add(this._labelTitle);
      this._panel.DisabledBackColor = System.Drawing.Color.Empty;
      this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this._panel.Location = new System.Drawing.Point(0, 0);
      this._panel.Name = "_panel";
      this._panel.Size = new System.Drawing.Size(788, 565);
      this._panel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this._panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this._panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this._panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this._panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this._panel.Style.GradientAngle = 90;
      this._panel.TabIndex = 3;
      // 
      // ctlVolatilitySurface
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._panel);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ctlVolatilitySurface";
      this.Size = new System.Drawing.Size(788, 565);
      this._panel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private Nevron.Chart.WinForm.NChartControl _nevronControl;
    private System.Windows.Forms.Label _textBoxPoints;
    private System.Windows.Forms.Label _labelTitle;
    private System.Windows.Forms.Timer _timer;
    private DevComponents.DotNetBar.PanelEx _panel;
  }
}
