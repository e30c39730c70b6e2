/*
 * Splash window on a DotNetBar Metro form. InitializeComponent builds a bordered panel that holds
 * a table layout with three labels and one button, and lays each control out from the form's
 * resources. The constructor then loads a window icon from a file under the application base
 * directory, if that file exists. Clicking the button passes this form to RibbonFile.SetMainForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Windows.Forms;

using galdaLio;
using galdaLio.Strategies;
using beeUI;

using calneVo;

using DevComponents.DotNetBar;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon
{
	internal sealed partial class SplashForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		private System.ComponentModel.IContainer components;
		private PanelEx panelEx1;
		private Label m_version;
		private Label m_tblLogo;
		/// <summary>
		/// Places the four content controls in fixed cells: the three labels sit in rows 1 to 3 of
		/// column 0 and span three columns, and the button sits in row 4 of column 1.
		/// </summary>
		private beeTableLayoutPanel layoutPanel;
		private Label titleLabel;
		private ButtonX actionButton;

		public SplashForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			string iconPath = Path.Combine(
				AppDomain.CurrentDomain.BaseDirectory,
				RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null),
				RibbonNew.DecodeString(15, null, 4, 1391151924));
			// Checking first avoids the exception new Icon would throw for a missing file and
			// leaves the current icon in place.
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}
		}
			
		/// <summary>
		/// InitializeComponent wires this method as the button's Click handler.
		/// </summary>
		private void actionButton_Click(object sender, EventArgs e)
		{
			RibbonFile.SetMainForm(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The null check lets Dispose run even when no container was created.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs whether disposing is true or false, so the base form always completes its own
			// cleanup.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
            panelEx1 = new PanelEx();
            layoutPanel = new beeTableLayoutPanel();
            m_version = new Label();
            titleLabel = new Label();
            m_tblLogo = new Label();
            actionButton = new ButtonX();
            panelEx1.SuspendLayout();
            layoutPanel.SuspendLayout();
            this.SuspendLayout();

            #region       GENERAL CTLS
            //
            // panelEx1
            // 
            resources.ApplyResources(panelEx1, ctlWelcome.DecodeString(604961330, null, '\u0018', 8));
            panelEx1.CanvasColor = Color.Empty;
            panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelEx1.Controls.Add(layoutPanel);
            panelEx1.DisabledBackColor = Color.Empty;
            panelEx1.Name = ctlWelcome.DecodeString(604961339, null, '\u00E5', 1);
            panelEx1.Style.Alignment = StringAlignment.Center;
            panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx1.Style.Border = eBorderType.SingleLine;
            panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx1.Style.GradientAngle = 90;
            //
            // layoutPanel
            // 
            resources.ApplyResources(layoutPanel, frmUIPreview.DecodeString(18, 1, 8, 1081817738));
            layoutPanel.Controls.Add(m_version, 0, 1);
            layoutPanel.Controls.Add(titleLabel, 0, 2);
            layoutPanel.Controls.Add(m_tblLogo, 0, 3);
            layoutPanel.Controls.Add(actionButton, 1, 4);
            layoutPanel.Name = frmUIPreview.DecodeString(28, 5, 1, 1081817731);
            //
            //m_version
            // 
            resources.ApplyResources(m_version, frmUIPreview.DecodeString(24, 15, 7, 1081817729));
            layoutPanel.SetColumnSpan(m_version, 3);
            m_version.Name = frmUIPreview.DecodeString(22, 6, 5, 1081817731);
            //
            //titleLabel
            // 
            resources.ApplyResources(titleLabel, RibbonIcebergStrategyGeneral.DecodeResourceKey(7, 4, 1925660886, 2));
            layoutPanel.SetColumnSpan(titleLabel, 3);
            titleLabel.Name = RibbonIcebergStrategyGeneral.DecodeResourceKey(0, 8, 1925660883, 7);
            //
            //m_tblLogo
            // 
            resources.ApplyResources(m_tblLogo, RibbonOverSpreadWatchlist.DecodeString(96013197, 8, null));
            layoutPanel.SetColumnSpan(m_tblLogo, 3);
            m_tblLogo.Name = RibbonOverSpreadWatchlist.DecodeString(96013185, 4, null);
            //
            //actionButton
            //
            resources.ApplyResources(actionButton, DataFeedGridForm.DecryptString(5, 470646557, 8, '-'));
            actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            actionButton.Name = DataFeedGridForm.DecryptString(19, 470646548, 1, '~');
            actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            actionButton.Click += new EventHandler(actionButton_Click);
            #endregion
            //
            // SplashForm
            // 
            resources.ApplyResources(this, RibbonOverSpreadWatchlist.DecodeString(96013185, 0, null)); 
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx1);
            DoubleBuffered = true;
            MaximizeBox = false;         
            MinimizeBox = false;
            Name = frmUIPreview.DecodeString(0, 10, 8, 1081817615);
			panelEx1.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// String decoder called across the program; its string table is not in the source, so
		/// it returns no text.
		/// </summary>
		internal static string DecodeString(long id, char key, int salt, int length)
		{
			return string.Empty;
		}

		/// <summary>
		/// The controls and state of a ProgressPanel: its two labels, its window handle and the
		/// message shared between threads (written from ProgressPanel's uses).
		/// </summary>
		internal sealed class ViewState
		{
			internal Label statusLabel;
			internal Label messageLabel;
			internal System.Runtime.InteropServices.HandleRef handleRef;
			internal calneVo.ThreadSafeObject<Tuple<string, int, int>> sharedState;
		}
	}
}
