/*
 * Shows a fixed-size, centered dialog with an image, a message label and a Close button that
 * returns OK. The controls sit in a five-by-five table inside a themed panel. After layout, the
 * constructor sets the window icon if the file exists and picks the image by theme.
 */
namespace SpreadGridViews
{
    internal sealed class StatusDialog : DevComponents.DotNetBar.Metro.MetroForm
    {
        private beeUI.beeTableLayoutPanel this_;
        public System.Windows.Forms.Label MessageLabel;
        private DevComponents.DotNetBar.PanelEx panelEx;
        private lorriTix.Resources.Forms.MainForm.Common_it.DialogControls dm;

        static StatusDialog( ) {
            // Runs once before the first instance is built, ahead of InitializeComponent's call to
            // GetBackColor.
            ResourceInitializer.Initialize();
        }

        public StatusDialog( )
        {
            // Must precede InitializeComponent, which assigns the picture box and Close button
            // onto this object.
            dm = new lorriTix.Resources.Forms.MainForm.Common_it.DialogControls();
        
            InitializeComponent();

            // -- //

            string iconPath = System.IO.Path.Combine( System.AppDomain.CurrentDomain.BaseDirectory, "favIcon", "ico" );

            if( System.IO.File.Exists( iconPath ) )
                this.Icon = new System.Drawing.Icon( iconPath );

            // A canvas luminance above 127 selects the light-theme image; 127 or below selects the
            // dark one.
            dm.pbxImage.Image = (System.Drawing.Image)( calneVo.Extensions.Luminance( DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor ) > 127
                                ? lorriTix.Resources.Forms.frmNotifyOutOfMemory.GetLightThemeImage( )
                                : lorriTix.Resources.Forms.frmNotifyOutOfMemory.GetDarkThemeImage( ) );
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
                if( dm.components != null )
                    dm.components.Dispose();

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent( )
        {
            // --

            this_ = new beeUI.beeTableLayoutPanel( );
            dm.pbxImage = new System.Windows.Forms.PictureBox();
            dm.smpControlBox_CloserT = new DevComponents.DotNetBar.ButtonX();

            MessageLabel = new System.Windows.Forms.Label();
            panelEx = new DevComponents.DotNetBar.PanelEx();

            // --

            this_.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dm.pbxImage).BeginInit();
            panelEx.SuspendLayout();
            this.SuspendLayout();

            // --

            this_.BackColor = ResourceInitializer.GetBackColor();
            this_.ColumnCount = 5;
            this_.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 5F ) );
            this_.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 134F ) );
            this_.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 90F ) );
            this_.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Absolute, 80F ) );
            this_.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 5F ) );

            this_.Controls.Add( dm.pbxImage, 1, 1 );
            this_.Controls.Add( dm.smpControlBox_CloserT, 3, 3 );
            this_.Controls.Add( MessageLabel, 2, 1 );

            this_.Dock = System.Windows.Forms.DockStyle.Fill;
            this_.Location = new System.Drawing.Point( 0, 0 );
            this_.Name = "this_";
            this_.RowCount = 5;
            this_.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 8F ) );
            this_.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 134F ) );
            this_.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this_.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 28F ) );
            this_.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 8F ) );
            this_.Size = new System.Drawing.Size( width: 466, height: 214 );
            this_.TabIndex = 0;

            // --

            dm.pbxImage.Dock = System.Windows.Forms.DockStyle.Fill;
            dm.pbxImage.Location = new System.Drawing.Point( 15, 11 );
            dm.pbxImage.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.GetResourceText( null, 379906703, 6 );

            dm.pbxImage.Size = new System.Drawing.Size(
                                width: 128,
                                height: 128
                            );

            dm.pbxImage.TabIndex = 0;
            dm.pbxImage.TabStop = false;

            // --

            dm.smpControlBox_CloserT.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            dm.smpControlBox_CloserT.DialogResult = System.Windows.Forms.DialogResult.OK;
            dm.smpControlBox_CloserT.Dock = System.Windows.Forms.DockStyle.Fill;
            dm.smpControlBox_CloserT.Location = new System.Drawing.Point( 375, 181 );
            dm.smpControlBox_CloserT.Name = MainRibbonForm.ReadTableString( 'é', 1958736335, 0 );

            dm.smpControlBox_CloserT.Size = new System.Drawing.Size(
                                width: 74,
                                height: 22
                            );

            dm.smpControlBox_CloserT.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            dm.smpControlBox_CloserT.TabIndex = 1;
            dm.smpControlBox_CloserT.Text = "Close";

            // --

            MessageLabel.AutoSize = true;
            this_.SetColumnSpan( MessageLabel, 2 );
            MessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            MessageLabel.Location = new System.Drawing.Point( 149, 8 );
            MessageLabel.Name = ResourceKeyFactory.GetString( 2, '8', typeof( lorriTix.ctlCointegrationResult.ResourceMarker ), 2017122622 );
            this_.SetRowSpan( MessageLabel, 2 );

            MessageLabel.Size = new System.Drawing.Size( 
                            width: 300,
                            height: 170
                        );

            MessageLabel.TabIndex = 2;
            MessageLabel.Text = "Any dual pane layout?";
            MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // --

            panelEx.CanvasColor = System.Drawing.SystemColors.Control;
            panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx.Controls.Add( this_ );
            panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            panelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            panelEx.Location = new System.Drawing.Point( 0, 0 );
            panelEx.Name = "panelEx";

            panelEx.Size = new System.Drawing.Size( 
                        width: 466,
                        height: 214
                    );

            panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx.Style.GradientAngle = 90;
            panelEx.TabIndex = 3;

            // -- //

            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.ClientSize = new System.Drawing.Size( width: 466, height: 214 );

            // --

            base.Controls.Add( panelEx );
            this.DoubleBuffered = true;

            this.Font = new System.Drawing.Font(
                                familyName: "Segoe UI",
                                emSize: 9F,
                                style: System.Drawing.FontStyle.Regular,
                                unit: System.Drawing.GraphicsUnit.Point,
                                gdiCharSet: 0
                        );

            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "VerifySymbols";
            
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Verify Symbols";

            // --

            this_.ResumeLayout(false);
            this_.PerformLayout();

            ((System.ComponentModel.ISupportInitialize)(dm.pbxImage)).EndInit();
            panelEx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
