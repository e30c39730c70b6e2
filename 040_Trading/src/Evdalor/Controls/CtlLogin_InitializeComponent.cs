/*
 * Declares the control's fields and profile type and builds its layout: logo, drop-down and banner
 * in one table panel, plus a 10-second timer wired to the discovery handler.
 */
using System;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using DataFeed;

namespace Evdalor.Controls
{
	public partial class CtlLogin
	{
	  private string m_accoutInfoDirectory = string.Empty;
            private IContainer components;
            private System.Windows.Forms.Label m_evdalorLogoLabel;
            private ComboBoxEx m_connectionsComboBox;
            private System.Windows.Forms.Timer m_connectionsTimerDiscovery;
            private LabelX m_bannerLabelX;
            private beeUI.beeTableLayoutPanel m_posizioniTLP;

        /// <summary>
        /// Fields are public so int.TryParse can write the ports directly through out; ToString
        /// returns UserID2.
        /// </summary>
        private sealed class ConnectionProfile
        {
            public override string ToString()
            {
                return UserID2;
            }

            public int DatafeedPort2;
            public int TradingPort2;
            public int HistoryPort2;
            public string UserID2 = string.Empty;
        }
		
		 #region Component Designer generated code
                private void InitializeComponent()
                {

                    this.components = new System.ComponentModel.Container();

                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlLogin));
                    this.m_posizioniTLP = new beeUI.beeTableLayoutPanel();
                    this.m_evdalorLogoLabel = new System.Windows.Forms.Label();
                    this.m_connectionsComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
                    this.m_bannerLabelX = new DevComponents.DotNetBar.LabelX();
                    this.m_connectionsTimerDiscovery = new System.Windows.Forms.Timer(this.components);
                    this.m_posizioniTLP.SuspendLayout();
                    this.SuspendLayout();
                    // 
                    // posizioniTLP
                    // 
                    resources.ApplyResources(this.m_posizioniTLP, "posizioniTLP");
                    this.m_posizioniTLP.Controls.Add(this.m_evdalorLogoLabel, 0, 0);
                    this.m_posizioniTLP.Controls.Add(this.m_connectionsComboBox, 1, 0);
                    this.m_posizioniTLP.Controls.Add(this.m_bannerLabelX, 1, 1);
                    this.m_posizioniTLP.Name = "posizioniTLP";
                    // 
                    // evdalorLogoLabel
                    // 
                    resources.ApplyResources(this.m_evdalorLogoLabel, "evdalorLogoLabel");
                    this.m_evdalorLogoLabel.Cursor = System.Windows.Forms.Cursors.Default;
                    this.m_evdalorLogoLabel.Name = "evdalorLogoLabel";
                    // 
                    // connectionsComboBox
                    // 
                    this.m_posizioniTLP.SetColumnSpan(this.m_connectionsComboBox, 4);
                    resources.ApplyResources(this.m_connectionsComboBox, "connectionsComboBox");
                    this.m_connectionsComboBox.DisplayMember = "Text";
                    this.m_connectionsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
                    this.m_connectionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    this.m_connectionsComboBox.FormattingEnabled = true;
                    this.m_connectionsComboBox.Name = "connectionsComboBox";
                    this.m_connectionsComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
                    // 
                    // bannerLabelX
                    // 
                    this.m_bannerLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                    this.m_posizioniTLP.SetColumnSpan(this.m_bannerLabelX, 4);
                    resources.ApplyResources(this.m_bannerLabelX, "bannerLabelX");
                    this.m_bannerLabelX.Name = "bannerLabelX";
                    this.m_bannerLabelX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
                    this.m_bannerLabelX.TextAlignment = System.Drawing.StringAlignment.Center;
                    // 
                    // connectionsTimerDiscovery
                    // 
                    this.m_connectionsTimerDiscovery.Interval = 10000;
                    this.m_connectionsTimerDiscovery.Tick += new System.EventHandler(this.m_connectionsTimerDiscoveryConnectionsTimer_Tick);

                    resources.ApplyResources(this, "$this");
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.BackColor = System.Drawing.Color.Transparent;
                    this.Controls.Add(this.m_posizioniTLP);
                    this.DoubleBuffered = true;
                    this.Name = "CtlLogin";
                    this.m_posizioniTLP.ResumeLayout(false);
                    this.m_posizioniTLP.PerformLayout();
                    this.ResumeLayout(false);

                }
                #endregion
	}
}
